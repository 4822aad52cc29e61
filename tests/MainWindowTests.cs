using System.Diagnostics;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using ElteTra;
using Gateway;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(Tests.TestApp))]
// The window tests change HOME and the gateway setting of the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UseSkia()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
}

/// The main window, driven as a user would, against the gateway stand-in in a temporary home.
public sealed class MainWindowTests : IDisposable
{
    private const string Key = "sk-window-test-0123456789";
    private readonly string dir = Directory.CreateTempSubdirectory("window-tests-").FullName;
    private readonly string? oldHome = Environment.GetEnvironmentVariable("HOME");
    private readonly string? oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    private readonly GatewayServer server;

    public MainWindowTests()
    {
        var keys = Path.Combine(dir, "keys.json");
        File.WriteAllText(keys, "{\"keys\":{\"" + Key + "\":{\"models\":[\"claude-opus-5\",\"gpt-astra\"],"
            + "\"total_granted\":1000,\"total_available\":250,\"expires_at\":1924992000}}}");
        server = new GatewayServer(keys);
        Environment.SetEnvironmentVariable("CREDITPORTAL_GATEWAY", server.Start());
        Environment.SetEnvironmentVariable("HOME", Directory.CreateDirectory(Path.Combine(dir, "home")).FullName);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
        Strings.Lang = "en";
    }

    public void Dispose()
    {
        server.Dispose();
        Environment.SetEnvironmentVariable("CREDITPORTAL_GATEWAY", null);
        Environment.SetEnvironmentVariable("HOME", oldHome);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        Strings.Lang = "en";
        Directory.Delete(dir, true);
    }

    private static void WaitFor(Func<bool> done)
    {
        var until = DateTime.UtcNow.AddSeconds(20);
        while (!done() && DateTime.UtcNow < until)
        {
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(20);
        }
        Assert.True(done());
    }

    private static void Click(Button button) => button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

    private static T Find<T>(Window window, string name) where T : Control => window.FindControl<T>(name)!;

    private static MainWindow OpenChecked()
    {
        var window = new MainWindow(true);
        window.Show();
        Find<TextBox>(window, "KeyBox").Text = Key;
        Click(Find<Button>(window, "CheckButton"));
        WaitFor(() => Find<ComboBox>(window, "ModelBox").ItemCount == 2);
        return window;
    }

    private static ToolItem Tile(Window window, string id) =>
        ((IEnumerable<ToolItem>)Find<ItemsControl>(window, "ToolList").ItemsSource!).First(x => x.Def.Id == id);

    /// Opens a tool's page with a click on its tile, picks the model, then applies it.
    private static void ApplyOpenCode(Window window, string model = "claude-opus-5")
    {
        var tile = window.GetVisualDescendants().OfType<Border>().First(b => b.Tag is ToolItem { Def.Id: "opencode" });
        var at = tile.TranslatePoint(new Point(20, 20), window)!.Value;
        window.MouseDown(at, MouseButton.Left);
        window.MouseUp(at, MouseButton.Left);
        Assert.True(Find<ScrollViewer>(window, "DetailView").IsVisible);
        Find<ComboBox>(window, "ModelBox").SelectedItem = model;
        // The page shows the model that Apply writes.
        Assert.Equal(model, Find<StackPanel>(window, "DetailSections").GetLogicalDescendants().OfType<ComboBox>().Single().SelectedItem);
        Click(Find<Button>(window, "ToolApplyButton"));
        WaitFor(() => Tile(window, "opencode").Status == ToolStatus.Connected);
    }

    private string OpenCodeFile => Path.Combine(dir, "home", ".config", "opencode", "opencode.json");

    [AvaloniaFact]
    public void CheckedKeyFillsModelsAndBadges()
    {
        var window = OpenChecked();

        Assert.Equal("claude-opus-5", Find<ComboBox>(window, "ModelBox").SelectedItem);
        var badges = Find<WrapPanel>(window, "Badges").Children.OfType<ContentControl>().Select(b => b.Content).ToList();
        Assert.Equal([Strings.T("keyOk", 2), Strings.T("quotaPct", "25")], badges.Take(2));
        Assert.Equal(3, badges.Count);

        // A check that fails drops what the last one found.
        server.Dispose();
        Click(Find<Button>(window, "CheckButton"));
        WaitFor(() => Find<WrapPanel>(window, "Badges").Children.Count == 0);
        Assert.Equal(0, Find<ComboBox>(window, "ModelBox").ItemCount);
    }

