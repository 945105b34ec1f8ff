using System;
using System.Runtime.InteropServices;
namespace Lantaria.Winform
{
	internal static partial class NativeMethods
	{
		[DllImport("user32.dll", EntryPoint = "LoadCursorFromFile", CharSet = CharSet.Auto)]
		internal static extern IntPtr LoadCursorFromFile(string fileName);
	}
}
