using System.Runtime.InteropServices;

namespace ch.AlraBex.Lantaria
{
	[StructLayout(LayoutKind.Sequential)]
	internal class PARAFORMAT2
	{
		public int cbSize;

		public uint dwMask;

		public short wNumbering;

		public short wReserved;

		public int dxStartIndent;

		public int dxRightIndent;

		public int dxOffset;

		public short wAlignment;

		public short cTabCount;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public int[] rgxTabs;

		public int dySpaceBefore;

		public int dySpaceAfter;

		public int dyLineSpacing;

		public short sStyle;

		public byte bLineSpacingRule;

		public byte bOutlineLevel;

		public short wShadingWeight;

		public short wShadingStyle;

		public short wNumberingStart;

		public short wNumberingStyle;

		public short wNumberingTab;

		public short wBorderSpace;

		public short wBorderWidth;

		public short wBorders;

		public PARAFORMAT2()
		{
			rgxTabs = new int[32];
			cbSize = Marshal.SizeOf(typeof(PARAFORMAT2));
		}
	}
}
