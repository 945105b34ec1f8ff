// Stand-in for the Zalveria signal library signal generator (Zalveria.Signal.TSignalGenerator).
using System;
using System.Collections.Generic;

namespace Zalveria.Signal
{
	public class TSignalSounds
	{
		private readonly List<List<TFuncSignalRecord>> _records = new List<List<TFuncSignalRecord>>();

		public List<string> Templates { get; } = new List<string>();

		public int TemplateIndex { get; set; }

		public List<TFuncSignalRecord> Template
		{
			get
			{
				if (TemplateIndex < 0)
				{
					throw new ArgumentOutOfRangeException(nameof(TemplateIndex));
				}
				while (_records.Count <= TemplateIndex)
				{
					_records.Add(new List<TFuncSignalRecord>());
				}
				return _records[TemplateIndex];
			}
		}
	}

	public class TSignalGenerator : TSignal
	{
		private readonly Random _random = new Random();

		private long _sampleOffset;

		public TSignalSounds Sounds { get; } = new TSignalSounds();

		public void Update()
		{
			int length = Math.Max(0, Length);
			double[] output = new double[length];
			if (Active)
			{
				double samplingFrequency = SamplingFrequency > 0.0 ? SamplingFrequency : 1.0;
				foreach (TFuncSignalRecord record in Sounds.Template)
				{
					if (!record.Checked)
					{
						continue;
					}
					if (record.OpType == TOpType.otOperation)
					{
						Operate(record, output);
						continue;
					}
					long start = record.Continuous ? _sampleOffset : 0;
					for (int i = 0; i < length; i++)
					{
						double value = Evaluate(record, (start + i) / samplingFrequency);
						output[i] = record.Oper == TOperSignalType.osAdd ? output[i] + value : value;
					}
				}
			}
			_sampleOffset += length;
			Data.CopyFromArray(output);
		}

		private double Evaluate(TFuncSignalRecord record, double time)
		{
			switch (record.Func)
			{
			case TFuncSignalType.fsSine:
				return record.P3 * Math.Sin(2.0 * Math.PI * record.P1 * time + record.P2);
			case TFuncSignalType.fsSquare:
				return record.P3 * (Math.Sin(2.0 * Math.PI * record.P1 * time + record.P2) >= 0.0 ? 1.0 : -1.0);
			case TFuncSignalType.fsNoise:
				return record.P1 + (record.P2 - record.P1) * _random.NextDouble();
			default:
				throw new NotSupportedException(record.Func.ToString());
			}
		}

		private static void Operate(TFuncSignalRecord record, double[] output)
		{
			switch (record.Func)
			{
			case TFuncSignalType.fsRemoveMean:
				if (output.Length == 0)
				{
					break;
				}
				double mean = 0.0;
				for (int i = 0; i < output.Length; i++)
				{
					mean += output[i];
				}
				mean /= output.Length;
				for (int i = 0; i < output.Length; i++)
				{
					output[i] -= mean;
				}
				break;
			default:
				throw new NotSupportedException(record.Func.ToString());
			}
		}
	}
}
