// Stand-in for the Zalveria signal library filter and integrator state records.
namespace Zalveria.Signal
{
	public struct TIntegrateState
	{
		public double StartI1;

		public double StartI2;

		public double StartR1;

		public double StartR2;
	}

	public struct TIirState
	{
		internal double[] Coefficients;

		internal double[] Delays;
	}
}
