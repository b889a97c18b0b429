/*
 * Wraps a bitmap's icon handle in a SafeHandle so WPF can use it as a Cursor, and destroys that
 * icon through user32 when the handle is released.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;

namespace AlveVan.Utilities;

internal class BitmapCursor : SafeHandle
{
    public override bool IsInvalid => handle == new IntPtr(-1);

    public static Cursor CreateBmpCursor(System.Drawing.Bitmap cursorBitmap)
    {
        return CursorInteropHelper.Create(new BitmapCursor(cursorBitmap));
    }

    /// <summary>
    /// The handle starts at -1, which IsInvalid treats as invalid, and is owned by this object, so
    /// ReleaseHandle only runs for the icon handle that GetHicon stores.
    /// </summary>
    protected BitmapCursor(System.Drawing.Bitmap cursorBitmap)
        : base(new IntPtr(-1), true)
    {
        handle = cursorBitmap.GetHicon();
    }

    protected override bool ReleaseHandle()
    {
        bool released = DestroyIcon(handle);

        handle = new IntPtr(-1);
        return released;
    }
    [DllImport("user32")]
    private static extern bool DestroyIcon(IntPtr hIcon);
}
