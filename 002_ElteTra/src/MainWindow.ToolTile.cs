/*
 * Builds the visual tile shown for each tool item in the tool grid. The template calls
 * BuildToolTile for every item it shows, and each call makes a new tree of controls. The tile's
 * Tag is bound to the whole item, and its child controls read Icon, Name, BadgeBg, BadgeText and
 * BadgeFg from that same item. Pointer releases on the tile, or on any of its children, are sent
 * to OnToolPointer.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace ElteTra;

public partial class MainWindow : ShadUI.Window
{
    /// Item template for the tool grid: icon, name, status badge and a chevron.
    FuncDataTemplate<object> ToolTileTemplate => new((_, _) => BuildToolTile());

    /// <summary>
    /// Lays the tile out as a three-column grid: the icon box, then the name above a status badge,
    /// then a chevron.
    /// </summary>
    Control BuildToolTile()
    {
        // Only the right and bottom margins are set, so neighbouring tiles sit 10 apart without
        // doubling the gap between them.
        var tile = new Border
        {
            Margin = new Thickness(0, 0, 10, 10),
            Height = 66,
            Padding = new Thickness(12, 0, 12, 0),
            CornerRadius = new CornerRadius(10),
            BorderThickness = new Thickness(1),
            Cursor = new Cursor(StandardCursorType.Hand),
        };
        tile.Classes.Add("ToolTile");
        // A Binding with no path binds to the data context itself, so Tag holds the item the tile
        // displays.
        tile.Bind(TagProperty, new Binding());
        // Registering for both Direct and Bubble means a release on the icon or the text also
        // reaches the handler, not only a release on the tile's own border.
        tile.AddHandler(PointerReleasedEvent, OnToolPointer, RoutingStrategies.Direct | RoutingStrategies.Bubble);

        // The icon and the chevron take only the width they need, and the middle column gets all
        // the rest. That limit is what lets a long name be trimmed instead of pushing the chevron
        // out.
        var grid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto") };
        tile.Child = grid;

        var iconBox = new Border
        {
            Width = 38,
            Height = 38,
            CornerRadius = new CornerRadius(9),
            Background = new ImmutableSolidColorBrush(Color.FromUInt32(0xFFF4F4F5)),
            VerticalAlignment = VerticalAlignment.Center,
        };
        var icon = new Image { Width = 26, Height = 26 };
        icon.Bind(Image.SourceProperty, new Binding("Icon"));
        iconBox.Child = icon;
        // The icon box is given no column, so it stays in column 0 by default.
        grid.Children.Add(iconBox);

        var text = new StackPanel
        {
            Margin = new Thickness(12, 0, 6, 0),
            VerticalAlignment = VerticalAlignment.Center,
            Spacing = 4,
        };
        Grid.SetColumn(text, 1);
        var name = new TextBlock
        {
            FontWeight = FontWeight.SemiBold,
            FontSize = 13,
            TextTrimming = TextTrimming.CharacterEllipsis,
        };
        name.Bind(TextBlock.TextProperty, new Binding("Name"));
        text.Children.Add(name);

        // Left alignment makes the badge as wide as its text instead of stretching across the
        // column.
        var badge = new Border
        {
            CornerRadius = new CornerRadius(6),
            Padding = new Thickness(7, 1, 7, 1),
            HorizontalAlignment = HorizontalAlignment.Left,
        };
        badge.Bind(Border.BackgroundProperty, new Binding("BadgeBg"));
        var status = new TextBlock { FontSize = 11, FontWeight = FontWeight.Medium };
        status.Bind(TextBlock.TextProperty, new Binding("BadgeText"));
        status.Bind(TextBlock.ForegroundProperty, new Binding("BadgeFg"));
        badge.Child = status;
        text.Children.Add(badge);
        grid.Children.Add(text);

        var chevron = new TextBlock
        {
            Text = "›",
            FontSize = 20,
            Opacity = 0.4,
            VerticalAlignment = VerticalAlignment.Center,
        };
        Grid.SetColumn(chevron, 2);
        grid.Children.Add(chevron);

        return tile;
    }
}
