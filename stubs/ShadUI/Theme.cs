// Stand-in for the ShadUI library (not ShadUI itself): plain styles for the classes in use.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;

namespace ShadUI;

/// <summary>Styles and colour resources; add after the Fluent theme.</summary>
public class Theme : Styles
{
    private static readonly IBrush MutedBrush = new SolidColorBrush(Color.FromRgb(0x8A, 0x8A, 0x93));

    private static readonly IBrush DestructiveBrush = new SolidColorBrush(Color.FromRgb(0xDC, 0x26, 0x26));

    public Theme()
    {
        Resources.ThemeDictionaries[ThemeVariant.Light] = new ResourceDictionary
        {
            ["BorderColor"] = Color.FromRgb(0xE4, 0xE4, 0xE7),
            ["BorderColor60"] = Color.FromArgb(0x99, 0xE4, 0xE4, 0xE7),
        };
        Resources.ThemeDictionaries[ThemeVariant.Dark] = new ResourceDictionary
        {
            ["BorderColor"] = Color.FromRgb(0x3F, 0x3F, 0x46),
            ["BorderColor60"] = Color.FromArgb(0x99, 0x3F, 0x3F, 0x46),
        };

        // Fluent's own brushes flip with the theme: near black on light, near white on dark.
        var strong = Resource("SystemControlForegroundBaseHighBrush");
        var onStrong = Resource("SystemControlBackgroundAltHighBrush");
        var soft = Resource("SystemControlBackgroundBaseLowBrush");
        var border = Resource("BorderColor");

        // Buttons here keep Fluent's template and get only a background, foreground or border for
        // each class, whereas ShadUI gives these classes control themes of its own.
        Add(new Style(x => x.OfType<Button>())
        {
            Setters =
            {
                new Setter(ContentControl.VerticalContentAlignmentProperty, Avalonia.Layout.VerticalAlignment.Center),
            },
        });
        Add(new Style(x => x.OfType<Button>().Class("Primary"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, strong),
                new Setter(TemplatedControl.ForegroundProperty, onStrong),
            },
        });
        Add(new Style(x => x.OfType<Button>().Class("Destructive"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, DestructiveBrush),
                new Setter(TemplatedControl.ForegroundProperty, Brushes.White),
            },
        });
        Add(new Style(x => x.OfType<Button>().Class("Outline"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent),
                new Setter(TemplatedControl.BorderBrushProperty, border),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)),
            },
        });
        Add(new Style(x => x.OfType<Button>().Class("Ghost"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)),
            },
        });
        Add(new Style(x => x.OfType<Button>().Class("FooterLink"))
        {
            Setters =
            {
                new Setter(TemplatedControl.ForegroundProperty, MutedBrush),
            },
        });

        Add(new Style(x => x.OfType<TextBlock>().Class("Muted"))
        {
            Setters =
            {
                new Setter(TextBlock.ForegroundProperty, MutedBrush),
            },
        });
        Add(new Style(x => x.OfType<TextBlock>().Class("h3"))
        {
            Setters =
            {
                new Setter(TextBlock.FontSizeProperty, 24.0),
                new Setter(TextBlock.FontWeightProperty, FontWeight.SemiBold),
            },
        });
        Add(new Style(x => x.OfType<TextBlock>().Class("h4"))
        {
            Setters =
            {
                new Setter(TextBlock.FontSizeProperty, 18.0),
                new Setter(TextBlock.FontWeightProperty, FontWeight.SemiBold),
            },
        });

        Add(new Style(x => x.OfType<ComboBox>().Class("Borderless"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)),
            },
        });
        Add(new Style(x => x.OfType<TextBox>().Class("ClearablePassword"))
        {
            Setters =
            {
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(6)),
            },
        });

        Add(new Style(x => x.OfType<Badge>())
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, strong),
                new Setter(TemplatedControl.ForegroundProperty, onStrong),
                new Setter(TemplatedControl.BorderBrushProperty, Brushes.Transparent),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)),
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(6)),
                new Setter(TemplatedControl.PaddingProperty, new Thickness(8, 2)),
                new Setter(TemplatedControl.FontSizeProperty, 12.0),
                new Setter(TemplatedControl.FontWeightProperty, FontWeight.SemiBold),
            },
        });
        Add(new Style(x => x.OfType<Badge>().Class("Secondary"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, soft),
                new Setter(TemplatedControl.ForegroundProperty, strong),
            },
        });
        Add(new Style(x => x.OfType<Badge>().Class("Outline"))
        {
            Setters =
            {
                new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent),
                new Setter(TemplatedControl.ForegroundProperty, strong),
                new Setter(TemplatedControl.BorderBrushProperty, border),
            },
        });

        Add(new Style(x => x.OfType<Border>().Class("ToolTile"))
        {
            Setters =
            {
                new Setter(Border.BorderBrushProperty, border),
                new Setter(Border.BackgroundProperty, Brushes.Transparent),
            },
        });
        Add(new Style(x => x.OfType<Card>())
        {
            Setters =
            {
                new Setter(TemplatedControl.BorderBrushProperty, border),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)),
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(12)),
                new Setter(TemplatedControl.PaddingProperty, new Thickness(24)),
            },
        });
    }

    /// <summary>A theme-following resource; colours become brushes on brush properties.</summary>
    private static IBinding Resource(string key)
    {
        return new DynamicResourceExtension(key);
    }
}
