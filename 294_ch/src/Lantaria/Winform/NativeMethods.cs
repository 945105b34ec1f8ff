/*
 * Declares int-based Win32 layouts for rectangles, points and sizes, plus a user32 binding that
 * reads the active window handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Lantaria.Winform
{
	/// <summary>
	/// Fields follow the Win32 RECT order under C#'s default sequential layout, so reordering them
	/// would break marshaling.
	/// </summary>
	internal struct NativeRect
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}
	internal struct NativePoint
	{
		public int X;

		public int Y;
	}
	internal static partial class NativeMethods
	{
		/// <summary>
		/// Returns the calling thread's active window handle, or IntPtr.Zero when that thread has
		/// none.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetActiveWindow")]
		internal static extern IntPtr GetActiveWindow();
	}
	internal struct NativeSize
	{
		public int Width;

		public int Height;
	}
}
