/*
 * Holds the main window's shared colours, icons and platform flag as static fields, so each value
 * is built once when the type initialises and not on every redraw. The colours follow the
 * four-level scheme that Rank assigns (green, grey, yellow, red), and any ToolStatus not listed
 * there falls to 3, red. The skin-compatibility states each get a foreground and a faint
 * background of the same hue.
 */
using System;
using Avalonia.Media;

namespace ElteTra
{
    public partial class MainWindow : ShadUI.Window
    {
        // Avalonia 标准色板（0绿/1灰/2黄/3红）
        private static readonly IBrush Good = new SolidColorBrush(Color.Parse("#22C55E")); // #22c55e
        private static readonly IBrush Warn = new SolidColorBrush(Color.Parse("#D99A06")); // 比 #FACC15 略深，避免浅底看不见
        private static readonly IBrush Bad  = new SolidColorBrush(Color.Parse("#EF4444")); // #ef4444
        /// <summary>
        /// The same grey is reused as NiFg, so "not installed" text matches the muted level.
        /// </summary>
        private static readonly IBrush Muted = new SolidColorBrush(Color.Parse("#8A8A93"));
        private static readonly IBrush Accent = new SolidColorBrush(Color.Parse("#E8801F"));
        // 侧栏主题切换图标：太阳 / 月亮（24×24 线稿）
        private static readonly Geometry SunIcon  = Geometry.Parse("M12 7a5 5 0 1 0 0 10a5 5 0 1 0 0-10z M11 1h2v3h-2z M11 20h2v3h-2z M1 11h3v2H1z M20 11h3v2h-3z M4.22 5.64l1.42-1.42 2.12 2.12-1.42 1.42z M16.24 17.66l1.42-1.42 2.12 2.12-1.42 1.42z M4.22 18.36l2.12-2.12 1.42 1.42-2.12 2.12z M16.24 6.34l2.12-2.12 1.42 1.42-2.12 2.12z");
        private static readonly Geometry MoonIcon = Geometry.Parse("M12.3 2a10 10 0 1 0 9.7 12.6A8 8 0 0 1 12.3 2z");
        /// <summary>
        /// OperatingSystem.IsWindows is read once here, so later checks cost nothing and cannot
        /// change while the app runs.
        /// </summary>
        private static readonly bool IsWin = OperatingSystem.IsWindows();
        // 皮肤兼容状态底色（半透明）
        private static readonly IBrush OkBg = new SolidColorBrush(Color.Parse("#2622C55E"));
        /// <summary>
        /// The foreground uses a darker shade than the background's hue so the text stays readable
        /// over its own tinted background.
        /// </summary>
        private static readonly IBrush OkFg = new SolidColorBrush(Color.Parse("#16A34A"));
        private static readonly IBrush NcBg = new SolidColorBrush(Color.Parse("#26F59E0B"));
        private static readonly IBrush NcFg = new SolidColorBrush(Color.Parse("#D97706"));
        private static readonly IBrush NiBg = new SolidColorBrush(Color.Parse("#268A8A93"));
        private static readonly IBrush NiFg = new SolidColorBrush(Color.Parse("#8A8A93"));
        private static readonly IBrush OtBg = new SolidColorBrush(Color.Parse("#268B5CF6"));
        private static readonly IBrush OtFg = new SolidColorBrush(Color.Parse("#8B5CF6"));
        private static readonly IBrush GdBg = new SolidColorBrush(Color.Parse("#263B82F6"));
        private static readonly IBrush GdFg = new SolidColorBrush(Color.Parse("#3B82F6"));

        // 0=绿 1=灰 2=黄 3=红
        internal static int Rank(ToolStatus s) => s switch
        {
            ToolStatus.Connected => 0, ToolStatus.Other => 1, ToolStatus.NotConfigured => 1,
            ToolStatus.Guide => 2, _ => 3
        };
    }
}
