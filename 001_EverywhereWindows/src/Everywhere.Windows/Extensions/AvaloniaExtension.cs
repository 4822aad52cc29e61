/*
 * Converts keys between Win32 virtual-key codes and Avalonia's Key and KeyModifiers values, in
 * both directions, through C# extension blocks on each enum. Each conversion is one switch
 * expression. Most arms map a single named key to a single named key. Contiguous runs (digits,
 * letters, numpad digits and F1 to F24) are mapped by offset arithmetic from the first member of
 * the run, which relies on both enums ordering each run identically. Unmatched input falls back to
 * Key.None, KeyModifiers.None or the zero VIRTUAL_KEY value. The two directions are not exact
 * inverses, because the side-neutral Shift, Control and Alt codes collapse onto the left-hand
 * Avalonia keys.
 */
using Avalonia.Input;
using Windows.Win32.UI.Input.KeyboardAndMouse;
using static Windows.Win32.UI.Input.KeyboardAndMouse.VIRTUAL_KEY;

namespace Everywhere.Windows.Extensions;

// ReSharper disable once InconsistentNaming
internal static class AvaloniaExtension
{
    /// <summary>
    /// Members in this block can be called on any VIRTUAL_KEY value, with key as the receiver.
    /// ToAvaloniaKey maps the side-neutral VK_SHIFT, VK_CONTROL and VK_MENU to the left-hand
    /// Avalonia keys, because those codes do not say which side was pressed. A round trip is
    /// therefore lossy: VK_SHIFT becomes Key.LeftShift, and ToVirtualKey turns that into VK_LSHIFT.
    /// In the range arms, subtracting the first enum member gives an offset that is added to the
    /// matching Avalonia member. For example, VK_A plus 2 gives an offset of 2, so the result is
    /// Key.A + 2, which is Key.C. Any code without an arm returns Key.None, so callers should read
    /// None as "no mapping".
    /// </summary>
    extension(global::Windows.Win32.UI.Input.KeyboardAndMouse.VIRTUAL_KEY key)
    {
        /// <summary>
        /// Converts a <see cref="global::Windows.Win32.UI.Input.KeyboardAndMouse.VIRTUAL_KEY"/> to an Avalonia <see cref="Key"/>.
        /// <see href="https://github.com/AvaloniaUI/Avalonia/blob/master/src/Avalonia.X11/X11Keyboard.cs"/>
        /// </summary>
        public Key ToAvaloniaKey() => key switch
        {
            VK_CANCEL => Key.Cancel,
            VK_BACK => Key.Back,
            VK_TAB => Key.Tab,
            VK_CLEAR => Key.Clear,
            VK_RETURN => Key.Enter,
            VK_SHIFT => Key.LeftShift,
            VK_CONTROL => Key.LeftCtrl,
            VK_MENU => Key.LeftAlt,
            VK_PAUSE => Key.Pause,
            VK_CAPITAL => Key.CapsLock,
            VK_KANA => Key.KanaMode,
            VK_JUNJA => Key.JunjaMode,
            VK_FINAL => Key.FinalMode,
            VK_HANJA => Key.HanjaMode,
            VK_ESCAPE => Key.Escape,
            VK_CONVERT => Key.ImeConvert,
            VK_NONCONVERT => Key.ImeNonConvert,
            VK_ACCEPT => Key.ImeAccept,
            VK_MODECHANGE => Key.ImeModeChange,
            VK_SPACE => Key.Space,
            VK_PRIOR => Key.PageUp,
            VK_NEXT => Key.PageDown,
            VK_END => Key.End,
            VK_HOME => Key.Home,
            VK_LEFT => Key.Left,
            VK_UP => Key.Up,
            VK_RIGHT => Key.Right,
            VK_DOWN => Key.Down,
            VK_SELECT => Key.Select,
            VK_PRINT => Key.Print,
            VK_EXECUTE => Key.Execute,
            VK_SNAPSHOT => Key.PrintScreen,
            VK_INSERT => Key.Insert,
            VK_DELETE => Key.Delete,
            VK_HELP => Key.Help,

            >= VK_0 and <= VK_9 => Key.D0 + (key - VK_0),
            >= VK_A and <= VK_Z => Key.A + (key - VK_A),

            VK_LWIN => Key.LWin,
            VK_RWIN => Key.RWin,
            VK_APPS => Key.Apps,
            VK_SLEEP => Key.Sleep,

            >= VK_NUMPAD0 and <= VK_NUMPAD9 => Key.NumPad0 + (key - VK_NUMPAD0),

            VK_MULTIPLY => Key.Multiply,
            VK_ADD => Key.Add,
            VK_SEPARATOR => Key.Separator,
            VK_SUBTRACT => Key.Subtract,
            VK_DECIMAL => Key.Decimal,
            VK_DIVIDE => Key.Divide,

            >= VK_F1 and <= VK_F24 => Key.F1 + (key - VK_F1),

            VK_NUMLOCK => Key.NumLock,
            VK_SCROLL => Key.Scroll,

            VK_LSHIFT => Key.LeftShift,
            VK_RSHIFT => Key.RightShift,
            VK_LCONTROL => Key.LeftCtrl,
            VK_RCONTROL => Key.RightCtrl,
            VK_LMENU => Key.LeftAlt,
            VK_RMENU => Key.RightAlt,

            VK_BROWSER_BACK => Key.BrowserBack,
            VK_BROWSER_FORWARD => Key.BrowserForward,
            VK_BROWSER_REFRESH => Key.BrowserRefresh,
            VK_BROWSER_STOP => Key.BrowserStop,
            VK_BROWSER_SEARCH => Key.BrowserSearch,
            VK_BROWSER_FAVORITES => Key.BrowserFavorites,
            VK_BROWSER_HOME => Key.BrowserHome,
            VK_VOLUME_MUTE => Key.VolumeMute,
            VK_VOLUME_DOWN => Key.VolumeDown,
            VK_VOLUME_UP => Key.VolumeUp,
            VK_MEDIA_NEXT_TRACK => Key.MediaNextTrack,
            VK_MEDIA_PREV_TRACK => Key.MediaPreviousTrack,
            VK_MEDIA_STOP => Key.MediaStop,
            VK_MEDIA_PLAY_PAUSE => Key.MediaPlayPause,
            VK_LAUNCH_MAIL => Key.LaunchMail,
            VK_LAUNCH_MEDIA_SELECT => Key.SelectMedia,
            VK_LAUNCH_APP1 => Key.LaunchApplication1,
            VK_LAUNCH_APP2 => Key.LaunchApplication2,

            VK_OEM_1 => Key.Oem1,
            VK_OEM_PLUS => Key.OemPlus,
            VK_OEM_COMMA => Key.OemComma,
            VK_OEM_MINUS => Key.OemMinus,
            VK_OEM_PERIOD => Key.OemPeriod,
            VK_OEM_2 => Key.Oem2,
            VK_OEM_3 => Key.Oem3,
            VK_ABNT_C1 => Key.AbntC1,
            VK_ABNT_C2 => Key.AbntC2,
            VK_OEM_4 => Key.Oem4,
            VK_OEM_5 => Key.Oem5,
            VK_OEM_6 => Key.Oem6,
            VK_OEM_7 => Key.Oem7,
            VK_OEM_8 => Key.Oem8,
            VK_OEM_102 => Key.Oem102,

            VK_PROCESSKEY => Key.ImeProcessed,

            VK_DBE_ALPHANUMERIC => Key.DbeAlphanumeric,
            VK_DBE_KATAKANA => Key.DbeKatakana,
            VK_DBE_HIRAGANA => Key.DbeHiragana,
            VK_DBE_SBCSCHAR => Key.DbeSbcsChar,
            VK_DBE_DBCSCHAR => Key.DbeDbcsChar,
            VK_DBE_ROMAN => Key.DbeRoman,
            VK_DBE_NOROMAN => Key.DbeNoRoman,
            VK_DBE_ENTERWORDREGISTERMODE => Key.DbeEnterWordRegisterMode,
            VK_DBE_ENTERIMECONFIGMODE => Key.DbeEnterImeConfigureMode,
            VK_DBE_FLUSHSTRING => Key.DbeFlushString,
            VK_DBE_CODEINPUT => Key.DbeCodeInput,
            VK_DBE_NOCODEINPUT => Key.DbeNoCodeInput,
            VK_DBE_DETERMINESTRING => Key.DbeDetermineString,
            VK_DBE_ENTERDLGCONVERSIONMODE => Key.DbeEnterDialogConversionMode,

            VK_OEM_CLEAR => Key.OemClear,

            _ => Key.None
        };

