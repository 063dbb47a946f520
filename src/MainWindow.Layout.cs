/*
 * Builds the whole main window in code rather than from markup. Every control is a field created
 * at declaration. InitializeComponent docks a header, a status line and a navigation column around
 * one grid that stacks nine workspaces, and only the project workspace starts visible. Each Build
 * method fills one workspace: it subscribes the window's event handlers, adds combo items and sets
 * start values. The static helpers (CreateStack, CreateRow, Labeled, AddItems, SetUpGrid,
 * CreateButton) give every page the same margins, 160-unit label column and button spacing.
 * Visible texts are Hungarian catalog strings that ApplyTo translates later, and grid cells are
 * translated as they are displayed.
 */
using QuizImageGenerator.Models;
using QuizImageGenerator.Services;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace QuizImageGenerator;

public partial class MainWindow : Window
{
    /// <summary>
    /// Matches one or more ASCII digits and nothing else: "20" matches, while "", "-3" and "2a" do
    /// not.
    /// </summary>
    private static readonly Regex DigitsOnlyRegex = new("^[0-9]+$", RegexOptions.CultureInvariant);

    /// <summary>
    /// Every control field is built by its initializer before the constructor body runs, so the
    /// Build methods only configure and place these objects and never create them. Other code can
    /// keep a reference to a field, because the instance is never replaced here.
    /// </summary>
    private TextBlock WorkspaceTitleTextBlock = new();
    private TextBlock WorkspaceSubtitleTextBlock = new();
    private Button HeaderLanguageButton = new();

    private Button NavProjectButton = new();
    private Button NavQuestionsButton = new();
    private TextBlock NavQuestionCountTextBlock = new();
    private Button NavImagesButton = new();
    private TextBlock NavImageCountTextBlock = new();
    private Button NavExportButton = new();
    private Button NavSettingsButton = new();
    /// <summary>
    /// An Expander starts collapsed by default, so the four information buttons placed inside it
    /// stay hidden until the user opens it.
    /// </summary>
    private Expander InformationMenu = new();
    private Button NavHelpButton = new();
    private Button NavUpdatesButton = new();
    private Button NavPrivacyButton = new();
    private Button NavLicenseButton = new();

    /// <summary>
    /// All nine workspaces share one grid cell, and this is the only one not collapsed at startup.
    /// </summary>
    private ScrollViewer ProjectWorkspace = new();
    private TextBox ProjectTitleTextBox = new();
    private TextBox ProjectTopicTextBox = new();
    private ComboBox ProjectLanguageComboBox = new();
    private ComboBox ProjectDifficultyComboBox = new();
    private TextBox ProjectQuestionCountTextBox = new();
    private TextBox ProjectTargetAudienceTextBox = new();
    private ComboBox ProjectExplanationComboBox = new();
    private TextBox ProjectAdditionalInstructionsTextBox = new();
    private TextBlock QuizGenerationProviderTextBlock = new();
    private TextBlock QuizGenerationStatusTextBlock = new();
    private TextBlock QuizCostSummaryTextBlock = new();
    /// <summary>
    /// The cost text lives in the Run that sits inside this Hyperlink, which in turn sits inside
    /// the TextBlock. Changing the Run's text updates the link without rebuilding the chain.
    /// </summary>
    private Hyperlink QuizCostSummaryHyperlink = new();
    private Run QuizCostSummaryRun = new();
    private ProgressBar QuizGenerationProgressBar = new();
    private Button GenerateQuizButton = new();
    private TextBlock ProjectSummaryTextBlock = new();
    private Border ProjectSaveStatusBorder = new();
    private TextBlock ProjectSaveStatusTextBlock = new();

    /// <summary>
    /// Unlike the other workspaces this one is a Grid, so its list and its editor column each
    /// handle their own scrolling.
    /// </summary>
    private Grid QuestionsWorkspace = new();
    private TextBlock EditorQuestionCountTextBlock = new();
    private DataGrid QuizQuestionsDataGrid = new();
    private TextBlock QuestionEditorAiProviderTextBlock = new();
    private TextBox QuestionEditorTextBox = new();
    private Image QuestionImagePreview = new();
    private TextBlock QuestionImagePlaceholderTextBlock = new();
    private Button RegenerateQuestionImageButton = new();
    private Button ReplaceQuestionImageButton = new();
    /// <summary>
    /// The four radio buttons share one GroupName in BuildQuestionsWorkspace, so checking one
    /// answer unchecks the other three.
    /// </summary>
    private RadioButton CorrectAButton = new();
    private TextBox OptionATextBox = new();
    private RadioButton CorrectBButton = new();
    private TextBox OptionBTextBox = new();
    private RadioButton CorrectCButton = new();
    private TextBox OptionCTextBox = new();
    private RadioButton CorrectDButton = new();
    private TextBox OptionDTextBox = new();
    private TextBox QuestionExplanationTextBox = new();
    private TextBox QuestionAltTextBox = new();
    private Button MarkReviewedButton = new();
    private Button RegenerateQuestionButton = new();
    private Button SaveQuestionButton = new();

