using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ch.AlraBex.Lantaria
{
	internal static class NativeMethods
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, [In, Out] PARAFORMAT2 lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern ushort GetKeyState(int nVirtKey);

		[DllImport("user32.dll")]
		public static extern bool GetCaretPos(ref Point lpPoint);

		[DllImport("gdiplus.dll")]
		public static extern uint GdipEmfToWmfBits(IntPtr hEmf, uint bufferSize, byte[] buffer, int mappingMode, EmfToWmfBitsFlags flags);
	}
}
