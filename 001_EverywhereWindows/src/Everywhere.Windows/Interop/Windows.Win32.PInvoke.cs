// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo
namespace Windows.Win32
{
    /// <summary>
    /// Contains the user32.dll functions that the safe handles use.
    /// </summary>
    internal static partial class PInvoke
    {
        /// <summary>
        /// Removes a hook procedure installed in a hook chain by the SetWindowsHookEx function.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Bool)]
        internal static extern bool UnhookWindowsHookEx(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK hhk);

        /// <summary>
        /// Removes an event hook function created by a previous call to SetWinEventHook.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll", ExactSpelling = true)]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Bool)]
        internal static extern bool UnhookWinEvent(global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK hWinEventHook);
    }
}

namespace Windows.Win32.UI.Input.KeyboardAndMouse
{
    /// <summary>
    /// Virtual-key codes.
    /// </summary>
    internal enum VIRTUAL_KEY : ushort
    {
        VK_CANCEL = 0x03,
        VK_BACK = 0x08,
        VK_TAB = 0x09,
        VK_CLEAR = 0x0C,
        VK_RETURN = 0x0D,
        /// <summary>
        /// VK_SHIFT, VK_CONTROL and VK_MENU (the Alt key) do not tell left from right; the sided
        /// codes are VK_LSHIFT through VK_RMENU, at 0xA0 to 0xA5.
        /// </summary>
        VK_SHIFT = 0x10,
        VK_CONTROL = 0x11,
        VK_MENU = 0x12,
        VK_PAUSE = 0x13,
        VK_CAPITAL = 0x14,
        /// <summary>
        /// VK_KANA and VK_HANJA share their values with VK_HANGUL and VK_KANJI in Win32, so one
        /// number can stand for a key on either the Korean or the Japanese IME.
        /// </summary>
        VK_KANA = 0x15,
        VK_JUNJA = 0x17,
        VK_FINAL = 0x18,
        VK_HANJA = 0x19,
        VK_ESCAPE = 0x1B,
        VK_CONVERT = 0x1C,
        VK_NONCONVERT = 0x1D,
        VK_ACCEPT = 0x1E,
        VK_MODECHANGE = 0x1F,
        VK_SPACE = 0x20,
        VK_PRIOR = 0x21,
        VK_NEXT = 0x22,
        VK_END = 0x23,
        VK_HOME = 0x24,
        VK_LEFT = 0x25,
        VK_UP = 0x26,
        VK_RIGHT = 0x27,
        VK_DOWN = 0x28,
        VK_SELECT = 0x29,
        VK_PRINT = 0x2A,
        VK_EXECUTE = 0x2B,
        VK_SNAPSHOT = 0x2C,
        VK_INSERT = 0x2D,
        VK_DELETE = 0x2E,
        VK_HELP = 0x2F,
        /// <summary>
        /// The top-row digits are 0x30 to 0x39, the same as ASCII '0' to '9', and only the two ends
        /// are named; '5' is 0x35, a valid value with no name of its own.
        /// </summary>
        VK_0 = 0x30,
        VK_9 = 0x39,
        /// <summary>
        /// VK_A to VK_Z are 0x41 to 0x5A, the uppercase ASCII letters, whatever the Shift state;
        /// 'C' is 0x41 + 2 = 0x43.
        /// </summary>
        VK_A = 0x41,
        VK_Z = 0x5A,
        VK_LWIN = 0x5B,
        VK_RWIN = 0x5C,
        VK_APPS = 0x5D,
        VK_SLEEP = 0x5F,
        /// <summary>
        /// Numpad digits run from 0x60 to 0x69, so numpad n is VK_NUMPAD0 + n and numpad 5 is 0x65;
        /// these are distinct from the top-row digits at 0x30.
        /// </summary>
        VK_NUMPAD0 = 0x60,
        VK_NUMPAD9 = 0x69,
        VK_MULTIPLY = 0x6A,
        VK_ADD = 0x6B,
        VK_SEPARATOR = 0x6C,
        VK_SUBTRACT = 0x6D,
        VK_DECIMAL = 0x6E,
        VK_DIVIDE = 0x6F,
        /// <summary>
        /// F1 to F24 are contiguous, so Fn is VK_F1 + n - 1; F12 gives 0x70 + 11 = 0x7B, and F24
        /// gives 0x87.
        /// </summary>
        VK_F1 = 0x70,
        VK_F24 = 0x87,
        VK_NUMLOCK = 0x90,
        VK_SCROLL = 0x91,
        VK_LSHIFT = 0xA0,
        VK_RSHIFT = 0xA1,
        VK_LCONTROL = 0xA2,
        VK_RCONTROL = 0xA3,
        VK_LMENU = 0xA4,
        VK_RMENU = 0xA5,
        VK_BROWSER_BACK = 0xA6,
        VK_BROWSER_FORWARD = 0xA7,
        VK_BROWSER_REFRESH = 0xA8,
        VK_BROWSER_STOP = 0xA9,
        VK_BROWSER_SEARCH = 0xAA,
        VK_BROWSER_FAVORITES = 0xAB,
        VK_BROWSER_HOME = 0xAC,
        VK_VOLUME_MUTE = 0xAD,
        VK_VOLUME_DOWN = 0xAE,
        VK_VOLUME_UP = 0xAF,
        VK_MEDIA_NEXT_TRACK = 0xB0,
        VK_MEDIA_PREV_TRACK = 0xB1,
        VK_MEDIA_STOP = 0xB2,
        VK_MEDIA_PLAY_PAUSE = 0xB3,
        VK_LAUNCH_MAIL = 0xB4,
        VK_LAUNCH_MEDIA_SELECT = 0xB5,
        VK_LAUNCH_APP1 = 0xB6,
        VK_LAUNCH_APP2 = 0xB7,
        /// <summary>
        /// The VK_OEM_ codes name physical keys whose character depends on the keyboard layout;
        /// only PLUS, COMMA, MINUS and PERIOD stand for the same character on every layout.
        /// </summary>
        VK_OEM_1 = 0xBA,
        VK_OEM_PLUS = 0xBB,
        VK_OEM_COMMA = 0xBC,
        VK_OEM_MINUS = 0xBD,
        VK_OEM_PERIOD = 0xBE,
        VK_OEM_2 = 0xBF,
        VK_OEM_3 = 0xC0,
        VK_ABNT_C1 = 0xC1,
        VK_ABNT_C2 = 0xC2,
        VK_OEM_4 = 0xDB,
        VK_OEM_5 = 0xDC,
        VK_OEM_6 = 0xDD,
        VK_OEM_7 = 0xDE,
        VK_OEM_8 = 0xDF,
        VK_OEM_102 = 0xE2,
        VK_PROCESSKEY = 0xE5,
        VK_DBE_ALPHANUMERIC = 0xF0,
        VK_DBE_KATAKANA = 0xF1,
        VK_DBE_HIRAGANA = 0xF2,
        VK_DBE_SBCSCHAR = 0xF3,
        VK_DBE_DBCSCHAR = 0xF4,
        VK_DBE_ROMAN = 0xF5,
        VK_DBE_NOROMAN = 0xF6,
        VK_DBE_ENTERWORDREGISTERMODE = 0xF7,
        VK_DBE_ENTERIMECONFIGMODE = 0xF8,
        VK_DBE_FLUSHSTRING = 0xF9,
        VK_DBE_CODEINPUT = 0xFA,
        VK_DBE_NOCODEINPUT = 0xFB,
        VK_DBE_DETERMINESTRING = 0xFC,
        VK_DBE_ENTERDLGCONVERSIONMODE = 0xFD,
        VK_OEM_CLEAR = 0xFE,
    }
}

