// Stand-in for the Zalveria signal library function record of the signal generator and its codes.
namespace Zalveria.Signal
{
	public enum TFuncSignalType
	{
		fsSine = 0,
		fsSquare = 4,
		fsNoise = 6,
		fsRemoveMean = 17
	}

	public enum TOperSignalType
	{
		osNone = 0,
		osAdd = 14
	}

	public enum TOpType
	{
		otFunction = 0,
		otOperation = 1
	}

	public class TFuncSignalRecord
	{
		public bool Checked { get; set; }

		public bool Continuous { get; set; }

		public TFuncSignalType Func { get; set; }

		public TOperSignalType Oper { get; set; }

		public TOpType OpType { get; set; }

		public double P1 { get; set; }

		public double P2 { get; set; }

		public double P3 { get; set; }
	}
}