    [AvaloniaFact]
    public void ApplyWritesTheFileAndTheTileTurnsConnected()
    {
        var window = OpenChecked();
        ApplyOpenCode(window, "gpt-astra");

        Assert.Contains("\"apiKey\": \"" + Key + "\"", File.ReadAllText(OpenCodeFile));
        Assert.Contains("\"model\": \"eltetra/gpt-astra\"", File.ReadAllText(OpenCodeFile));
        Assert.Equal(Strings.T("stConnected"), Find<TextBlock>(window, "DetailBadgeText").Text);
    }

    [AvaloniaFact]
    public void ResetRemovesTheConfigAfterTheDialog()
    {
        var window = OpenChecked();
        ApplyOpenCode(window);

        Click(Find<Button>(window, "ToolResetButton"));
        Dispatcher.UIThread.RunJobs();
        Assert.Contains("eltetra", File.ReadAllText(OpenCodeFile));
        Click(window.GetVisualDescendants().OfType<Button>().First(b => Equals(b.Content, Strings.T("remove"))));
        WaitFor(() => Tile(window, "opencode").Status != ToolStatus.Connected);

        Assert.DoesNotContain("eltetra", File.ReadAllText(OpenCodeFile));
    }

    [AvaloniaFact]
    public void ConfigureAllDoesNotReportAFailedToolAsDone()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(OpenCodeFile)!);
        File.WriteAllText(OpenCodeFile, "{\"model\":");
        var window = OpenChecked();
        WaitFor(() => Tile(window, "opencode").Status != ToolStatus.NotInstalled);

        Click(Find<Button>(window, "ConfigureAllButton"));
        var lines = (IList<StatusLine>)Find<ItemsControl>(window, "StatusList").ItemsSource!;
        WaitFor(() => lines.Any(l => l.Text == Strings.T("hint2")));

        Assert.Equal("✗", lines.Single(l => l.Text.StartsWith("OpenCode")).Mark);
        Assert.Equal("!", lines.Single(l => l.Text == Strings.T("allDone", 0)).Mark);
    }

    [AvaloniaFact]
    public void SwitchingLanguageChangesTheLabels()
    {
        var window = new MainWindow(true);
        window.Show();
        var english = Find<Button>(window, "ConfigureAllButton").Content;

        Find<ComboBox>(window, "LangBox").SelectedIndex = Array.IndexOf(Strings.Codes, "fr");

        Assert.Equal("fr", Strings.Lang);
        Assert.NotEqual(english, Find<Button>(window, "ConfigureAllButton").Content);
        Assert.Equal(Strings.T("toolsTitle"), Find<TextBlock>(window, "ToolsTitle").Text);
        Assert.Equal(Strings.T("stNotInstalled"), Tile(window, "claude").BadgeText);
    }

    [Fact]
    public void TextFallsBackToEnglishThenToTheKey()
    {
        Strings.Lang = "de";
        Assert.Equal("Check", Strings.T("check"));
        Assert.Equal("noSuchKey", Strings.T("noSuchKey"));
    }

    [Fact]
    public void SelfTestWritesAPng()
    {
        var png = Path.Combine(dir, "shot.png");
        var program = Path.Combine(AppContext.BaseDirectory, "CreditPortal.dll");
        using var run = Process.Start(new ProcessStartInfo("dotnet", [program, "--selftest-screenshot", png, "fr", "demo-light"]))!;
        Assert.True(run.WaitForExit(120_000));

        Assert.Equal(0, run.ExitCode);
        Assert.Equal([0x89, (byte)'P', (byte)'N', (byte)'G'], File.ReadAllBytes(png).Take(4));
    }
}
