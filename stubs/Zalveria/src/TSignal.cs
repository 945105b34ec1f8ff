// Stand-in for the Zalveria signal library signal container (Zalveria.Signal.TSignal).
using System;
using JalraVik;

namespace Zalveria.Signal
{
	public class TSignal : IDisposable
	{
		public bool Active { get; set; }

		public bool Complex
		{
			get => Data.Complex;
			set => Data.Complex = value;
		}

		public TSignal Input { get; set; }

		public TVec Data { get; private set; } = new TVec();

		public double SamplingFrequency { get; set; } = 1.0;

		public int Length
		{
			get => Data.Length;
			set => Data.Length = value;
		}

		public void Dispose()
		{
			Data = new TVec();
		}
	}
}
