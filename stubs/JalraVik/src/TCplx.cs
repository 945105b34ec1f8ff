// Stand-in for the JalraVik math library complex number record (JalraVik.TCplx).
namespace JalraVik
{
	public struct TCplx
	{
		public double Re;

		public double Im;
	}
}
