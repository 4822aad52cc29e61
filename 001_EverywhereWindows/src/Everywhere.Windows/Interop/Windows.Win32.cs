// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo
namespace Windows.Win32
{
    /// <summary>
    /// Provides a safe handle for unhooking a windows hook.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal class UnhookWindowsHookExSafeHandle : global::System.Runtime.InteropServices.SafeHandle
    {
        private static readonly global::System.IntPtr INVALID_HANDLE_VALUE = new(-1);

        /// <summary>
        /// Creates a default-initialized instance of the <see cref="UnhookWindowsHookExSafeHandle"/> class which has an initial value of <c>-1</c>.
        /// </summary>
        internal UnhookWindowsHookExSafeHandle()
            : base(INVALID_HANDLE_VALUE, true)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="UnhookWindowsHookExSafeHandle"/> class with the specified existing handle to manage.
        /// </summary>
        /// <param name="preexistingHandle">An <see cref="global::System.IntPtr"/> object that represents the pre-existing handle to use.</param>
        /// <param name="ownsHandle">
        /// <see langword="true"/> to reliably let <see cref="UnhookWindowsHookExSafeHandle"/> release the handle during the finalization phase;
        /// otherwise, <see langword="false"/> (not recommended).
        /// </param>
        internal UnhookWindowsHookExSafeHandle(global::System.IntPtr preexistingHandle, bool ownsHandle = true)
            : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            base.SetHandle(preexistingHandle);
        }

        /// <inheritdoc/>
        public override bool IsInvalid => handle.ToInt64() is -1 or 0;

        /// <inheritdoc cref="global::System.Runtime.InteropServices.SafeHandle.ReleaseHandle" />
        protected override bool ReleaseHandle() => PInvoke.UnhookWindowsHookEx((global::Windows.Win32.UI.WindowsAndMessaging.HHOOK)handle);
    }

    /// <summary>
    /// Provides a safe handle for unhooking a WinEvent hook.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal class UnhookWinEventSafeHandle : global::System.Runtime.InteropServices.SafeHandle
    {
        private static readonly global::System.IntPtr INVALID_HANDLE_VALUE = new(-1);

        /// <summary>
        /// Creates a default-initialized instance of the <see cref="UnhookWinEventSafeHandle"/> class which has an initial value of <c>-1</c>.
        /// </summary>
        internal UnhookWinEventSafeHandle()
            : base(INVALID_HANDLE_VALUE, true)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="UnhookWinEventSafeHandle"/> class with the specified existing handle to manage.
        /// </summary>
        /// <param name="preexistingHandle">An <see cref="global::System.IntPtr"/> object that represents the pre-existing handle to use.</param>
        /// <param name="ownsHandle">
        /// <see langword="true"/> to reliably let <see cref="UnhookWinEventSafeHandle"/> release the handle during the finalization phase;
        /// otherwise, <see langword="false"/> (not recommended).
        /// </param>
        internal UnhookWinEventSafeHandle(global::System.IntPtr preexistingHandle, bool ownsHandle = true)
            : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            base.SetHandle(preexistingHandle);
        }

        /// <inheritdoc/>
        public override bool IsInvalid => handle.ToInt64() is -1 or 0;

        /// <inheritdoc cref="global::System.Runtime.InteropServices.SafeHandle.ReleaseHandle" />
        protected override bool ReleaseHandle() => PInvoke.UnhookWinEvent((global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK)handle);
    }
}

namespace Windows.Win32.UI.Accessibility
{
    /// <summary>
    /// A WinEvent hook.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HWINEVENTHOOK : global::System.IEquatable<HWINEVENTHOOK>
    {
        /// <summary>
        /// The value of the <see cref="HWINEVENTHOOK"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HWINEVENTHOOK"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HWINEVENTHOOK(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HWINEVENTHOOK"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HWINEVENTHOOK(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HWINEVENTHOOK"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HWINEVENTHOOK"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HWINEVENTHOOK"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HWINEVENTHOOK"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK left, global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK left, global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.Accessibility.HWINEVENTHOOK(nuint value) => new(value.ToPointer());
    }
}

