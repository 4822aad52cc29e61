/*
 * Sets up and runs the main window's core. The constructor fills the window through Populate and
 * hooks the status and tool lists to observable collections. It then attaches the control
 * handlers, shows the texts in the current language and starts a background read of the tools'
 * statuses. If a key is stored in the user environment, it puts that key in the key box and checks
 * it. Controls are looked up by name each time a property is read. Tool statuses come from a
 * ToolEnv snapshot whose command lookup searches PATH plus usual install folders.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Styling;
using ShadUI;

namespace ElteTra;

/// The window's core: its state, the named controls, the wiring and the start.
public partial class MainWindow : ShadUI.Window
{
    private readonly List<ToolDef> tools = Tools.All();
    /// <summary>
    /// Last known status per tool Id; RefreshTools overwrites an entry only if it did not change
    /// while that read was running.
    /// </summary>
    private readonly Dictionary<string, ToolStatus> statuses = new();
    private readonly ObservableCollection<ToolItem> toolItems = new();
    private readonly ObservableCollection<StatusLine> lines = new();
    private readonly Dictionary<string, Bitmap?> icons = new();
    private readonly Dictionary<string, string> toolModel = new();
    private readonly DialogManager dialogs = new();
    private readonly ToastManager toasts = new();
    private readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
    /// <summary>
    /// The tool whose detail is open; while it is non-null, model changes, the manual toggle,
    /// language changes and tool refreshes re-render that detail.
    /// </summary>
    private ToolItem? current;
    private KeyInfo? info;
    private string checkedKey = "";
    private bool busy;
    private bool showManual;

    /// The gateway that keys are checked and redeemed at, when it is not the built-in one.
    private static string? GatewayOverride => Environment.GetEnvironmentVariable("CREDITPORTAL_GATEWAY");

    public MainWindow(bool langChosen)
    {
        // Runs before any text is shown, so a window created without a chosen language starts in
        // the one detected from the current UI culture.
        if (!langChosen) Strings.Lang = Strings.Detect(CultureInfo.CurrentUICulture);
        // Runs before the first named-control property below is read, since those look controls up
        // in the window's name scope.
        Populate(this);
        Dialogs.Manager = dialogs;
        Toasts.Manager = toasts;
        StatusList.ItemsSource = lines;
        ToolList.ItemsSource = toolItems;
        // Codes, Names and Flags are read by the same index, so they must have the same length and
        // order; a flag image is loaded for each entry.
        LangBox.ItemsSource = Strings.Codes.Select((code, i) => new LangItem
        {
            Code = code, Name = Strings.Names[i], Flag = Asset("flags/" + Strings.Flags[i] + ".png"),
        }).ToList();
        // Set before the SelectionChanged handler is attached, so this first selection does not
        // call ShowTexts; a language missing from Codes gives -1 and leaves nothing selected.
        LangBox.SelectedIndex = Array.IndexOf(Strings.Codes, Strings.Lang);

        CheckButton.Click += async (_, _) => await DoCheck(true);
        KeyBox.TextChanged += (_, _) => OnKeyChanged();
        ModelBox.SelectionChanged += (_, _) => { if (current != null) ShowDetail(current); };
        ConfigureAllButton.Click += async (_, _) => await ConfigureAll();
        BackButton.Click += (_, _) => CloseDetail();
        ToolApplyButton.Click += async (_, _) => await ApplyTool(current!.Def, true);
        ToolResetButton.Click += (_, _) => AskResetTool(current!.Def);
        ToolNpmButton.Click += async (_, _) => await InstallNpm(current!.Def);
        ManualButton.Click += (_, _) =>
        {
            showManual = !showManual;
            if (current != null) ShowDetail(current);
        };
        SnippetCopy.Click += async (_, _) => await Copy(SnippetText.Text ?? "");
        TerminalButton.Click += (_, _) => OpenTerminal();
        // Requests the opposite of the variant in effect for the whole application, so a
        // system-following setting becomes a fixed one; the icon follows through
        // ActualThemeVariantChanged.
        ThemeButton.Click += (_, _) => Application.Current!.RequestedThemeVariant =
            ActualThemeVariant == ThemeVariant.Dark ? ThemeVariant.Light : ThemeVariant.Dark;
        ActualThemeVariantChanged += (_, _) => ShowThemeIcon();
        LangBox.SelectionChanged += (_, _) =>
        {
            // Ignores a cleared selection and a re-pick of the current language, so texts are only
            // rebuilt on a real change.
            if (LangBox.SelectedItem is not LangItem lang || lang.Code == Strings.Lang) return;
            Strings.Lang = lang.Code;
            ShowTexts();
        };
        CheckOnlineButton.Click += (_, _) => OpenUrl(KeyTool.Gateway);

        ShowThemeIcon();
        ShowTexts();
        // Not awaited: the constructor goes on while statuses are read, and the tiles are drawn
        // again when the read ends.
        _ = RefreshTools();
        var saved = ReadEnvKey();
        if (!string.IsNullOrEmpty(saved))
        {
            // Setting the text fires the TextChanged handler attached above, so OnKeyChanged runs
            // before the check starts.
            KeyBox.Text = saved;
            _ = DoCheck(false);
        }
    }

    // ------------------------------------------------------------- named controls

    private T Named<T>([CallerMemberName] string name = "") where T : class =>
        NameScope.GetNameScope(this)!.Find<T>(name)!;

    /// <summary>
    /// Each property passes its own name through CallerMemberName, so the control must be named
    /// exactly like the property; a mismatch gives null, noticed only where the control is used.
    /// Nothing is cached, so each read searches the name scope again.
    /// </summary>
    private TextBox KeyBox => Named<TextBox>();
    private Button CheckButton => Named<Button>();
    private ComboBox ModelBox => Named<ComboBox>();
    private WrapPanel Badges => Named<WrapPanel>();
    private ComboBox LangBox => Named<ComboBox>();
    private Button ThemeButton => Named<Button>();
    private PathIcon ThemeIcon => Named<PathIcon>();
    private ItemsControl StatusList => Named<ItemsControl>();
    private ItemsControl ToolList => Named<ItemsControl>();
    private ScrollViewer GridView => Named<ScrollViewer>();
    private ScrollViewer DetailView => Named<ScrollViewer>();
    private Image DetailIcon => Named<Image>();
    private TextBlock DetailName => Named<TextBlock>();
    private Border DetailBadge => Named<Border>();
    private TextBlock DetailBadgeText => Named<TextBlock>();
    private TextBlock DetailNote => Named<TextBlock>();
    private StackPanel DetailSections => Named<StackPanel>();
    private WrapPanel DetailActions => Named<WrapPanel>();
    private Button ToolApplyButton => Named<Button>();
    private Button ToolResetButton => Named<Button>();
    private Button ToolNpmButton => Named<Button>();
    private Button ManualButton => Named<Button>();
    private StackPanel PreviewPanel => Named<StackPanel>();
    private TextBlock GuideText => Named<TextBlock>();
    private StackPanel CopyRows => Named<StackPanel>();
    private Border SnippetBox => Named<Border>();
    private SelectableTextBlock SnippetText => Named<SelectableTextBlock>();
    private Button SnippetCopy => Named<Button>();
    private TextBlock SubText => Named<TextBlock>();
    private CardTitle KeyTitle => Named<CardTitle>();
    private CardDescription KeyDesc => Named<CardDescription>();
    private CardTitle StatusTitle => Named<CardTitle>();
    private CardDescription HintText => Named<CardDescription>();
    private Button TerminalButton => Named<Button>();
    private CardTitle ToolsTitle => Named<CardTitle>();
    private CardDescription ToolsDesc => Named<CardDescription>();
    private Button ConfigureAllButton => Named<Button>();
    private Button BackButton => Named<Button>();
    private TextBlock VersionText => Named<TextBlock>();
    private Button CheckOnlineButton => Named<Button>();
    private TextBlock CheckOnlineText => Named<TextBlock>();
    private TextBlock GatewayText => Named<TextBlock>();
    private DialogHost Dialogs => Named<DialogHost>();
    private ToastHost Toasts => Named<ToastHost>();

    // ------------------------------------------------------------- texts

    /// Every text in the current language: labels, font, tiles, the open detail and the badges.
    private void ShowTexts()
    {
        // The font is chosen per language before the labels change, so the new strings are drawn
        // with the family Strings gives for that language.
        FontFamily = new FontFamily(Strings.FontFor(Strings.Lang));
        SubText.Text = Strings.T("subtitle");
        KeyTitle.Text = Strings.T("keyTitle");
        KeyDesc.Text = Strings.T("keyDesc");
        KeyBox.Watermark = Strings.T("keyPlaceholder");
        CheckButton.Content = Strings.T("check");
        ModelBox.PlaceholderText = Strings.T("modelPlaceholder");
        StatusTitle.Text = Strings.T("statusTitle");
        HintText.Text = Strings.T("hint");
        TerminalButton.Content = Strings.T("terminal");
        ToolsTitle.Text = Strings.T("toolsTitle");
        ToolsDesc.Text = Strings.T("toolsDesc");
        ConfigureAllButton.Content = Strings.T("configureAll");
        BackButton.Content = Strings.T("back");
        ToolApplyButton.Content = Strings.T("apply");
        ToolResetButton.Content = Strings.T("reset");
        ToolNpmButton.Content = Strings.T("npmInstall");
        CheckOnlineText.Text = Strings.T("checkOnline");
        VersionText.Text = Strings.T("version", KeyTool.Version);
        GatewayText.Text = Strings.T("gateway", KeyTool.Gateway);
        RenderTools();
        if (current != null) ShowDetail(current);
        UpdateBadges();
    }

    /// <summary>
    /// A sun in dark mode and a moon in light mode, so the icon shows the variant the button
    /// switches to.
    /// </summary>
    private void ShowThemeIcon() => ThemeIcon.Data = ActualThemeVariant == ThemeVariant.Dark ? SunIcon : MoonIcon;

    // ------------------------------------------------------------- tools

    /// Reads every tool's status off the UI thread, then shows the tiles and the open detail again.
    private async Task RefreshTools()
    {
        var env = MakeEnv();
        // Copy taken before the read. A read status is written below only if the entry is present
        // in both or absent in both, with the same value. An entry absent in both takes the read
        // status. One changed from Connected to Guide during the read keeps Guide.
        var before = new Dictionary<string, ToolStatus>(statuses);
        // ToDictionary throws on a repeated Id, so tool Ids must be unique; StatusOf runs on a
        // pool thread and must not touch controls.
        var found = await Task.Run(() => tools.ToDictionary(t => t.Id, t => Tools.StatusOf(t, env)));
        // A status that was set while reading (the demo) stays.
        foreach (var (id, status) in found)
            if (statuses.TryGetValue(id, out var now) == before.TryGetValue(id, out var was) && now == was)
                statuses[id] = status;
        RenderTools();
        if (current != null) ShowDetail(current);
    }

    private ToolEnv MakeEnv()
    {
        // Computed once and captured by HasCommand, so commands that appear later are only found
        // by the next MakeEnv. On Windows a command c is looked for as c.exe and c.cmd, elsewhere
        // under its bare name.
        var path = CombinedPath();
        return new ToolEnv
        {
            Home = home,
            AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            LocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            IsWindows = IsWin,
            IsMac = OperatingSystem.IsMacOS(),
            XdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"),
            HasCommand = c => KeyTool.FindOnPath(path, IsWin ? [c + ".exe", c + ".cmd"] : [c]) != null,
        };
    }

    /// PATH plus the folders where npm and the tools' installers usually put their commands.
    private string CombinedPath()
    {
        // Extra folders go after PATH, so a command found in PATH wins. On Linux with PATH
        // "/usr/bin" the result is
        // "/usr/bin:{home}/.npm-global/bin:{home}/.local/bin:/usr/local/bin:/opt/homebrew/bin". An
        // unset PATH gives an empty first entry.
        string[] extra = IsWin
            ? [Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "npm")]
            : [Path.Combine(home, ".npm-global", "bin"), Path.Combine(home, ".local", "bin"), "/usr/local/bin", "/opt/homebrew/bin"];
        return string.Join(Path.PathSeparator, extra.Prepend(Environment.GetEnvironmentVariable("PATH") ?? ""));
    }

    // ------------------------------------------------------------- the key in the environment

    private async Task SaveEnvKey(string? key)
    {
        // Only the user-level variable changes, not this process's environment. The write goes
        // through the registry and notifies other windows, which can block, so it runs off the UI
        // thread.
        if (IsWin) await Task.Run(() => Environment.SetEnvironmentVariable(KeyTool.EnvVar, key, EnvironmentVariableTarget.User));
        else KeyTool.WriteRcKey(home, key!);
    }

    private async Task<bool> RemoveEnvKey()
    {
        if (!IsWin) return KeyTool.RemoveRcKey(home);
        // On Windows the result is false when no user-level key was stored and true once it is
        // cleared; elsewhere it is RemoveRcKey's answer.
        if (ReadEnvKey() == null) return false;
        await Task.Run(() => Environment.SetEnvironmentVariable(KeyTool.EnvVar, null, EnvironmentVariableTarget.User));
        return true;
    }

    /// <summary>
    /// Reads the user-level variable, where SaveEnvKey writes, rather than this process's
    /// environment, so on Windows a key set only in the launching shell is not seen.
    /// </summary>
    private string? ReadEnvKey() => IsWin
        ? Environment.GetEnvironmentVariable(KeyTool.EnvVar, EnvironmentVariableTarget.User)
        : KeyTool.ReadRcKey(home);

    // ------------------------------------------------------------- status lines

    private void Ok(string text) => AddLine("✓", Good, text);
    private void Error(string text) => AddLine("✗", Bad, text);
    private void Warning(string text) => AddLine("!", Warn, text);
    private void Info(string text) => AddLine("·", Muted, text, .75);
    private void Step(string text) => AddLine("›", Accent, text);

    /// <summary>
    /// lines is StatusList's ItemsSource, so each added line appears at once; call it on the UI
    /// thread. Info lines are dimmed to 0.75 opacity.
    /// </summary>
    private void AddLine(string mark, IBrush brush, string text, double opacity = 1) =>
        lines.Add(new StatusLine { Mark = mark, MarkBrush = brush, Text = text, TextOpacity = opacity });

    // ------------------------------------------------------------- views built for Populate

    private static Bitmap Asset(string path) => LoadBitmap("/Assets/" + path);

    /// <summary>
    /// Bound by property name to the item's Flag and Name, so renaming those LangItem properties
    /// breaks the binding without a compile error.
    /// </summary>
    private static Control BuildLangItemView()
    {
        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        var flag = new Image { Width = 18, Height = 12, VerticalAlignment = VerticalAlignment.Center };
        flag.Bind(Image.SourceProperty, new Binding("Flag"));
        var name = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        name.Bind(TextBlock.TextProperty, new Binding("Name"));
        row.Children.Add(flag);
        row.Children.Add(name);
        return row;
    }

    /// <summary>
    /// An 18-pixel column holds the mark and the wrapping text fills the rest; the bindings name
    /// StatusLine's Mark, MarkBrush, Text and TextOpacity.
    /// </summary>
    private static Control BuildStatusLineView()
    {
        var row = new Grid { ColumnDefinitions = new ColumnDefinitions("18,*"), Margin = new Thickness(0, 2) };
        var mark = new TextBlock { FontWeight = FontWeight.Bold };
        mark.Bind(TextBlock.TextProperty, new Binding("Mark"));
        mark.Bind(TextBlock.ForegroundProperty, new Binding("MarkBrush"));
        var text = new SelectableTextBlock { TextWrapping = TextWrapping.Wrap, FontSize = 13 };
        text.Bind(SelectableTextBlock.TextProperty, new Binding("Text"));
        text.Bind(OpacityProperty, new Binding("TextOpacity"));
        Grid.SetColumn(text, 1);
        row.Children.Add(mark);
        row.Children.Add(text);
        return row;
    }

    /// <summary>
    /// Three equal columns; the UniformGrid adds rows as tiles are added.
    /// </summary>
    private static Panel BuildToolPanel() => new UniformGrid { Columns = 3 };
}
