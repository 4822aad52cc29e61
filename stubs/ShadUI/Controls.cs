// Stand-in for the ShadUI library (not ShadUI itself): badge and card controls.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Media;

namespace ShadUI;

/// <summary>A small rounded label; classes "Secondary" and "Outline" change its look.</summary>
public class Badge : ContentControl
{
    public Badge()
    {
        Template = new FuncControlTemplate<Badge>((badge, scope) =>
        {
            var presenter = new ContentPresenter
            {
                Name = "PART_ContentPresenter",
                [!ContentPresenter.ContentProperty] = badge[!ContentProperty],
                [!ContentPresenter.ContentTemplateProperty] = badge[!ContentTemplateProperty],
                [!ContentPresenter.BackgroundProperty] = badge[!BackgroundProperty],
                [!ContentPresenter.BorderBrushProperty] = badge[!BorderBrushProperty],
                [!ContentPresenter.BorderThicknessProperty] = badge[!BorderThicknessProperty],
                [!ContentPresenter.CornerRadiusProperty] = badge[!CornerRadiusProperty],
                [!ContentPresenter.PaddingProperty] = badge[!PaddingProperty],
            };
            presenter.RegisterInNameScope(scope);
            return presenter;
        });
    }
}

/// <summary>A bordered panel with a header above its content.</summary>
public class Card : HeaderedContentControl
{
    public Card()
    {
        Template = new FuncControlTemplate<Card>((card, scope) =>
        {
            var header = new ContentPresenter
            {
                Name = "PART_HeaderPresenter",
                Margin = new Thickness(0, 0, 0, 16),
                [!ContentPresenter.ContentProperty] = card[!HeaderProperty],
                [!ContentPresenter.ContentTemplateProperty] = card[!HeaderTemplateProperty],
            };
            header.RegisterInNameScope(scope);
            DockPanel.SetDock(header, Dock.Top);

            var content = new ContentPresenter
            {
                Name = "PART_ContentPresenter",
                [!ContentPresenter.ContentProperty] = card[!ContentProperty],
                [!ContentPresenter.ContentTemplateProperty] = card[!ContentTemplateProperty],
                [!ContentPresenter.HorizontalContentAlignmentProperty] = card[!HorizontalContentAlignmentProperty],
                [!ContentPresenter.VerticalContentAlignmentProperty] = card[!VerticalContentAlignmentProperty],
            };
            content.RegisterInNameScope(scope);

            var dock = new DockPanel();
            dock.Children.Add(header);
            dock.Children.Add(content);

            return new Border
            {
                [!Border.BackgroundProperty] = card[!BackgroundProperty],
                [!Border.BorderBrushProperty] = card[!BorderBrushProperty],
                [!Border.BorderThicknessProperty] = card[!BorderThicknessProperty],
                [!Border.CornerRadiusProperty] = card[!CornerRadiusProperty],
                [!Border.PaddingProperty] = card[!PaddingProperty],
                Child = dock,
            };
        });
    }
}

/// <summary>Title text of a <see cref="Card"/>.</summary>
public class CardTitle : TextBlock
{
    public CardTitle()
    {
        FontSize = 17;
        FontWeight = FontWeight.SemiBold;
    }

    protected override Type StyleKeyOverride => typeof(TextBlock);
}

/// <summary>Muted line under a <see cref="CardTitle"/>.</summary>
public class CardDescription : TextBlock
{
    public CardDescription()
    {
        FontSize = 13;
        Margin = new Thickness(0, 4, 0, 0);
        TextWrapping = TextWrapping.Wrap;
        Classes.Add("Muted");
    }

    protected override Type StyleKeyOverride => typeof(TextBlock);
}
