/*
 * Avalonia application setup: two themes are added in order. Under a classic desktop lifetime, it
 * opens the main window with no language chosen, so the window detects one.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Themes.Fluent;

namespace ElteTra;

/// The application: Fluent control templates with the ShadUI look on top.
public class App : Application
{
    public override void Initialize()
    {
        Styles.Add(new FluentTheme());
        Styles.Add(new ShadUI.Theme());
    }

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = new MainWindow(false);
        base.OnFrameworkInitializationCompleted();
    }
}
