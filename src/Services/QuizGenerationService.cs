/*
 * Prepares requests for generated multiple-choice questions and checks what comes back.
 * BuildSchema describes the exact JSON shape expected, and BuildPrompt turns a request into
 * instructions that list recent questions to avoid and a per-question focus from GetQuestionFocus.
 * Parse takes the returned JSON text, normalizes each text field and keeps only well-formed items.
 * Parse re-checks the schema's constraints of four options and a correct index from 0 to 3, so
 * items that ignore the schema are dropped rather than passed on.
 */
using System.IO;
using System.Text.Json;
using QuizImageGenerator.Models;

namespace QuizImageGenerator.Services;

/// <summary>Builds a schema-constrained prompt and validates the generated quiz JSON before it enters Studio.</summary>
public static class QuizGenerationService
{
    /// <summary>
    /// Twenty command areas that GetQuestionFocus cycles through by question number. Their order
    /// decides which area each position gets, so adding or removing entries shifts every later
    /// assignment.
    /// </summary>
    private static readonly string[] BasicLinuxCommandAreas =
    [
        "pwd: determine the current directory",
        "cd: change to a specified directory",
        "ls: list directory contents",
        "mkdir: create a directory",
        "touch: create an empty file or update its timestamp",
        "cp: copy a file",
        "mv: move or rename a file",
        "rm: delete a file",
        "cat: display a short text file",
        "less: browse a long text file",
        "head: display the start of a file",
        "tail: display the end of a file",
        "grep: find matching text in a file",
        "find: search for a file by name",
        "wc: count lines in a file",
        "chmod: change file permissions",
        "man: open a command's manual",
        "echo: print text to the terminal",
        "output redirection: distinguish > from >>",
        "pipeline: pass one command's output to another with |"
    ];

    /// <summary>
    /// The anonymous object's member names become the schema keywords when serialized, so they must
    /// stay lowercase as written. Setting minItems and maxItems both to questionCount demands an
    /// exact count: with 3, only a three-item array satisfies it. The two additionalProperties
    /// settings forbid extra fields on the root object and on each question.
    /// </summary>
    public static object BuildSchema(int questionCount) => new
    {
        type = "object",
        properties = new
        {
            questions = new
            {
                type = "array",
                minItems = questionCount,
                maxItems = questionCount,
                items = new
                {
                    type = "object",
                    properties = new
                    {
                        q = new { type = "string" },
                        options = new { type = "array", minItems = 4, maxItems = 4, items = new { type = "string" } },
                        correct = new { type = "integer", minimum = 0, maximum = 3 },
                        explanation = new { type = "string" }
                    },
                    required = new[] { "q", "options", "correct", "explanation" },
                    additionalProperties = false
                }
            }
        },
        required = new[] { "questions" },
        additionalProperties = false
    };

    public static string BuildPrompt(QuizGenerationRequest request)
    {
        // Only the last 100 existing questions are listed, renumbered from 1 within that window:
        // with 150 existing, questions 51 to 150 appear as 1 to 100. An empty list becomes the
        // text "None.".
        string existingQuestions = request.ExistingQuestions.Count == 0
            ? "None."
            : string.Join("\n", request.ExistingQuestions.TakeLast(100).Select((question, index) => $"{index + 1}. {question}"));
        string questionFocus = GetQuestionFocus(request.Topic, request.QuestionNumber);
        // A question number of zero or less omits the position line, which leaves a blank line in
        // the prompt.
        string questionPosition = request.QuestionNumber > 0
            ? $"QUESTION POSITION: {request.QuestionNumber} of {request.TotalQuestionCount}."
            : string.Empty;
        // The raw string literal strips the indentation up to its closing quotes. When
        // explanations are off, the prompt still asks for an empty explanation string, so the
        // field Parse requires is present.
        return $"""
            Create exactly {request.Count} high-quality multiple-choice quiz questions.
            The questions array must contain exactly {request.Count} item(s); never return an empty array.

            TOPIC: {request.Topic}
            LANGUAGE: {request.Language}
            DIFFICULTY: {request.Difficulty}
            TARGET AUDIENCE: {request.TargetAudience}
            EXPLANATIONS: {(request.IncludeExplanations ? "Provide a concise factual explanation." : "Return an empty explanation string.")}
            {questionPosition}
            FOCUS FOR THIS QUESTION: {questionFocus}
            ADDITIONAL INSTRUCTIONS: {request.AdditionalInstructions}

            QUALITY RULES:
            - Each question must have exactly four plausible answer options.
            - Exactly one option must be correct; correct is its zero-based index from 0 to 3.
            - Distractors must be plausible and similar in form and specificity to the correct answer.
            - Avoid trick questions, ambiguity, opinion-based answers and wording that reveals the answer.
            - Distribute correct answers across all four positions.
            - Do not repeat or closely paraphrase another question.
            - For broad topics, cover distinct subtopics and practical situations before returning to the same command or fact.
            - The question's focus must be different from earlier questions whenever unused areas remain.
            - Use accurate, age-appropriate wording and facts.

            TEXT AND MATH FORMAT RULES:
            - Never use LaTeX, TeX or MathJax syntax in the question, answer options or explanation.
            - Never wrap mathematical expressions in $, $$, \(...\) or \[...\] delimiters.
            - Use normal Unicode mathematical symbols and plain text that can be displayed directly in a web page and JSON.
            - Prefer symbols such as ×, ÷, ≤, ≥, ≠, ≈, √, π, ², ³ and Unicode superscript digits when appropriate.
            - Write units as ordinary text, for example: 3.0 × 10⁸ m/s.
            - Do not emit LaTeX commands such as \times, \text, \frac or \sqrt; write the same content as direct plain text instead.

            QUESTIONS TO AVOID DUPLICATING:
            {existingQuestions}
            """;
    }

