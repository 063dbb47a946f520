using System.Windows;

namespace QuizImageGenerator;

/// <summary>The program's start: runs the main window.</summary>
public sealed class App : Application
{
    [STAThread]
    public static void Main()
    {
        new App().Run(new MainWindow());
    }
}