namespace Windows.Win32.UI.WindowsAndMessaging
{
    /// <summary>
    /// A handle to a cursor.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HCURSOR : global::System.IEquatable<HCURSOR>
    {
        /// <summary>
        /// The value of the <see cref="HCURSOR"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HCURSOR"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HCURSOR(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HCURSOR"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HCURSOR(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HCURSOR"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HCURSOR"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HCURSOR"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HCURSOR"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR left, global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR left, global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR(nuint value) => new(value.ToPointer());

        /// <summary>
        /// A cursor handle can be used wherever an icon handle is expected.
        /// </summary>
        public static unsafe implicit operator global::Windows.Win32.UI.WindowsAndMessaging.HICON(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR value) => new(value.Value);
    }

    /// <summary>
    /// A handle to a hook.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HHOOK : global::System.IEquatable<HHOOK>
    {
        /// <summary>
        /// The value of the <see cref="HHOOK"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HHOOK"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HHOOK(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HHOOK"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HHOOK(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HHOOK"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HHOOK"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.UI.WindowsAndMessaging.HHOOK Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HHOOK"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HHOOK"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HHOOK(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK left, global::Windows.Win32.UI.WindowsAndMessaging.HHOOK right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK left, global::Windows.Win32.UI.WindowsAndMessaging.HHOOK right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.UI.WindowsAndMessaging.HHOOK other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.UI.WindowsAndMessaging.HHOOK value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HHOOK(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HHOOK(nuint value) => new(value.ToPointer());
    }

    /// <summary>
    /// A handle to an icon.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HICON : global::System.IEquatable<HICON>
    {
        /// <summary>
        /// The value of the <see cref="HICON"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HICON"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HICON(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HICON"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HICON(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HICON"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HICON"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.UI.WindowsAndMessaging.HICON Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HICON"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HICON"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.UI.WindowsAndMessaging.HICON value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HICON(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.UI.WindowsAndMessaging.HICON left, global::Windows.Win32.UI.WindowsAndMessaging.HICON right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.UI.WindowsAndMessaging.HICON left, global::Windows.Win32.UI.WindowsAndMessaging.HICON right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.UI.WindowsAndMessaging.HICON other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.UI.WindowsAndMessaging.HICON other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.UI.WindowsAndMessaging.HICON value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HICON(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HICON(nuint value) => new(value.ToPointer());
    }

    /// <summary>
    /// A handle to a menu.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HMENU : global::System.IEquatable<HMENU>
    {
        /// <summary>
        /// The value of the <see cref="HMENU"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HMENU"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HMENU(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HMENU"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HMENU(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HMENU"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HMENU"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.UI.WindowsAndMessaging.HMENU Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HMENU"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HMENU"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.UI.WindowsAndMessaging.HMENU value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HMENU(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.UI.WindowsAndMessaging.HMENU left, global::Windows.Win32.UI.WindowsAndMessaging.HMENU right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.UI.WindowsAndMessaging.HMENU left, global::Windows.Win32.UI.WindowsAndMessaging.HMENU right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.UI.WindowsAndMessaging.HMENU other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.UI.WindowsAndMessaging.HMENU other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.UI.WindowsAndMessaging.HMENU value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HMENU(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.UI.WindowsAndMessaging.HMENU(nuint value) => new(value.ToPointer());
    }

    /// <summary>
    /// The show state and the restored, minimized, and maximized positions of the specified window.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal struct WINDOWPLACEMENT
    {
        /// <summary>
        /// The length, in bytes, of the structure. Set the <see cref="length"/> member to <c>sizeof(WINDOWPLACEMENT)</c> before calling
        /// the <see href="https://learn.microsoft.com/windows/win32/api/winuser/nf-winuser-getwindowplacement">GetWindowPlacement</see>
        /// or <see href="https://learn.microsoft.com/windows/win32/api/winuser/nf-winuser-setwindowplacement">SetWindowPlacement</see> function.
        /// Failure to do so will cause the function to fail.
        /// </summary>
        internal uint length;
        /// <summary>
        /// The flags that control the position of the minimized window and the method by which the window is restored.
        /// </summary>
        internal WINDOWPLACEMENT_FLAGS flags;
        /// <summary>
        /// The current show state of the window.
        /// </summary>
        private SHOW_WINDOW_CMD _showCmd;
        /// <summary>
        /// The coordinates of the window's upper-left corner when the window is minimized.
        /// </summary>
        internal global::System.Drawing.Point ptMinPosition;
        /// <summary>
        /// The coordinates of the window's upper-left corner when the window is maximized.
        /// </summary>
        internal global::System.Drawing.Point ptMaxPosition;
        /// <summary>
        /// The window's coordinates when the window is in the restored position.
        /// </summary>
        internal global::Windows.Win32.Foundation.RECT rcNormalPosition;

        /// <summary>
        /// The current show state of the window.
        /// </summary>
        internal global::Windows.Win32.UI.WindowsAndMessaging.SHOW_WINDOW_CMD showCmd { get => _showCmd; set => _showCmd = value; }
    }
}