namespace Windows.Win32.UI.WindowsAndMessaging
{
    /// <summary>
    /// The flags of a <see cref="WINDOWPLACEMENT"/>.
    /// </summary>
    [global::System.Flags]
    internal enum WINDOWPLACEMENT_FLAGS : uint
    {
        /// <summary>
        /// Each flag is a separate bit, so flags combine with a bitwise OR: WPF_SETMINPOSITION |
        /// WPF_RESTORETOMAXIMIZED is 0x3. Testing for a single flag needs a mask, such as (flags
        /// &amp; WPF_RESTORETOMAXIMIZED) != 0.
        /// </summary>
        WPF_SETMINPOSITION = 0x00000001,
        WPF_RESTORETOMAXIMIZED = 0x00000002,
        WPF_ASYNCWINDOWPLACEMENT = 0x00000004,
    }

    /// <summary>
    /// How a window is to be shown.
    /// </summary>
    internal enum SHOW_WINDOW_CMD
    {
        /// <summary>
        /// These numbers are the Win32 SW_ values that ShowWindow takes and that a window placement
        /// keeps as its show command, so they must not be renumbered.
        /// </summary>
        SW_HIDE = 0,
        SW_SHOWNORMAL = 1,
        SW_SHOWMINIMIZED = 2,
        SW_SHOWMAXIMIZED = 3,
    }
}

namespace Windows.Win32.Foundation
{
    /// <summary>
    /// A rectangle by the coordinates of its upper-left and lower-right corners.
    /// </summary>
    internal struct RECT
    {
        /// <summary>
        /// The field order matches the native RECT, and a struct keeps that order under its default
        /// sequential layout. Right and bottom lie just past the rectangle, so width is right -
        /// left; for example, 100 and 400 give 300.
        /// </summary>
        internal int left;
        internal int top;
        internal int right;
        internal int bottom;
    }
}