    private ScrollViewer ImagesWorkspace = new();
    private TextBlock ImageGenerationProviderTextBlock = new();
    private TextBox FilePatternTextBox = new();
    private TextBox StartNumberTextBox = new();
    private TextBlock FilePreviewTextBlock = new();
    private TextBox OutputFolderTextBox = new();
    private Button BrowseOutputFolderButton = new();
    private TextBlock RangePreviewTextBlock = new();
    private TextBlock TechnicalSummaryTextBlock = new();
    private ComboBox AspectRatioComboBox = new();
    private ComboBox OrientationComboBox = new();
    private ComboBox ResolutionComboBox = new();
    private ComboBox QualityComboBox = new();
    private ComboBox OutputFormatComboBox = new();
    private ComboBox InstructionStyleComboBox = new();
    private TextBox InstructionsTextBox = new();
    private CheckBox JsonGenerationCheckBox = new();
    private TextBlock QuestionCountTextBlock = new();
    private Border JsonOptionsBorder = new();
    private TextBox ImageBaseUrlTextBox = new();
    private TextBox JsonFileNameTextBox = new();
    private TextBox QuestionsTextBox = new();
    private TextBlock StatusTextBlock = new();
    private TextBlock SummaryTextBlock = new();
    private Button RetryFailedButton = new();
    private Button StopButton = new();
    private Button GenerateButton = new();
    private TextBlock CostSummaryTextBlock = new();
    /// <summary>
    /// Built in the same way as the quiz cost link, with a Run inside a Hyperlink, and it uses the
    /// same click handler.
    /// </summary>
    private Hyperlink CostSummaryHyperlink = new();
    private Run CostSummaryRun = new();
    private Border RunWarningBorder = new();
    private TextBlock RunWarningTextBlock = new();
    private ProgressBar GenerationProgressBar = new();
    private DataGrid GenerationDataGrid = new();
    private TextBox LogTextBox = new();

    private ScrollViewer ExportWorkspace = new();
    private TextBlock ExportQuestionSummaryTextBlock = new();
    private TextBlock ExportImageSummaryTextBlock = new();
    private TextBlock ExportValidationSummaryTextBlock = new();
    private TextBox ExportImageBaseUrlTextBox = new();
    private Button ExportJsonButton = new();
    private Button ExportPackageButton = new();

    private ScrollViewer SettingsWorkspace = new();
    private Border LanguageSettingsCard = new();
    private ComboBox LanguageComboBox = new();
    private ComboBox ProviderComboBox = new();
    private TextBlock ModelInfoTextBlock = new();
    /// <summary>
    /// The password box and the plain text box sit in the same grid cell under a placeholder, and
    /// only one of the two inputs is visible at a time.
    /// </summary>
    private PasswordBox ApiKeyPasswordBox = new();
    private TextBox ApiKeyVisibleTextBox = new();
    private TextBlock ApiKeyPlaceholder = new();
    private Button ShowKeyButton = new();
    private TextBox KeyFilePathTextBox = new();
    private Button BrowseKeyFileButton = new();
    private TextBlock KeyFileStatusTextBlock = new();

    private ScrollViewer HelpWorkspace = new();
    private ScrollViewer UpdatesWorkspace = new();
    private TextBlock CurrentVersionTextBlock = new();
    private ScrollViewer PrivacyWorkspace = new();
    private TextBlock PrivacyNoticeTextBlock = new();
    private ScrollViewer LicenseWorkspace = new();
    private TextBlock LicenseTextBlock = new();

    private TextBlock ShellStatusTextBlock = new();
    private TextBlock ShellProviderTextBlock = new();