namespace Windows.Win32.Foundation
{
    /// <summary>
    /// A color represented in <c>COLORREF</c> struct.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct COLORREF : global::System.IEquatable<COLORREF>
    {
        /// <summary>
        /// The value of the <see cref="COLORREF"/>.
        /// </summary>
        internal readonly uint Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="COLORREF"/> struct with the specified value.
        /// </summary>
        /// <param name="value">A value.</param>
        internal COLORREF(uint value)
        {
            Value = value;
        }

        /// <inheritdoc/>
        public static implicit operator uint(global::Windows.Win32.Foundation.COLORREF value) => value.Value;

        /// <inheritdoc/>
        public static explicit operator global::Windows.Win32.Foundation.COLORREF(uint value) => new(value);

        /// <inheritdoc/>
        public static bool operator ==(global::Windows.Win32.Foundation.COLORREF left, global::Windows.Win32.Foundation.COLORREF right) => left.Value == right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.Foundation.COLORREF left, global::Windows.Win32.Foundation.COLORREF right) => !(left == right);

        /// <inheritdoc/>
        public bool Equals(global::Windows.Win32.Foundation.COLORREF other) => Value == other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.Foundation.COLORREF other && Equals(other);

        /// <inheritdoc/>
        public override int GetHashCode() => Value.GetHashCode();

