using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;


namespace WPF.ObneTia.Controls.Utilities {
	/// <summary>
	/// Provides some useful methods for working with the mouse.
	/// </summary>
	public class MouseUtilities {
		#region GetMousePosition

		/// <summary>
		/// Mimics the Win32 Point struct.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		private struct Win32Point {
			/// <summary>
			/// Field order and 32-bit size must match the Win32 POINT that the native calls fill
			/// in.
			/// </summary>
			public Int32 X;
			public Int32 Y;
		};

		[DllImport( "user32.dll" )]
		static extern bool GetCursorPos( ref Win32Point pt );

		[DllImport( "user32.dll" )]
		static extern bool ScreenToClient( IntPtr hwnd, ref Win32Point pt );

		/// <summary>
		/// Returns the mouse's position relative to the specified Visual.
		/// </summary>
		public static Point GetMousePosition( Visual relativeTo ) {
			// Cursor is read in screen pixels; PointFromScreen throws if relativeTo is not
			// connected to a presentation source.
			Win32Point mouse = new Win32Point();
			GetCursorPos( ref mouse );
			return relativeTo.PointFromScreen( new Point( mouse.X, mouse.Y ) );
		}

		#endregion // GetMousePosition

	}
}
