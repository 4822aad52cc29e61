/*
 * Entry point of the program. A normal start runs the desktop app with the classic lifetime. With
 * --selftest-screenshot it instead renders the main window headless and saves one frame as a PNG,
 * returning 0 on success or 2 when no frame was captured.
 */
using System;
using System.IO;
using System.Threading;
using Avalonia;
using Avalonia.Headless;
using Avalonia.Styling;
using Avalonia.Threading;

namespace ElteTra;

internal static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // Arguments are read by position: the flag, then the output path, an optional language
        // code and an optional mode. An example is "--selftest-screenshot out.png fr demo-light".
        if (args.Length >= 2 && args[0] == "--selftest-screenshot")
            return SelfTest(args[1], args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : "");
        BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        return 0;
    }

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UsePlatformDetect().WithInterFont().LogToTrace();

    /// Renders the main window headless and writes one frame to a PNG file.
    static int SelfTest(string path, string lang, string mode)
    {
        // Headless drawing is turned off so that Skia draws real pixels, which the frame capture
        // can then read.
        AppBuilder.Configure<App>().UseSkia().WithInterFont()
            .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false })
            .SetupWithoutStarting();
        // An unknown or empty language code leaves Strings.Lang as it is.
        if (Array.IndexOf(Strings.Codes, lang) >= 0) Strings.Lang = lang;

        var window = new MainWindow(lang.Length > 0);
        // Any mode ending in "light" picks the light theme, and every other mode picks dark.
        Application.Current!.RequestedThemeVariant = mode.EndsWith("light") ? ThemeVariant.Light : ThemeVariant.Dark;
        window.Show();
        if (mode.StartsWith("demo")) window.FillDemo();
        if (mode.StartsWith("detail:"))
        {
            window.FillDemo();
            // For "detail:abc-light", Substring(7) gives "abc-light" and the Replace turns it into
            // "abc".
            window.ShowDemoDetail(mode.Substring(7).Replace("-light", ""));
        }

        // Thirty rounds of running queued UI jobs and ticking the render timer, about 0.9 s with
        // the sleeps, give layout and rendering time to settle before the capture.
        for (int i = 0; i < 30; i++)
        {
            Dispatcher.UIThread.RunJobs();
            AvaloniaHeadlessPlatform.ForceRenderTimerTick(1);
            Thread.Sleep(30);
        }
        var frame = window.CaptureRenderedFrame();
        if (frame == null) return 2;
        using var file = File.Create(path);
        frame.Save(file);
        return 0;
    }
}