        /// <inheritdoc/>
        public override string ToString() => $"0x{Value:x}";
    }

    /// <summary>
    /// A handle.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HANDLE : global::System.IEquatable<HANDLE>
    {
        /// <summary>
        /// The value of the <see cref="HANDLE"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HANDLE"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HANDLE(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HANDLE"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HANDLE(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HANDLE"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HANDLE"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.Foundation.HANDLE Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HANDLE"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HANDLE"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.Foundation.HANDLE value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HANDLE(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.Foundation.HANDLE left, global::Windows.Win32.Foundation.HANDLE right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.Foundation.HANDLE left, global::Windows.Win32.Foundation.HANDLE right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.Foundation.HANDLE other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.Foundation.HANDLE other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.Foundation.HANDLE value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HANDLE(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HANDLE(nuint value) => new(value.ToPointer());
    }

    /// <summary>
    /// A handle to an instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HINSTANCE : global::System.IEquatable<HINSTANCE>
    {
        /// <summary>
        /// The value of the <see cref="HINSTANCE"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HINSTANCE"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HINSTANCE(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HINSTANCE"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HINSTANCE(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HINSTANCE"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HINSTANCE"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.Foundation.HINSTANCE Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HINSTANCE"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HINSTANCE"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.Foundation.HINSTANCE value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HINSTANCE(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.Foundation.HINSTANCE left, global::Windows.Win32.Foundation.HINSTANCE right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.Foundation.HINSTANCE left, global::Windows.Win32.Foundation.HINSTANCE right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.Foundation.HINSTANCE other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.Foundation.HINSTANCE other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.Foundation.HINSTANCE value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HINSTANCE(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HINSTANCE(nuint value) => new(value.ToPointer());

        /// <summary>
        /// In Win32, an HINSTANCE and an HMODULE are the same thing.
        /// </summary>
        public static unsafe implicit operator global::Windows.Win32.Foundation.HMODULE(global::Windows.Win32.Foundation.HINSTANCE value) => new(value.Value);
    }

    /// <summary>
    /// A handle to a memory block.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HLOCAL : global::System.IEquatable<HLOCAL>
    {
        /// <summary>
        /// The value of the <see cref="HLOCAL"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HLOCAL"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HLOCAL(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HLOCAL"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HLOCAL(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HLOCAL"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HLOCAL"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.Foundation.HLOCAL Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HLOCAL"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HLOCAL"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.Foundation.HLOCAL value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HLOCAL(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.Foundation.HLOCAL left, global::Windows.Win32.Foundation.HLOCAL right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.Foundation.HLOCAL left, global::Windows.Win32.Foundation.HLOCAL right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.Foundation.HLOCAL other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.Foundation.HLOCAL other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.Foundation.HLOCAL value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HLOCAL(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HLOCAL(nuint value) => new(value.ToPointer());
    }

    /// <summary>
    /// A handle to an executable module.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HMODULE : global::System.IEquatable<HMODULE>
    {
        /// <summary>
        /// The value of the <see cref="HMODULE"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HMODULE"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HMODULE(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HMODULE"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HMODULE(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HMODULE"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HMODULE"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.Foundation.HMODULE Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HMODULE"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HMODULE"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.Foundation.HMODULE value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HMODULE(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.Foundation.HMODULE left, global::Windows.Win32.Foundation.HMODULE right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.Foundation.HMODULE left, global::Windows.Win32.Foundation.HMODULE right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.Foundation.HMODULE other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.Foundation.HMODULE other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.Foundation.HMODULE value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HMODULE(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HMODULE(nuint value) => new(value.ToPointer());

        /// <summary>
        /// In Win32, an HINSTANCE and an HMODULE are the same thing.
        /// </summary>
        public static unsafe implicit operator global::Windows.Win32.Foundation.HINSTANCE(global::Windows.Win32.Foundation.HMODULE value) => new(value.Value);
    }

    /// <summary>
    /// A handle to a window.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.CsWin32", "0.3.257+d531fc70eb.RR")]
    internal readonly struct HWND : global::System.IEquatable<HWND>
    {
        /// <summary>
        /// Places the window at the bottom of the Z order. If the window is a topmost window,
        /// the window loses its topmost status and is placed at the bottom of all other windows.
        /// </summary>
        internal static readonly global::Windows.Win32.Foundation.HWND HWND_BOTTOM = (global::Windows.Win32.Foundation.HWND)(nint)1;
        /// <summary>
        /// Places the window above all non-topmost windows. The window maintains its topmost position even when it is deactivated.
        /// </summary>
        internal static readonly global::Windows.Win32.Foundation.HWND HWND_TOPMOST = (global::Windows.Win32.Foundation.HWND)(nint)(-1);

        /// <summary>
        /// The value of the <see cref="HWND"/>.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HWND"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HWND(void* value)
        {
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HWND"/> struct with the specified pointer.
        /// </summary>
        /// <param name="value">A pointer.</param>
        internal unsafe HWND(nint value)
            : this((void*)value)
        {
        }

        /// <summary>Gets an instance of <see cref="HWND"/> that represents a <see langword="null"/> value.</summary>
        /// <returns>An instance of <see cref="HWND"/> that which represents a <see langword="null"/> value.</returns>
        internal static global::Windows.Win32.Foundation.HWND Null => default;

        /// <summary>Gets a value indicating whether the <see cref="HWND"/> is null.</summary>
        /// <returns><see langword="true"/> if the current <see cref="HWND"/> object has a <see cref="Value"/> property whose value is 0; otherwise, <see langword="false"/>.</returns>
        internal unsafe bool IsNull => (nuint)(nint)Value == 0u;

        /// <inheritdoc/>
        public static unsafe implicit operator void*(global::Windows.Win32.Foundation.HWND value) => value.Value;

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HWND(void* value) => new(value);

        /// <inheritdoc/>
        public static unsafe bool operator ==(global::Windows.Win32.Foundation.HWND left, global::Windows.Win32.Foundation.HWND right) => (nint)left.Value == (nint)right.Value;

        /// <inheritdoc/>
        public static bool operator !=(global::Windows.Win32.Foundation.HWND left, global::Windows.Win32.Foundation.HWND right) => !(left == right);

        /// <inheritdoc/>
        public unsafe bool Equals(global::Windows.Win32.Foundation.HWND other) => (nint)Value == (nint)other.Value;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is global::Windows.Win32.Foundation.HWND other && Equals(other);

        /// <inheritdoc/>
        public override unsafe int GetHashCode() => (int)Value;

        /// <inheritdoc/>
        public override unsafe string ToString() => $"0x{(nuint)Value:x}";

        /// <inheritdoc/>
        public static unsafe implicit operator nint(global::Windows.Win32.Foundation.HWND value) => new(value.Value);

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HWND(nint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe explicit operator global::Windows.Win32.Foundation.HWND(nuint value) => new(value.ToPointer());

        /// <inheritdoc/>
        public static unsafe implicit operator global::Windows.Win32.Foundation.HANDLE(global::Windows.Win32.Foundation.HWND value) => new(value.Value);
    }
}