        // Returns a flag only for modifier keys, and at most one flag per call. Both sides and the
        // side-neutral code of each modifier collapse into the same flag, and both Windows keys
        // map to Meta. Lock keys such as CapsLock and NumLock, and every other key, yield
        // KeyModifiers.None. To build the state of several held keys, a caller has to OR together
        // the results from each key.
        public KeyModifiers ToKeyModifiers() => key switch
        {
            VK_SHIFT or VK_LSHIFT or VK_RSHIFT => KeyModifiers.Shift,
            VK_CONTROL or VK_LCONTROL or VK_RCONTROL => KeyModifiers.Control,
            VK_MENU or VK_LMENU or VK_RMENU => KeyModifiers.Alt,
            VK_LWIN or VK_RWIN => KeyModifiers.Meta,

            _ => KeyModifiers.None
        };
    }

    /// <summary>
    /// Reverse direction: members in this block can be called on an Avalonia Key value, with key as
    /// the receiver, to get the Win32 virtual-key code back.
    /// </summary>
    extension(Key key)
    {
        // The sided Avalonia modifiers map only to the sided codes VK_LSHIFT, VK_RCONTROL and so
        // on, so this method never produces VK_SHIFT, VK_CONTROL or VK_MENU. In the range arms,
        // the offset between Avalonia keys is added to the integer value of the first VIRTUAL_KEY
        // in the run and then cast back. For example, with Key.F5 the offset from Key.F1 is 4, and
        // (int)VK_F1 + 4 is cast back to VK_F5. Key.None and any key without an arm return
        // default, the enum's zero value. That value does not name a key, so a caller building
        // Win32 input should check for it before using the result.
        public global::Windows.Win32.UI.Input.KeyboardAndMouse.VIRTUAL_KEY ToVirtualKey() => key switch
        {
            Key.Cancel => VK_CANCEL,
            Key.Back => VK_BACK,
            Key.Tab => VK_TAB,
            Key.Clear => VK_CLEAR,
            Key.Enter => VK_RETURN,
            Key.Pause => VK_PAUSE,
            Key.CapsLock => VK_CAPITAL,
            Key.KanaMode => VK_KANA,
            Key.JunjaMode => VK_JUNJA,
            Key.FinalMode => VK_FINAL,
            Key.HanjaMode => VK_HANJA,
            Key.Escape => VK_ESCAPE,
            Key.ImeConvert => VK_CONVERT,
            Key.ImeNonConvert => VK_NONCONVERT,
            Key.ImeAccept => VK_ACCEPT,
            Key.ImeModeChange => VK_MODECHANGE,
            Key.Space => VK_SPACE,
            Key.PageUp => VK_PRIOR,
            Key.PageDown => VK_NEXT,
            Key.End => VK_END,
            Key.Home => VK_HOME,
            Key.Left => VK_LEFT,
            Key.Up => VK_UP,
            Key.Right => VK_RIGHT,
            Key.Down => VK_DOWN,
            Key.Select => VK_SELECT,
            Key.Print => VK_PRINT,
            Key.Execute => VK_EXECUTE,
            Key.PrintScreen => VK_SNAPSHOT,
            Key.Insert => VK_INSERT,
            Key.Delete => VK_DELETE,
            Key.Help => VK_HELP,

            >= Key.D0 and <= Key.D9 => (VIRTUAL_KEY)((int)VK_0 + (key - Key.D0)),
            >= Key.A and <= Key.Z => (VIRTUAL_KEY)((int)VK_A + (key - Key.A)),

            Key.LWin => VK_LWIN,
            Key.RWin => VK_RWIN,
            Key.Apps => VK_APPS,
            Key.Sleep => VK_SLEEP,

            >= Key.NumPad0 and <= Key.NumPad9 => (VIRTUAL_KEY)((int)VK_NUMPAD0 + (key - Key.NumPad0)),

            Key.Multiply => VK_MULTIPLY,
            Key.Add => VK_ADD,
            Key.Separator => VK_SEPARATOR,
            Key.Subtract => VK_SUBTRACT,
            Key.Decimal => VK_DECIMAL,
            Key.Divide => VK_DIVIDE,

            >= Key.F1 and <= Key.F24 => (VIRTUAL_KEY)((int)VK_F1 + (key - Key.F1)),

            Key.NumLock => VK_NUMLOCK,
            Key.Scroll => VK_SCROLL,

            Key.LeftShift => VK_LSHIFT,
            Key.RightShift => VK_RSHIFT,
            Key.LeftCtrl => VK_LCONTROL,
            Key.RightCtrl => VK_RCONTROL,
            Key.LeftAlt => VK_LMENU,
            Key.RightAlt => VK_RMENU,

            Key.BrowserBack => VK_BROWSER_BACK,
            Key.BrowserForward => VK_BROWSER_FORWARD,
            Key.BrowserRefresh => VK_BROWSER_REFRESH,
            Key.BrowserStop => VK_BROWSER_STOP,
            Key.BrowserSearch => VK_BROWSER_SEARCH,
            Key.BrowserFavorites => VK_BROWSER_FAVORITES,
            Key.BrowserHome => VK_BROWSER_HOME,
            Key.VolumeMute => VK_VOLUME_MUTE,
            Key.VolumeDown => VK_VOLUME_DOWN,
            Key.VolumeUp => VK_VOLUME_UP,
            Key.MediaNextTrack => VK_MEDIA_NEXT_TRACK,
            Key.MediaPreviousTrack => VK_MEDIA_PREV_TRACK,
            Key.MediaStop => VK_MEDIA_STOP,
            Key.MediaPlayPause => VK_MEDIA_PLAY_PAUSE,
            Key.LaunchMail => VK_LAUNCH_MAIL,
            Key.SelectMedia => VK_LAUNCH_MEDIA_SELECT,
            Key.LaunchApplication1 => VK_LAUNCH_APP1,
            Key.LaunchApplication2 => VK_LAUNCH_APP2,

            Key.Oem1 => VK_OEM_1,
            Key.OemPlus => VK_OEM_PLUS,
            Key.OemComma => VK_OEM_COMMA,
            Key.OemMinus => VK_OEM_MINUS,
            Key.OemPeriod => VK_OEM_PERIOD,
            Key.Oem2 => VK_OEM_2,
            Key.Oem3 => VK_OEM_3,
            Key.AbntC1 => VK_ABNT_C1,
            Key.AbntC2 => VK_ABNT_C2,
            Key.Oem4 => VK_OEM_4,
            Key.Oem5 => VK_OEM_5,
            Key.Oem6 => VK_OEM_6,
            Key.Oem7 => VK_OEM_7,
            Key.Oem8 => VK_OEM_8,
            Key.Oem102 => VK_OEM_102,

            Key.ImeProcessed => VK_PROCESSKEY,

            Key.DbeAlphanumeric => VK_DBE_ALPHANUMERIC,
            Key.DbeKatakana => VK_DBE_KATAKANA,
            Key.DbeHiragana => VK_DBE_HIRAGANA,
            Key.DbeSbcsChar => VK_DBE_SBCSCHAR,
            Key.DbeDbcsChar => VK_DBE_DBCSCHAR,
            Key.DbeRoman => VK_DBE_ROMAN,
            Key.DbeNoRoman => VK_DBE_NOROMAN,
            Key.DbeEnterWordRegisterMode => VK_DBE_ENTERWORDREGISTERMODE,
            Key.DbeEnterImeConfigureMode => VK_DBE_ENTERIMECONFIGMODE,
            Key.DbeFlushString => VK_DBE_FLUSHSTRING,
            Key.DbeCodeInput => VK_DBE_CODEINPUT,
            Key.DbeNoCodeInput => VK_DBE_NOCODEINPUT,
            Key.DbeDetermineString => VK_DBE_DETERMINESTRING,
            Key.DbeEnterDialogConversionMode => VK_DBE_ENTERDLGCONVERSIONMODE,

            Key.OemClear => VK_OEM_CLEAR,

            _ => default
        };
    }
}