    private static string GetQuestionFocus(string topic, int questionNumber)
    {
        // The Linux command rotation is used only when the question number is positive and the
        // topic contains "linux" together with "parancs" or "command", all case-insensitive. Any
        // other topic, or question number 0, gets the generic instruction.
        if (questionNumber < 1 ||
            !topic.Contains("linux", StringComparison.OrdinalIgnoreCase) ||
            (!topic.Contains("parancs", StringComparison.OrdinalIgnoreCase) &&
             !topic.Contains("command", StringComparison.OrdinalIgnoreCase)))
        {
            return "Choose an unused concept within the topic, based on the previous questions.";
        }

        // The modulo wraps positions onto the list: question 1 is pwd, 20 is pipeline, and 21
        // wraps back to pwd. Positions beyond 20 switch to wording that asks for a new situation
        // with the repeated area.
        string area = BasicLinuxCommandAreas[(questionNumber - 1) % BasicLinuxCommandAreas.Length];
        if (questionNumber > BasicLinuxCommandAreas.Length)
        {
            return $"Test {area} in a new practical situation or with a different basic option; avoid earlier questions.";
        }
        return $"Test this distinct Linux command area: {area}. Avoid testing other commands as the main topic.";
    }

    /// <summary>
    /// Malformed JSON makes the whole call throw, and so does an item lacking any of q, options,
    /// correct or explanation, because GetProperty throws instead of skipping that item.
    /// </summary>
    public static IReadOnlyList<GeneratedQuizQuestion> Parse(string json, int expectedMaximum)
    {
        using JsonDocument document = JsonDocument.Parse(json);
        if (!document.RootElement.TryGetProperty("questions", out JsonElement questionsElement) ||
            questionsElement.ValueKind != JsonValueKind.Array)
        {
            throw new InvalidDataException("A kérdésgeneráló válasza nem tartalmazott kérdéslistát.");
        }

        var result = new List<GeneratedQuizQuestion>();
        // Items beyond expectedMaximum are ignored, not counted as errors.
        foreach (JsonElement item in questionsElement.EnumerateArray().Take(expectedMaximum))
        {
            string question = MathTextNormalizationService.NormalizeGeneratedText(item.GetProperty("q").GetString());
            List<string> options = item.GetProperty("options").EnumerateArray()
                .Select(option => MathTextNormalizationService.NormalizeGeneratedText(option.GetString())).ToList();
            int correctIndex = item.GetProperty("correct").GetInt32();
            string explanation = MathTextNormalizationService.NormalizeGeneratedText(item.GetProperty("explanation").GetString());
            // The checks run on normalized text, so a field that is blank after normalization
            // counts as empty. An invalid item is dropped silently.
            bool isInvalid = string.IsNullOrWhiteSpace(question) ||
                             options.Count != 4 ||
                             options.Any(string.IsNullOrWhiteSpace) ||
                             correctIndex is < 0 or > 3;
            if (!isInvalid)
            {
                result.Add(new GeneratedQuizQuestion(question, options, correctIndex, explanation));
            }
        }
        if (result.Count == 0)
        {
            // The message depends on the full array length, including items past expectedMaximum.
            // An empty array reports an empty list. A nonempty array whose items were all invalid,
            // or an expectedMaximum of 0, reports that no valid question was found.
            throw new InvalidDataException(questionsElement.GetArrayLength() == 0
                ? "A szolgáltató üres kérdéslistát adott vissza."
                : "A kérdésgeneráló válaszában nem volt érvényes, négy válaszlehetőséget tartalmazó kérdés.");
        }
        // The list can hold fewer questions than expectedMaximum when some items were dropped.
        return result;
    }

}
