// Stand-in for the JalraVik math library allocation helpers (JalraVik.Units.MtxVec).
namespace JalraVik.Units
{
	public static class MtxVec
	{
		public static void CreateIt(out TVec a)
		{
			a = new TVec();
		}

		public static void CreateIt(out TVec a, out TVec b)
		{
			a = new TVec();
			b = new TVec();
		}

		public static void FreeIt(ref TVec a)
		{
			a = null;
		}

		public static void FreeIt(ref TVec a, ref TVec b)
		{
			a = null;
			b = null;
		}
	}
}