    /// <summary>
    /// Loaded and Closing are hooked before anything else. DockPanel gives edge space in the order
    /// children are added, so the header (top) and the status line (bottom) span the full width,
    /// and the navigation column (left) gets only the height between them. The workspace grid,
    /// added last, fills the rest because LastChildFill is on by default. Changing the order of
    /// these Add calls changes the layout. Inside the header and status panels the right-docked
    /// item is added first, so the remaining block fills the space left of it.
    /// </summary>
    private void InitializeComponent()
    {
        Loaded += Window_Loaded;
        Closing += MainWindow_Closing;

        var root = new DockPanel();

        HeaderLanguageButton.Content = "Language";
        HeaderLanguageButton.Click += HeaderLanguageButton_Click;

        var header = new DockPanel { Margin = new Thickness(12) };
        DockPanel.SetDock(HeaderLanguageButton, Dock.Right);
        header.Children.Add(HeaderLanguageButton);
        header.Children.Add(CreateStack(WorkspaceTitleTextBlock, WorkspaceSubtitleTextBlock));
        DockPanel.SetDock(header, Dock.Top);
        root.Children.Add(header);

        var shellStatus = new DockPanel { Margin = new Thickness(12, 4, 12, 4) };
        DockPanel.SetDock(ShellProviderTextBlock, Dock.Right);
        shellStatus.Children.Add(ShellProviderTextBlock);
        shellStatus.Children.Add(ShellStatusTextBlock);
        DockPanel.SetDock(shellStatus, Dock.Bottom);
        root.Children.Add(shellStatus);

        var navigation = BuildNavigation();
        DockPanel.SetDock(navigation, Dock.Left);
        root.Children.Add(navigation);

        BuildProjectWorkspace();
        BuildQuestionsWorkspace();
        BuildImagesWorkspace();
        BuildExportWorkspace();
        BuildSettingsWorkspace();

        // Hungarian catalog texts, which ApplyTo translates like the rest of the window.
        var help = CreateStack();
        foreach (var (heading, text) in new[]
                 {
                     ("A munka menete", "1. A Projekt oldalon adja meg a kvíz címét, témáját, nyelvét és a kérdések számát.\n2. A Kérdések oldalon ellenőrizze és szükség esetén szerkessze a kérdéseket.\n3. A Képek oldalon hozza létre vagy cserélje a képeket, és ellenőrizze a képleírásokat.\n4. Az Export oldalon készítsen RapidQuizMaker JSON- vagy ZIP-csomagot."),
                     ("API-kulcs és mentés", "A Beállítások oldalon válasszon OpenAI vagy Google Gemini szolgáltatót, majd adja meg a saját API-kulcsát. A külső szolgáltató díjat számíthat fel. A Studio-projektet rendszeresen mentse el, és az MI által létrehozott tartalmat közzététel előtt ellenőrizze.")
                 })
        {
            help.Children.Add(new TextBlock { Text = heading, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 8, 0, 4) });
            help.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap });
        }

        HelpWorkspace.Content = help;

        UpdatesWorkspace.Content = CreateStack(CurrentVersionTextBlock);

        PrivacyNoticeTextBlock.TextWrapping = TextWrapping.Wrap;
        PrivacyWorkspace.Content = CreateStack(PrivacyNoticeTextBlock);

        LicenseTextBlock.TextWrapping = TextWrapping.Wrap;
        LicenseWorkspace.Content = CreateStack(LicenseTextBlock);

        var workspaces = new Grid();

        foreach (var workspace in new FrameworkElement[]
                 {
                     ProjectWorkspace,
                     QuestionsWorkspace,
                     ImagesWorkspace,
                     ExportWorkspace,
                     SettingsWorkspace,
                     HelpWorkspace,
                     UpdatesWorkspace,
                     PrivacyWorkspace,
                     LicenseWorkspace
                 })
        {
            if (workspace != ProjectWorkspace)
            {
                workspace.Visibility = Visibility.Collapsed;
            }

            workspaces.Children.Add(workspace);
        }

        root.Children.Add(workspaces);

        Content = root;
    }

    /// <summary>
    /// Builds the left column. The five main buttons sit directly in the stack, and the four
    /// information buttons sit inside the expander as its content.
    /// </summary>
    private StackPanel BuildNavigation()
    {
        // Every navigation button, including the four inside the Information expander, goes to the
        // same NavigationButton_Click, which reads the target workspace from the button's Tag.
        foreach (var (button, target) in new[]
                 {
                     (NavProjectButton, "project"),
                     (NavQuestionsButton, "questions"),
                     (NavImagesButton, "images"),
                     (NavExportButton, "export"),
                     (NavSettingsButton, "settings"),
                     (NavHelpButton, "help"),
                     (NavUpdatesButton, "updates"),
                     (NavPrivacyButton, "privacy"),
                     (NavLicenseButton, "license")
                 })
        {
            // NavigationButton_Click reads only this Tag to pick the workspace, so each tag must
            // name a workspace it knows.
            button.Tag = target;
            button.Margin = new Thickness(0, 2, 0, 2);
            // Stretching the content lets the two-part rows on the question and image buttons span
            // the button's full width, which pushes the count block to the right-hand side.
            button.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            button.Click += NavigationButton_Click;
        }

        NavProjectButton.Content = "Projekt";
        // CreateRow docks both parts left, and the count TextBlock is the last child, so it fills
        // whatever width remains after the label.
        NavQuestionsButton.Content = CreateRow(new TextBlock { Text = "Kérdések" }, NavQuestionCountTextBlock);
        NavImagesButton.Content = CreateRow(new TextBlock { Text = "Képek" }, NavImageCountTextBlock);
        NavExportButton.Content = "Export";
        NavSettingsButton.Content = "Beállítások";
        NavHelpButton.Content = "Súgó";
        NavUpdatesButton.Content = "Frissítés";
        NavPrivacyButton.Content = "Adatkezelési tájékoztató";
        NavLicenseButton.Content = "Felhasználói szerződés";

        InformationMenu.Header = "Segítség és információ";
        // The expander holds a nested stack, so each of these buttons gets its own margin from
        // CreateStack as well as its own button margin.
        InformationMenu.Content = CreateStack(NavHelpButton, NavUpdatesButton, NavPrivacyButton, NavLicenseButton);

        var navigation = CreateStack(
            NavProjectButton,
            NavQuestionsButton,
            NavImagesButton,
            NavExportButton,
            NavSettingsButton,
            InformationMenu);

        // The fixed width keeps the navigation column from resizing when the button labels change
        // language.
        navigation.Width = 200;

        return navigation;
    }

    private void BuildProjectWorkspace()
    {
        // These handlers are attached before the start values below are set, so those assignments
        // already raise them while the rest of the window is still being built.
        ProjectTitleTextBox.TextChanged += ProjectTitleTextBox_TextChanged;
        ProjectTopicTextBox.TextChanged += QuizCostInput_TextChanged;
        ProjectLanguageComboBox.SelectionChanged += QuizCostSelection_Changed;
        ProjectDifficultyComboBox.SelectionChanged += QuizCostSelection_Changed;
        ProjectQuestionCountTextBox.TextChanged += QuizCostInput_TextChanged;
        // The question-count box reuses the start-number box's PreviewTextInput handler, so any
        // change to that handler affects both fields.
        ProjectQuestionCountTextBox.PreviewTextInput += StartNumberTextBox_PreviewTextInput;
        ProjectTargetAudienceTextBox.TextChanged += QuizCostInput_TextChanged;
        ProjectExplanationComboBox.SelectionChanged += QuizCostSelection_Changed;

        // The tags are what the quiz request and the project file carry; the custom item's tag is
        // sent as the LANGUAGE line of the prompt. The start values match ResetProject's.
        AddItems(ProjectLanguageComboBox,
            ("Magyar", "Hungarian"), ("Angol", "English"), ("Német", "German"), ("Spanyol", "Spanish"),
            ("Francia", "French"), ("Orosz", "Russian"), ("Olasz", "Italian"),
            ("Egyéb – az instrukció szerint", "As specified in the additional instructions"));
        AddItems(ProjectDifficultyComboBox, ("Könnyű", "Easy"), ("Közepes", "Medium"), ("Nehéz", "Hard"));
        AddItems(ProjectExplanationComboBox, ("Készüljön", "true"), ("Ne készüljön", "false"));
        // Setting SelectedIndex raises SelectionChanged, so QuizCostSelection_Changed runs here
        // during construction. The language combo gets no selection in this method.
        ProjectDifficultyComboBox.SelectedIndex = 1;
        ProjectExplanationComboBox.SelectedIndex = 0;
        // This assignment raises QuizCostInput_TextChanged in the same way, before the cost
        // summary link has been built further down.
        ProjectQuestionCountTextBox.Text = "20";

        ProjectAdditionalInstructionsTextBox.AcceptsReturn = true;
        ProjectAdditionalInstructionsTextBox.TextWrapping = TextWrapping.Wrap;
        ProjectAdditionalInstructionsTextBox.Height = 80;
        ProjectAdditionalInstructionsTextBox.TextChanged += QuizCostInput_TextChanged;

        // Dragging this 6-unit strip reports vertical deltas to
        // ProjectInstructionsResizeThumb_DragDelta, which lets the user change the instructions
        // box's fixed 80-unit height.
        var instructionsResizeThumb = new Thumb { Height = 6, Cursor = Cursors.SizeNS };
        instructionsResizeThumb.DragDelta += ProjectInstructionsResizeThumb_DragDelta;

        // The order inside one link is Run, then Hyperlink, then TextBlock.
        // CostSummaryHyperlink_Click is shared with the image page's cost link.
        QuizCostSummaryHyperlink.Inlines.Add(QuizCostSummaryRun);
        QuizCostSummaryHyperlink.Click += CostSummaryHyperlink_Click;
        QuizCostSummaryTextBlock.Inlines.Add(QuizCostSummaryHyperlink);

        QuizGenerationProgressBar.Height = 8;
        QuizGenerationProgressBar.Maximum = 100;

        GenerateQuizButton.Content = "Kérdések generálása";
        GenerateQuizButton.Click += GenerateQuizButton_Click;

        ProjectSaveStatusBorder.Child = ProjectSaveStatusTextBlock;

        // This second route to the questions page goes through the same navigation handler and
        // relies only on its "questions" tag.
        var questionsButton = CreateButton("Kérdések", NavigationButton_Click);
        questionsButton.Tag = "questions";

        // The stack order is the on-screen order from top to bottom, and the resize thumb sits
        // directly under the instructions box so that it reads as that box's edge.
        ProjectWorkspace.Content = CreateStack(
            Labeled("Projekt / kvíz címe", ProjectTitleTextBox),
            Labeled("Témakör", ProjectTopicTextBox),
            Labeled("Kvíz nyelve", ProjectLanguageComboBox),
            Labeled("Nehézség", ProjectDifficultyComboBox),
            Labeled("Kérdések száma", ProjectQuestionCountTextBox),
            Labeled("Célcsoport / évfolyam", ProjectTargetAudienceTextBox),
            Labeled("Magyarázat", ProjectExplanationComboBox),
            Labeled("További instrukció a kérdésekhez", ProjectAdditionalInstructionsTextBox),
            instructionsResizeThumb,
            QuizGenerationProviderTextBlock,
            QuizGenerationStatusTextBlock,
            QuizCostSummaryTextBlock,
            QuizGenerationProgressBar,
            GenerateQuizButton,
            CreateButton("Projekt megnyitása…", OpenProjectButton_Click),
            CreateButton("RapidQuizMaker JSON import…", ImportJsonButton_Click),
            CreateButton("RapidQuizMaker ZIP import…", ImportPackageButton_Click),
            ProjectSummaryTextBlock,
            CreateButton("Új projekt", NewProjectButton_Click),
            CreateButton("Projekt mentése", SaveProjectButton_Click),
            ProjectSaveStatusBorder,
            questionsButton);
    }

    private void BuildQuestionsWorkspace()
    {
        // Single selection lets SelectionChanged always refer to at most one question, and that
        // question is the one loaded into the editor.
        QuizQuestionsDataGrid.SelectionMode = DataGridSelectionMode.Single;
        QuizQuestionsDataGrid.SelectionChanged += QuizQuestionsDataGrid_SelectionChanged;
        // Each column binds to the named property of the items in QuizQuestions, and the headers
        // are catalog strings.
        SetUpGrid(QuizQuestionsDataGrid, QuizQuestions,
            ("#", "Number"), ("Állapot", "ReviewStatus"), ("Kérdés", "Question"), ("Kép", "ImageStatus"));

        QuestionEditorTextBox.AcceptsReturn = true;
        QuestionEditorTextBox.TextWrapping = TextWrapping.Wrap;
        QuestionEditorTextBox.MinHeight = 60;

        RegenerateQuestionImageButton.Content = "Kép generálása / újragenerálása";
        RegenerateQuestionImageButton.Click += RegenerateQuestionImageButton_Click;
        ReplaceQuestionImageButton.Content = "Kép cseréje fájlból…";
        ReplaceQuestionImageButton.Click += ReplaceQuestionImageButton_Click;

        // The shared group name lets only one of A to D be checked at a time. Vertical centering
        // aligns each button with its option text box in the same row.
        foreach (var correctButton in new[] { CorrectAButton, CorrectBButton, CorrectCButton, CorrectDButton })
        {
            correctButton.GroupName = "CorrectAnswer";
            correctButton.VerticalAlignment = VerticalAlignment.Center;
        }

        CorrectAButton.Content = "A";
        CorrectBButton.Content = "B";
        CorrectCButton.Content = "C";
        CorrectDButton.Content = "D";

        QuestionExplanationTextBox.AcceptsReturn = true;
        QuestionExplanationTextBox.TextWrapping = TextWrapping.Wrap;

        MarkReviewedButton.Content = "Ellenőrzött";
        MarkReviewedButton.Click += MarkReviewedButton_Click;
        RegenerateQuestionButton.Content = "Újragenerálás";
        RegenerateQuestionButton.Click += RegenerateQuestionButton_Click;
        SaveQuestionButton.Content = "Mentés";
        SaveQuestionButton.Click += SaveQuestionButton_Click;

        var listToolbar = CreateRow(
            CreateButton("+ Új kérdés", AddQuestionButton_Click),
            CreateButton("Kijelölt törlése", DeleteQuestionButton_Click),
            EditorQuestionCountTextBlock);

        // The toolbar is docked on top and the data grid is the last child, so the grid fills all
        // the height below it.
        var listPanel = new DockPanel { Margin = new Thickness(4) };
        DockPanel.SetDock(listToolbar, Dock.Top);
        listPanel.Children.Add(listToolbar);
        listPanel.Children.Add(QuizQuestionsDataGrid);

        QuestionImagePlaceholderTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
        QuestionImagePlaceholderTextBlock.VerticalAlignment = VerticalAlignment.Center;

        // The preview image and the placeholder text overlap in one 200-unit cell, and the
        // centered placeholder appears on top of the image.
        var imagePanel = new Grid { Height = 200 };
        imagePanel.Children.Add(QuestionImagePreview);
        imagePanel.Children.Add(QuestionImagePlaceholderTextBlock);

        var editor = new ScrollViewer
        {
            Content = CreateStack(
                QuestionEditorAiProviderTextBlock,
                QuestionEditorTextBox,
                imagePanel,
                CreateRow(RegenerateQuestionImageButton, ReplaceQuestionImageButton),
                CreateRow(CorrectAButton, OptionATextBox),
                CreateRow(CorrectBButton, OptionBTextBox),
                CreateRow(CorrectCButton, OptionCTextBox),
                CreateRow(CorrectDButton, OptionDTextBox),
                Labeled("Magyarázat", QuestionExplanationTextBox),
                Labeled("Alt text", QuestionAltTextBox),
                CreateRow(MarkReviewedButton, RegenerateQuestionButton, SaveQuestionButton))
        };

        // Two star columns split the width in half. The list panel has no column set, so it stays
        // in column 0 and the editor goes into column 1.
        QuestionsWorkspace.ColumnDefinitions.Add(new ColumnDefinition());
        QuestionsWorkspace.ColumnDefinitions.Add(new ColumnDefinition());
        Grid.SetColumn(editor, 1);
        QuestionsWorkspace.Children.Add(listPanel);
        QuestionsWorkspace.Children.Add(editor);
    }

    private void BuildImagesWorkspace()
    {
        FilePatternTextBox.TextChanged += FilePatternTextBox_TextChanged;
        StartNumberTextBox.PreviewTextInput += StartNumberTextBox_PreviewTextInput;
        StartNumberTextBox.TextChanged += StartNumberTextBox_TextChanged;

        BrowseOutputFolderButton.Content = "Tallózás…";
        BrowseOutputFolderButton.Click += BrowseOutputFolderButton_Click;

        // All five technical combos share one handler. The resolution and quality lists, and the
        // instruction-style list further down, get no items in this method.
        foreach (var comboBox in new[]
                 {
                     AspectRatioComboBox,
                     OrientationComboBox,
                     ResolutionComboBox,
                     QualityComboBox,
                     OutputFormatComboBox
                 })
        {
            comboBox.SelectionChanged += TechnicalSetting_SelectionChanged;
        }

        // GetComboText reads the ratio from the content. Each ratio and its portrait swap must be
        // one that Gemini accepts, which rules out 21:9.
        AddItems(AspectRatioComboBox, ("1:1", null), ("3:2", null), ("16:9", null));
        // The tags carry fixed English or lower-case values, so translating the item content does
        // not change what is read back.
        AddItems(OrientationComboBox, ("Landscape", "Landscape"), ("Portrait", "Portrait"));
        AddItems(OutputFormatComboBox, ("PNG", "png"), ("JPEG", "jpeg"), ("WebP", "webp"));

        InstructionStyleComboBox.SelectionChanged += InstructionStyleComboBox_SelectionChanged;

        InstructionsTextBox.AcceptsReturn = true;
        InstructionsTextBox.TextWrapping = TextWrapping.Wrap;
        InstructionsTextBox.MinHeight = 60;
        InstructionsTextBox.TextChanged += InstructionsTextBox_TextChanged;

        JsonGenerationCheckBox.Content = "Képmanifest JSON";
        // Checked and Unchecked both go to one handler, which must therefore read IsChecked to
        // tell the two states apart.
        JsonGenerationCheckBox.Checked += JsonGenerationCheckBox_Changed;
        JsonGenerationCheckBox.Unchecked += JsonGenerationCheckBox_Changed;

        JsonOptionsBorder.Child = CreateStack(
            Labeled("Képek alap URL-je", ImageBaseUrlTextBox),
            Labeled("Képmanifest fájlnév", JsonFileNameTextBox));

        QuestionsTextBox.AcceptsReturn = true;
        QuestionsTextBox.TextWrapping = TextWrapping.Wrap;
        QuestionsTextBox.MinHeight = 160;
        QuestionsTextBox.TextChanged += QuestionsTextBox_TextChanged;

        RetryFailedButton.Content = "Hibásak újra";
        RetryFailedButton.Click += RetryFailedButton_Click;
        StopButton.Content = "Leállítás";
        StopButton.Click += StopButton_Click;
        GenerateButton.Content = "Generálás";
        GenerateButton.Click += GenerateButton_Click;

        // Built in the same order as the project page's cost link: Run, then Hyperlink, then
        // TextBlock.
        CostSummaryHyperlink.Inlines.Add(CostSummaryRun);
        CostSummaryHyperlink.Click += CostSummaryHyperlink_Click;
        CostSummaryTextBlock.Inlines.Add(CostSummaryHyperlink);

        RunWarningTextBlock.TextWrapping = TextWrapping.Wrap;
        RunWarningBorder.Child = RunWarningTextBlock;

        GenerationProgressBar.Height = 8;
        GenerationProgressBar.Maximum = 100;

        GenerationDataGrid.MinHeight = 160;
        // The Number and Attempts cells reach the converter as whatever type those properties
        // have, and only string values are translated.
        SetUpGrid(GenerationDataGrid, GenerationItems,
            ("#", "Number"), ("Fájl", "FileName"), ("Állapot", "Status"), ("Próba", "Attempts"), ("Hiba", "ErrorMessage"));

        // The log box is read-only but can still be focused and its text selected. Its scroll bar
        // appears only when the text grows past the box.
        LogTextBox.IsReadOnly = true;
        LogTextBox.AcceptsReturn = true;
        LogTextBox.TextWrapping = TextWrapping.Wrap;
        LogTextBox.MinHeight = 120;
        LogTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

        // The output folder row has the Browse button second, so the folder text box, as the last
        // child, fills the remaining width.
        ImagesWorkspace.Content = CreateStack(
            ImageGenerationProviderTextBlock,
            Labeled("Fájlnévminta", FilePatternTextBox),
            Labeled("Számozás ettől", StartNumberTextBox),
            FilePreviewTextBlock,
            CreateRow(new TextBlock { Text = "Kimeneti mappa", Width = 160 }, BrowseOutputFolderButton, OutputFolderTextBox),
            RangePreviewTextBlock,
            TechnicalSummaryTextBlock,
            Labeled("Oldalarány", AspectRatioComboBox),
            Labeled("Tájolás", OrientationComboBox),
            Labeled("Méret / Resolution", ResolutionComboBox),
            Labeled("Minőség", QualityComboBox),
            Labeled("Kimeneti formátum", OutputFormatComboBox),
            Labeled("Instrukciós stílus", InstructionStyleComboBox),
            Labeled("Instrukciók", InstructionsTextBox),
            JsonGenerationCheckBox,
            QuestionCountTextBlock,
            JsonOptionsBorder,
            QuestionsTextBox,
            StatusTextBlock,
            SummaryTextBlock,
            CreateRow(
                CreateButton("Mappa megnyitása", OpenOutputFolderButton_Click),
                RetryFailedButton,
                StopButton,
                GenerateButton),
            CostSummaryTextBlock,
            RunWarningBorder,
            GenerationProgressBar,
            GenerationDataGrid,
            LogTextBox);
    }

    private void BuildExportWorkspace()
    {
        ExportJsonButton.Content = "RapidQuizMaker JSON exportálása";
        ExportJsonButton.Click += ExportJsonButton_Click;
        ExportPackageButton.Content = "RapidQuizMaker ZIP exportálása";
        ExportPackageButton.Click += ExportPackageButton_Click;

        // The save button here uses the same handler as the project page's save button, so both
        // save the same project.
        ExportWorkspace.Content = CreateStack(
            ExportQuestionSummaryTextBlock,
            ExportImageSummaryTextBlock,
            ExportValidationSummaryTextBlock,
            Labeled("JSON képek alap URL-je", ExportImageBaseUrlTextBox),
            CreateRow(
                ExportJsonButton,
                ExportPackageButton,
                CreateButton("Projekt mentése", SaveProjectButton_Click)));
    }

    private void BuildSettingsWorkspace()
    {
        // "Magyar" is also a catalog row (the quiz language), so the tag keeps ApplyTo away from the
        // native names; the items' own tags hold the language codes.
        LanguageComboBox.Tag = "no-localize";
        // Each item's content is a native language name and its tag is that language's code. The
        // whole array is passed as the params argument.
        AddItems(LanguageComboBox, LocalizationService.SupportedLanguages.Select(language => (language.NativeName, (string?)language.Code)).ToArray());
        LanguageComboBox.SelectionChanged += LanguageComboBox_SelectionChanged;
        LanguageSettingsCard.Child = Labeled("Language / Nyelv", LanguageComboBox);

        AddItems(ProviderComboBox, ("OpenAI", "openai"), ("Google Gemini", "gemini"));
        ProviderComboBox.SelectionChanged += ProviderComboBox_SelectionChanged;

        ApiKeyPasswordBox.PasswordChanged += ApiKeyPasswordBox_PasswordChanged;
        ApiKeyPasswordBox.LostFocus += ApiKeyInput_LostFocus;

        // The visible text box starts collapsed, so the password box is the input shown first.
        ApiKeyVisibleTextBox.Visibility = Visibility.Collapsed;
        ApiKeyVisibleTextBox.TextChanged += ApiKeyVisibleTextBox_TextChanged;
        ApiKeyVisibleTextBox.LostFocus += ApiKeyInput_LostFocus;

        ApiKeyPlaceholder.Text = "API kulcs";
        // With hit testing off, clicks on the placeholder fall through to the input beneath it in
        // the same grid cell.
        ApiKeyPlaceholder.IsHitTestVisible = false;
        ApiKeyPlaceholder.VerticalAlignment = VerticalAlignment.Center;
        ApiKeyPlaceholder.Margin = new Thickness(4, 0, 0, 0);

        // All three children share one cell, so the placeholder is drawn over whichever input is
        // currently visible.
        var apiKeyInput = new Grid();
        apiKeyInput.Children.Add(ApiKeyPasswordBox);
        apiKeyInput.Children.Add(ApiKeyVisibleTextBox);
        apiKeyInput.Children.Add(ApiKeyPlaceholder);

        ShowKeyButton.Content = "Mutat";
        ShowKeyButton.Click += ShowKeyButton_Click;

        BrowseKeyFileButton.Content = "Tallózás…";
        BrowseKeyFileButton.Click += BrowseKeyFileButton_Click;

        var providerHelpLinks = new TextBlock { TextWrapping = TextWrapping.Wrap };

        // Nine help links, four for OpenAI and five for Google Gemini, each group under its catalog
        // heading. They share one Click handler, which opens the https address in the link's Tag.
        foreach (var (heading, links) in new[]
                 {
                     ("OpenAI API beállítása", new[]
                     {
                         ("Regisztráció / bejelentkezés", "https://platform.openai.com/signup"),
                         ("API-kulcsok", "https://platform.openai.com/api-keys"),
                         ("Számlázás és kredit", OpenAiBillingUrl),
                         ("Hivatalos útmutató", "https://platform.openai.com/docs")
                     }),
                     ("Google Gemini API beállítása", new[]
                     {
                         ("Regisztráció / bejelentkezés", "https://aistudio.google.com"),
                         ("API-kulcsok", "https://aistudio.google.com/apikey"),
                         ("Számlázás és kredit", GeminiBillingUrl),
                         ("Kulcs útmutató", "https://ai.google.dev/gemini-api/docs/api-key"),
                         ("Billing útmutató", "https://ai.google.dev/gemini-api/docs/billing")
                     })
                 })
        {
            // Each group opens with its heading in bold and a line break, and the group's links
            // follow on a single line.
            providerHelpLinks.Inlines.Add(new Bold(new Run(heading)));
            providerHelpLinks.Inlines.Add(new LineBreak());

            foreach (var (label, url) in links)
            {
                // The Tag carries the link target, because the click handler receives only the
                // Hyperlink and not its label.
                var providerHelpLink = new Hyperlink(new Run(label)) { Tag = url };
                providerHelpLink.Click += ProviderHelpLink_Click;

                providerHelpLinks.Inlines.Add(providerHelpLink);
                // Two spaces separate the links, and a line break follows each group.
                providerHelpLinks.Inlines.Add(new Run("  "));
            }

            providerHelpLinks.Inlines.Add(new LineBreak());
        }

        SettingsWorkspace.Content = CreateStack(
            LanguageSettingsCard,
            Labeled("AI provider", ProviderComboBox),
            ModelInfoTextBlock,
            CreateRow(new TextBlock { Text = "API kulcs", Width = 160 }, ShowKeyButton, apiKeyInput),
            CreateRow(new TextBlock { Text = "Kulcsfájl", Width = 160 }, BrowseKeyFileButton, KeyFilePathTextBox),
            KeyFileStatusTextBlock,
            providerHelpLinks);

        // CreateRow has already docked these buttons left, so these calls must come after it to
        // move them right. Each row then reads label, input, button, with the input filling the
        // middle.
        DockPanel.SetDock(ShowKeyButton, Dock.Right);
        DockPanel.SetDock(BrowseKeyFileButton, Dock.Right);
    }

    private static StackPanel CreateStack(params UIElement[] children)
    {
        // The 4-unit margin applies at every level, so nested stacks indent further.
        var panel = new StackPanel { Margin = new Thickness(4) };

        foreach (var child in children)
        {
            panel.Children.Add(child);
        }

        return panel;
    }

    private static DockPanel CreateRow(params UIElement[] children)
    {
        var row = new DockPanel { Margin = new Thickness(0, 4, 0, 4) };

        foreach (var child in children)
        {
            // Every child is docked left, but with LastChildFill on, the final child stretches
            // across the rest of the row.
            DockPanel.SetDock(child, Dock.Left);
            row.Children.Add(child);
        }

        return row;
    }

    private static DockPanel Labeled(string label, UIElement control)
    {
        // The fixed 160-unit label width lines up the controls of all Labeled rows in one column.
        return CreateRow(
            new TextBlock
            {
                Text = label,
                Width = 160,
                VerticalAlignment = VerticalAlignment.Center
            },
            control);
    }

    /// <summary>
    /// A null tag leaves the item without one, so GetComboTag falls back to its content.
    /// </summary>
    private static void AddItems(ComboBox comboBox, params (string Content, string? Tag)[] items)
    {
        foreach (var (content, tag) in items)
        {
            // When the tag is null the item has no tag, and the content is the value read back.
            comboBox.Items.Add(new ComboBoxItem { Content = content, Tag = tag });
        }
    }

    /// <summary>
    /// The grid is read-only and shows only the given columns, each bound to one property of the
    /// row. String headers are catalog rows that ApplyTo translates; string cells pass through
    /// LocalizationService.Translate, so Items.Refresh shows them in the current language.
    /// </summary>
    private static void SetUpGrid(DataGrid grid, System.Collections.IEnumerable items, params (string Header, string Path)[] columns)
    {
        // The grid keeps the collection instance it receives here, so later changes to that
        // instance show up in the grid, while assigning a new collection to the field would not
        // reach it.
        grid.ItemsSource = items;
        grid.IsReadOnly = true;
        grid.AutoGenerateColumns = false;

        foreach (var (header, path) in columns)
        {
            // Each column gets its own converter instance, and the binding's Path names one
            // property of each row item.
            grid.Columns.Add(new DataGridTextColumn { Header = header, Binding = new Binding(path) { Converter = new TranslatedCellConverter() } });
        }
    }

    private sealed class TranslatedCellConverter : IValueConverter
    {
        /// <summary>
        /// Only string values are looked up in the catalog. Numbers, null and other values pass
        /// through unchanged.
        /// </summary>
        public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) =>
            value is string text ? LocalizationService.Translate(text) : value;

        /// <summary>
        /// The grid is read-only, and returning DoNothing leaves the source property untouched if a
        /// write-back is ever attempted.
        /// </summary>
        public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) =>
            Binding.DoNothing;
    }

    private static Button CreateButton(string content, RoutedEventHandler handler)
    {
        var button = new Button
        {
            Content = content,
            Margin = new Thickness(0, 4, 4, 4)
        };

        // The handler is attached once per created button, so calling CreateButton twice with the
        // same handler gives two independent buttons.
        button.Click += handler;

        return button;
    }
}
