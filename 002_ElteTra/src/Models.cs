/*
 * Plain data holders that carry display values for language entries, startup status lines and tool
 * entries; they hold no logic, and the non-nullable strings start as null! so callers must assign
 * them before use.
 */
using Avalonia.Media;
using Avalonia.Media.Imaging;

namespace ElteTra;

/// <summary>Language switcher entry.</summary>
public sealed class LangItem
{
    public string Code { get; set; } = null!;
    public string Name { get; set; } = null!;
    public Bitmap? Flag { get; set; }
}

/// <summary>Startup detection display line.</summary>
public sealed class StatusLine
{
    public string? Mark { get; set; }
    public IBrush? MarkBrush { get; set; }
    public string Text { get; set; } = null!;
    /// <summary>
    /// Defaults to 1, fully opaque, when the creator does not set it.
    /// </summary>
    public double TextOpacity { get; set; } = 1;
}

/// <summary>One tool with its icon, name and status badge.</summary>
public sealed class ToolItem
{
    public ToolDef Def { get; set; } = null!;
    public string Name { get; set; } = null!;
    public Bitmap? Icon { get; set; }
    public ToolStatus Status { get; set; }
    public string BadgeText { get; set; } = null!;
    public IBrush? BadgeBg { get; set; }
    public IBrush? BadgeFg { get; set; }
}
