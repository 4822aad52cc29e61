// Stand-in for the ShadUI library (not ShadUI itself): a window with a title row and overlay hosts.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;

namespace ShadUI;

/// <summary>
/// A window that shows a title row (logo, title, right-hand content) above its content,
/// and lays the <see cref="Hosts"/> over both.
/// </summary>
public class Window : Avalonia.Controls.Window
{
    public static readonly StyledProperty<FontWeight> TitleFontWeightProperty =
        AvaloniaProperty.Register<Window, FontWeight>(nameof(TitleFontWeight), FontWeight.Normal);

    public static readonly StyledProperty<object?> LogoContentProperty =
        AvaloniaProperty.Register<Window, object?>(nameof(LogoContent));

    public static readonly StyledProperty<object?> RightWindowTitleBarContentProperty =
        AvaloniaProperty.Register<Window, object?>(nameof(RightWindowTitleBarContent));

    private readonly Panel hostLayer = new Panel();

    public Window()
    {
        Template = new FuncControlTemplate<Window>(BuildTemplate);
    }

    /// <summary>Weight of the title text in the title row.</summary>
    public FontWeight TitleFontWeight
    {
        get => GetValue(TitleFontWeightProperty);
        set => SetValue(TitleFontWeightProperty, value);
    }

    /// <summary>Content shown at the left of the title row.</summary>
    public object? LogoContent
    {
        get => GetValue(LogoContentProperty);
        set => SetValue(LogoContentProperty, value);
    }

    /// <summary>Content shown at the right of the title row.</summary>
    public object? RightWindowTitleBarContent
    {
        get => GetValue(RightWindowTitleBarContentProperty);
        set => SetValue(RightWindowTitleBarContentProperty, value);
    }

    /// <summary>Controls laid over the whole window (dialog and toast hosts).</summary>
    public Avalonia.Controls.Controls Hosts => hostLayer.Children;

    protected override Type StyleKeyOverride => typeof(Avalonia.Controls.Window);

    private Control BuildTemplate(Window window, INameScope scope)
    {
        var logo = new ContentPresenter
        {
            VerticalAlignment = VerticalAlignment.Center,
            [!ContentPresenter.ContentProperty] = window[!LogoContentProperty],
        };
        DockPanel.SetDock(logo, Dock.Left);

        var right = new ContentPresenter
        {
            VerticalAlignment = VerticalAlignment.Center,
            [!ContentPresenter.ContentProperty] = window[!RightWindowTitleBarContentProperty],
        };
        DockPanel.SetDock(right, Dock.Right);

        var title = new TextBlock
        {
            Margin = new Thickness(10, 0),
            FontSize = 13,
            VerticalAlignment = VerticalAlignment.Center,
            TextTrimming = TextTrimming.CharacterEllipsis,
            [!TextBlock.TextProperty] = window[!TitleProperty],
            [!TextBlock.FontWeightProperty] = window[!TitleFontWeightProperty],
        };

        var titleRow = new DockPanel { MinHeight = 36 };
        titleRow.Children.Add(logo);
        titleRow.Children.Add(right);
        titleRow.Children.Add(title);
        DockPanel.SetDock(titleRow, Dock.Top);

        var presenter = new ContentPresenter
        {
            Name = "PART_ContentPresenter",
            [!ContentPresenter.ContentProperty] = window[!ContentProperty],
            [!ContentPresenter.ContentTemplateProperty] = window[!ContentTemplateProperty],
            [!ContentPresenter.HorizontalContentAlignmentProperty] = window[!HorizontalContentAlignmentProperty],
            [!ContentPresenter.VerticalContentAlignmentProperty] = window[!VerticalContentAlignmentProperty],
            [!ContentPresenter.PaddingProperty] = window[!PaddingProperty],
        };
        presenter.RegisterInNameScope(scope);

        var layout = new DockPanel();
        layout.Children.Add(titleRow);
        layout.Children.Add(presenter);

        // The host layer outlives a template; take it out of an earlier one first.
        (hostLayer.Parent as Panel)?.Children.Remove(hostLayer);

        var root = new Panel();
        root.Children.Add(layout);
        root.Children.Add(hostLayer);

        return new Border
        {
            [!Border.BackgroundProperty] = window[!BackgroundProperty],
            Child = new VisualLayerManager { Child = root },
        };
    }
}
