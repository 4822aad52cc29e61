/*
 * Builds the whole main window in code: window chrome and title-bar controls, a header, a left
 * column with a key card and a scrolling status list, a right tools card that holds a tile grid
 * and a hidden detail view in the same spot, and a footer. Populate creates each control, sets its
 * layout and style classes, and records the controls that other code needs to reach by name in one
 * NameScope. That scope is attached to the window and completed only after the whole tree is
 * built, so every named control has to be created before that final step. Item views for
 * languages, status lines and tools come from builder methods that are passed in as templates.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace ElteTra
{
    public partial class MainWindow : ShadUI.Window
    {
        /// <summary>
        /// Builds an Avalonia resource URI whose authority is the assembly name and appends the
        /// path exactly as given. The path must therefore begin with a slash, as "/Assets/logo.png"
        /// does, or it would run straight into the assembly name.
        /// </summary>
        private static Uri AssetUri(string path) => new Uri("avares://CreditPortal" + path);

        /// <summary>
        /// Opens the asset stream and decodes it into a new Bitmap on every call, so each caller
        /// gets its own image instance.
        /// </summary>
        private static Bitmap LoadBitmap(string path) => new Bitmap(AssetLoader.Open(AssetUri(path)));

        /// <summary>
        /// A static builder that fills an existing window instance. It takes the window as an
        /// argument so it can set the chrome, hosts and content, and call the window's instance
        /// tile builder.
        /// </summary>
        private static void Populate(MainWindow window)
        {
            // A single scope collects every named control in the tree and becomes the window's
            // scope at the end.
            var names = new NameScope();

            // Sets the control's Name, registers it under that same name and returns it, so a
            // control can be created and named in one expression. Every name has to be distinct,
            // because all of them go into the same NameScope.
            T Named<T>(T control, string name) where T : StyledElement
            {
                control.Name = name;
                names.Register(name, control);
                return control;
            }

            window.Title = "Credit Portal";
            window.TitleFontWeight = FontWeight.SemiBold;
            window.Icon = new WindowIcon(AssetLoader.Open(AssetUri("/Assets/app.ico")));
            // The window opens at 1120 by 800 and cannot shrink below 960 by 600. With 24 px of
            // root margin on each side and the fixed 400 + 20 columns, the tools card gets about
            // 1120 - 48 - 420 = 652 px at start and 960 - 48 - 420 = 492 px at the minimum, before
            // any window frame.
            window.Width = 1120;
            window.Height = 800;
            window.MinWidth = 960;
            window.MinHeight = 600;
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // A font fallback list: Arial is used when Segoe UI is not available.
            window.FontFamily = new FontFamily("Segoe UI, Arial");

            // An 18 px logo placed in the ShadUI title-bar logo slot, separate from the 52 px
            // header logo.
            window.LogoContent = new Image
            {
                Source = LoadBitmap("/Assets/logo.png"),
                Width = 18,
                Height = 18,
                Margin = new Thickness(10, 6, 0, 6)
            };

            // Title bar: theme toggle and language picker
            var titleBarPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 6,
                Margin = new Thickness(0, 0, 16, 0),
                VerticalAlignment = VerticalAlignment.Center
            };

            // An icon-only square button. The icon is registered as ThemeIcon so its content can
            // be changed through the scope without touching the button.
            var themeButton = Named(new Button(), "ThemeButton");
            themeButton.Classes.Add("Ghost");
            themeButton.Width = 30;
            themeButton.Height = 30;
            themeButton.Padding = new Thickness(0);
            themeButton.Cursor = new Cursor(StandardCursorType.Hand);
            var themeIcon = Named(new PathIcon(), "ThemeIcon");
            themeIcon.Width = 15;
            themeIcon.Height = 15;
            themeButton.Content = themeIcon;
            titleBarPanel.Children.Add(themeButton);

            var langBox = Named(new ComboBox(), "LangBox");
            langBox.Classes.Add("Borderless");
            langBox.Width = 148;
            langBox.Height = 30;
            langBox.VerticalAlignment = VerticalAlignment.Center;
            langBox.BorderThickness = new Thickness(0);
            // The alpha byte is zero, so this brush is fully transparent and the combo box draws
            // no visible background.
            langBox.Background = new ImmutableSolidColorBrush(0x00FFFFFFu);
            langBox.Cursor = new Cursor(StandardCursorType.Hand);
            // Each LangItem gets a fresh view from BuildLangItemView. The template ignores both
            // lambda arguments, so the view must read its values through the DataContext that the
            // item presenter gives it.
            langBox.ItemTemplate = new FuncDataTemplate<LangItem>((_, _) => BuildLangItemView());
            titleBarPanel.Children.Add(langBox);

            // Puts the theme toggle and language picker on the right side of the title bar.
            window.RightWindowTitleBarContent = titleBarPanel;

            // Registers the dialog and toast hosts with the window under the names Dialogs and
            // Toasts.
            window.Hosts.Add(Named(new ShadUI.DialogHost(), "Dialogs"));
            window.Hosts.Add(Named(new ShadUI.ToastHost(), "Toasts"));

            // Root layout
            var root = new Grid
            {
                Margin = new Thickness(24, 18, 24, 16),
                RowDefinitions = new RowDefinitions("Auto,*,Auto"),
                ColumnDefinitions = new ColumnDefinitions("400,20,*")
            };

            // Header
            var header = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*"),
                Margin = new Thickness(0, 0, 0, 16)
            };
            // The root grid has an Auto header row, a star middle row and an Auto footer row. Its
            // columns are a 400 px left column, a 20 px gutter and a star tools column. The header
            // stays in row 0 and spans all three columns.
            Grid.SetColumnSpan(header, 3);
            // This loads the same asset as the title-bar logo, decoded again into a second Bitmap
            // for the 52 px size.
            header.Children.Add(new Image
            {
                Source = LoadBitmap("/Assets/logo.png"),
                Width = 52,
                Height = 52
            });
            var headerText = new StackPanel
            {
                Margin = new Thickness(14, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
                Spacing = 2
            };
            // Places the title text in the star column to the right of the Auto-sized logo.
            Grid.SetColumn(headerText, 1);
            var appTitle = new TextBlock { Text = "Credit Portal" };
            appTitle.Classes.Add("h3");
            headerText.Children.Add(appTitle);
            // Registered by name so the muted subtitle can be filled in through the scope.
            var subText = Named(new TextBlock(), "SubText");
            subText.Classes.Add("Muted");
            headerText.Children.Add(subText);
            header.Children.Add(headerText);
            root.Children.Add(header);

            // Left column: key card and status card
            var leftColumn = new Grid
            {
                RowDefinitions = new RowDefinitions("Auto,14,*")
            };
            // The left column sits in the middle row of the fixed 400 px column. Its own rows are
            // an Auto row for the key card, a 14 px gap and a star row, so the status card takes
            // whatever height is left.
            Grid.SetRow(leftColumn, 1);
            Grid.SetColumn(leftColumn, 0);

            var keyCard = new ShadUI.Card();
            var keyHeader = new StackPanel();
            keyHeader.Children.Add(Named(new ShadUI.CardTitle(), "KeyTitle"));
            keyHeader.Children.Add(Named(new ShadUI.CardDescription(), "KeyDesc"));
            keyCard.Header = keyHeader;

            var keyContent = new StackPanel { Spacing = 12 };
            var keyRow = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto") };
            // PasswordChar masks every typed character with a bullet. ClearablePassword is only a
            // style class, applied by the theme.
            var keyBox = Named(new TextBox(), "KeyBox");
            keyBox.Classes.Add("ClearablePassword");
            keyBox.PasswordChar = '•';
            keyRow.Children.Add(keyBox);
            var checkButton = Named(new Button(), "CheckButton");
            Grid.SetColumn(checkButton, 1);
            checkButton.Classes.Add("Outline");
            checkButton.Margin = new Thickness(8, 0, 0, 0);
            // Bottom alignment keeps the button level with the text box's lower edge when the row
            // is taller than the button.
            checkButton.VerticalAlignment = VerticalAlignment.Bottom;
            checkButton.MinWidth = 90;
            keyRow.Children.Add(checkButton);
            keyContent.Children.Add(keyRow);

            var modelBox = Named(new ComboBox(), "ModelBox");
            modelBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Starts disabled, so no model can be picked until other code enables the control
            // named ModelBox.
            modelBox.IsEnabled = false;
            // Caps the drop-down at 320 px; longer lists scroll inside it.
            modelBox.MaxDropDownHeight = 320;
            keyContent.Children.Add(modelBox);

            // Badges wrap onto new lines when they overflow the 400 px column. ItemSpacing sets
            // the 6 px gap between badges on one line, and LineSpacing the 6 px gap between lines.
            var badges = Named(new WrapPanel(), "Badges");
            badges.Orientation = Orientation.Horizontal;
            badges.ItemSpacing = 6;
            badges.LineSpacing = 6;
            keyContent.Children.Add(badges);

            keyCard.Content = keyContent;
            leftColumn.Children.Add(keyCard);

            var statusCard = new ShadUI.Card();
            // Row 2 is the star row, and Stretch makes the card fill all of it.
            Grid.SetRow(statusCard, 2);
            statusCard.VerticalAlignment = VerticalAlignment.Stretch;
            var statusHeader = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto") };
            var statusHeaderText = new StackPanel();
            statusHeaderText.Children.Add(Named(new ShadUI.CardTitle(), "StatusTitle"));
            statusHeaderText.Children.Add(Named(new ShadUI.CardDescription(), "HintText"));
            statusHeader.Children.Add(statusHeaderText);
            // Top-aligned in the header's Auto column, so the button stays level with the card
            // title rather than centering against the title and hint together.
            var terminalButton = Named(new Button(), "TerminalButton");
            Grid.SetColumn(terminalButton, 1);
            terminalButton.Classes.Add("Outline");
            terminalButton.Height = 30;
            terminalButton.Padding = new Thickness(10, 0, 10, 0);
            terminalButton.VerticalAlignment = VerticalAlignment.Top;
            statusHeader.Children.Add(terminalButton);
            statusCard.Header = statusHeader;

            // Wrapping the list in a ScrollViewer bounds it to the card's height, so long logs
            // scroll instead of growing the card. Auto shows the scroll bar only when content
            // overflows.
            var statusScroll = Named(new ScrollViewer(), "StatusScroll");
            statusScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            var statusList = Named(new ItemsControl(), "StatusList");
            // Each StatusLine gets a new view from BuildStatusLineView, which reads its data
            // through the DataContext.
            statusList.ItemTemplate = new FuncDataTemplate<StatusLine>((_, _) => BuildStatusLineView());
            statusScroll.Content = statusList;
            statusCard.Content = statusScroll;
            leftColumn.Children.Add(statusCard);

            root.Children.Add(leftColumn);

            // Right column: tools card
            var toolsCard = new ShadUI.Card();
            // The tools card goes in the star column 2 of the middle row; column 1 holds nothing
            // and serves as the 20 px gutter.
            Grid.SetRow(toolsCard, 1);
            Grid.SetColumn(toolsCard, 2);
            toolsCard.VerticalAlignment = VerticalAlignment.Stretch;
            var toolsHeader = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto") };
            var toolsHeaderText = new StackPanel();
            toolsHeaderText.Children.Add(Named(new ShadUI.CardTitle(), "ToolsTitle"));
            toolsHeaderText.Children.Add(Named(new ShadUI.CardDescription(), "ToolsDesc"));
            toolsHeader.Children.Add(toolsHeaderText);
            // The primary header action sits in the Auto column, top-aligned like the terminal
            // button in the status card.
            var configureAllButton = Named(new Button(), "ConfigureAllButton");
            Grid.SetColumn(configureAllButton, 1);
            configureAllButton.Classes.Add("Primary");
            configureAllButton.Height = 34;
            configureAllButton.Padding = new Thickness(14, 0, 14, 0);
            configureAllButton.VerticalAlignment = VerticalAlignment.Top;
            configureAllButton.FontWeight = FontWeight.SemiBold;
            toolsHeader.Children.Add(configureAllButton);
            toolsCard.Header = toolsHeader;

            // A plain Panel lays its children on top of each other in the same area, so the tile
            // grid and the detail view share the space. Because DetailView starts hidden, the tile
            // grid is what shows first.
            var toolsContent = new Panel();

            var gridView = Named(new ScrollViewer(), "GridView");
            gridView.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            var toolList = Named(new ItemsControl(), "ToolList");
            // The 10 px right margin keeps tiles clear of the strip where the vertical scroll bar
            // is drawn.
            toolList.Margin = new Thickness(0, 0, 10, 0);
            // The ItemsControl calls BuildToolPanel whenever it needs an items panel, so the tile
            // arrangement is decided there.
            toolList.ItemsPanel = new FuncTemplate<Panel?>(() => BuildToolPanel());
            // Unlike the other templates, this one calls an instance method on the window
            // argument, since Populate is static. Each ToolItem gets its own newly built tile.
            toolList.ItemTemplate = new FuncDataTemplate<ToolItem>((_, _) => window.BuildToolTile());
            gridView.Content = toolList;
            toolsContent.Children.Add(gridView);

            var detailView = Named(new ScrollViewer(), "DetailView");
            // Hidden at start, so only the tile grid is visible until the visibility of the two
            // views is switched.
            detailView.IsVisible = false;
            detailView.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            var detailPanel = new StackPanel
            {
                Spacing = 14,
                Margin = new Thickness(0, 0, 10, 0)
            };

            // The back button is the first child, left-aligned above the tool's header.
            var backButton = Named(new Button(), "BackButton");
            backButton.Classes.Add("Ghost");
            backButton.HorizontalAlignment = HorizontalAlignment.Left;
            backButton.Height = 28;
            backButton.Padding = new Thickness(8, 0, 8, 0);
            detailPanel.Children.Add(backButton);

            var detailHeader = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*") };
            // The 52 px rounded frame uses a fixed color literal rather than a theme resource, so
            // unlike SnippetBox it does not follow theme changes. The 36 px icon is centered
            // inside, leaving (52 - 36) / 2 = 8 px on each side.
            var iconFrame = new Border
            {
                Width = 52,
                Height = 52,
                CornerRadius = new CornerRadius(12),
                Background = new ImmutableSolidColorBrush(0xFFF4F4F5u)
            };
            var detailIcon = Named(new Image(), "DetailIcon");
            detailIcon.Width = 36;
            detailIcon.Height = 36;
            iconFrame.Child = detailIcon;
            detailHeader.Children.Add(iconFrame);

            var detailHeaderText = new StackPanel
            {
                Margin = new Thickness(14, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
                Spacing = 5
            };
            Grid.SetColumn(detailHeaderText, 1);
            var detailName = Named(new TextBlock(), "DetailName");
            detailName.Classes.Add("h4");
            detailHeaderText.Children.Add(detailName);
            // The badge Border has no background set here, so it shows only its text until a
            // background is assigned through the name DetailBadge.
            var detailBadge = Named(new Border(), "DetailBadge");
            detailBadge.CornerRadius = new CornerRadius(6);
            detailBadge.Padding = new Thickness(8, 2, 8, 2);
            detailBadge.HorizontalAlignment = HorizontalAlignment.Left;
            var detailBadgeText = Named(new TextBlock(), "DetailBadgeText");
            detailBadgeText.FontSize = 12;
            detailBadgeText.FontWeight = FontWeight.Medium;
            detailBadge.Child = detailBadgeText;
            detailHeaderText.Children.Add(detailBadge);
            detailHeader.Children.Add(detailHeaderText);
            detailPanel.Children.Add(detailHeader);

            // Wrapping keeps long notes within the card width instead of widening the panel.
            var detailNote = Named(new TextBlock(), "DetailNote");
            detailNote.Classes.Add("Muted");
            detailNote.TextWrapping = TextWrapping.Wrap;
            detailPanel.Children.Add(detailNote);

            // Starts empty. Sections added here are spaced 14 px apart, matching the outer detail
            // panel.
            var detailSections = Named(new StackPanel(), "DetailSections");
            detailSections.Spacing = 14;
            detailPanel.Children.Add(detailSections);

            // The action buttons wrap onto a new line when the card is too narrow, with 8 px gaps
            // both across and between lines.
            var detailActions = Named(new WrapPanel(), "DetailActions");
            detailActions.Orientation = Orientation.Horizontal;
            detailActions.ItemSpacing = 8;
            detailActions.LineSpacing = 8;

            // The primary apply button is styled as the main action, and the reset, npm and manual
            // buttons after it use the lighter Outline and Ghost styles.
            var toolApplyButton = Named(new Button(), "ToolApplyButton");
            toolApplyButton.Classes.Add("Primary");
            toolApplyButton.Height = 38;
            toolApplyButton.Padding = new Thickness(18, 0, 18, 0);
            toolApplyButton.FontWeight = FontWeight.SemiBold;
            detailActions.Children.Add(toolApplyButton);

            var toolResetButton = Named(new Button(), "ToolResetButton");
            toolResetButton.Classes.Add("Outline");
            toolResetButton.Height = 38;
            toolResetButton.Padding = new Thickness(16, 0, 16, 0);
            detailActions.Children.Add(toolResetButton);

            var toolNpmButton = Named(new Button(), "ToolNpmButton");
            toolNpmButton.Classes.Add("Outline");
            toolNpmButton.Height = 38;
            toolNpmButton.Padding = new Thickness(16, 0, 16, 0);
            detailActions.Children.Add(toolNpmButton);

            var manualButton = Named(new Button(), "ManualButton");
            manualButton.Classes.Add("Ghost");
            manualButton.Height = 38;
            manualButton.Padding = new Thickness(12, 0, 12, 0);
            detailActions.Children.Add(manualButton);

            detailPanel.Children.Add(detailActions);

            // Hidden at start and stacks its children 10 px apart once shown.
            var previewPanel = Named(new StackPanel(), "PreviewPanel");
            previewPanel.Spacing = 10;
            previewPanel.IsVisible = false;
            detailPanel.Children.Add(previewPanel);

            var guideText = Named(new TextBlock(), "GuideText");
            guideText.TextWrapping = TextWrapping.Wrap;
            // A fixed 22 px line height spaces the wrapped guide text evenly regardless of font.
            guideText.LineHeight = 22;
            detailPanel.Children.Add(guideText);

            var copyRows = Named(new StackPanel(), "CopyRows");
            copyRows.Spacing = 8;
            detailPanel.Children.Add(copyRows);

            var snippetBox = Named(new Border(), "SnippetBox");
            snippetBox.CornerRadius = new CornerRadius(8);
            snippetBox.Padding = new Thickness(12);
            // The background is bound to the BorderColor60 resource by key, so it updates whenever
            // that resource changes, for example on a theme switch. The converter turns a Color
            // into a new brush and any other value into null, which leaves the box with no
            // background.
            snippetBox.Bind(Border.BackgroundProperty, snippetBox.GetResourceObservable("BorderColor60", c => c is Color bc ? new SolidColorBrush(bc) : null));
            snippetBox.IsVisible = false;
            var snippetGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto") };
            // A SelectableTextBlock lets the user select and copy parts of the snippet. The
            // monospace font list falls back from Menlo to Consolas to any monospace font.
            var snippetText = Named(new SelectableTextBlock(), "SnippetText");
            snippetText.FontFamily = new FontFamily("Menlo, Consolas, monospace");
            snippetText.FontSize = 12;
            snippetText.TextWrapping = TextWrapping.Wrap;
            snippetGrid.Children.Add(snippetText);
            var snippetCopy = Named(new Button(), "SnippetCopy");
            Grid.SetColumn(snippetCopy, 1);
            snippetCopy.Classes.Add("Outline");
            snippetCopy.Height = 28;
            snippetCopy.Padding = new Thickness(10, 0, 10, 0);
            // The copy button sits top-aligned in the Auto column, so it stays at the first line
            // while long snippets wrap below.
            snippetCopy.VerticalAlignment = VerticalAlignment.Top;
            snippetGrid.Children.Add(snippetCopy);
            snippetBox.Child = snippetGrid;
            detailPanel.Children.Add(snippetBox);

            detailView.Content = detailPanel;
            toolsContent.Children.Add(detailView);

            toolsCard.Content = toolsContent;
            root.Children.Add(toolsCard);

            // Footer
            var footer = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
                Margin = new Thickness(0, 12, 0, 0)
            };
            // The footer sits in row 2 and spans all columns. Auto,*,Auto puts the version at the
            // left, the online-check link centered in the stretching middle column, and the
            // gateway text at the right.
            Grid.SetRow(footer, 2);
            Grid.SetColumnSpan(footer, 3);

            var versionText = Named(new TextBlock(), "VersionText");
            versionText.Classes.Add("Muted");
            versionText.FontSize = 12;
            versionText.VerticalAlignment = VerticalAlignment.Center;
            footer.Children.Add(versionText);

            var checkOnlineButton = Named(new Button(), "CheckOnlineButton");
            Grid.SetColumn(checkOnlineButton, 1);
            checkOnlineButton.Classes.Add("Ghost");
            checkOnlineButton.Classes.Add("FooterLink");
            checkOnlineButton.HorizontalAlignment = HorizontalAlignment.Center;
            checkOnlineButton.Height = 26;
            checkOnlineButton.Padding = new Thickness(10, 0, 10, 0);
            checkOnlineButton.Cursor = new Cursor(StandardCursorType.Hand);
            var checkOnlineContent = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 5
            };
            var checkOnlineText = Named(new TextBlock(), "CheckOnlineText");
            checkOnlineText.FontSize = 12;
            checkOnlineText.VerticalAlignment = VerticalAlignment.Center;
            checkOnlineContent.Children.Add(checkOnlineText);
            // A fixed arrow glyph follows the link text inside the same horizontal panel.
            checkOnlineContent.Children.Add(new TextBlock
            {
                Text = "↗",
                FontSize = 11,
                VerticalAlignment = VerticalAlignment.Center
            });
            checkOnlineButton.Content = checkOnlineContent;
            footer.Children.Add(checkOnlineButton);

            var gatewayText = Named(new TextBlock(), "GatewayText");
            Grid.SetColumn(gatewayText, 2);
            gatewayText.Classes.Add("Muted");
            gatewayText.FontSize = 12;
            gatewayText.VerticalAlignment = VerticalAlignment.Center;
            footer.Children.Add(gatewayText);

            root.Children.Add(footer);

            // Setting the root grid as window content makes the whole built tree visible at once.
            window.Content = root;

            // Attaches the scope to the window and then completes it. After Complete the scope
            // takes no more registrations, so every Named call has to come before this point,
            // which is why it is the last step.
            NameScope.SetNameScope(window, names);
            names.Complete();
        }
    }
}
