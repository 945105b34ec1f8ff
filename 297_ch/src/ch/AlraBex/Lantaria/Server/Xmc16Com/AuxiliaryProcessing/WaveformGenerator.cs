/*
 * Keeps one simulated signal generator for each dynamic processing block on the card that has an
 * auxiliary waveform with the Active flag set, keyed by the block's Id. The constructor filters
 * the blocks and builds the generators. GetWaveform then finds the block's generator, sets its
 * length to the requested point count, regenerates the data and wraps it in a WaveformDescriptor
 * stamped with the caller's end time. Some calls return null at random, and so does any call for a
 * block without a generator. After Dispose empties the dictionary, every lookup misses and
 * GetWaveform returns null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using Zalveria.Signal;
namespace ch.AlraBex.Lantaria.Server.Xmc16Com.AuxiliaryProcessing
{
	/// <summary>
	/// Generates simulated waveform data.
	/// </summary>
	public class WaveformGenerator : IWaveformProvider, IDisposable
	{
		/// <summary>
		/// TryGetAvailableWaveformPeriod uses this to set the window start to the current time
		/// minus 30 seconds.
		/// </summary>
		private const int AVAILABLE_SECONDS_IN_BUFFER = 30;
		private readonly Random m_randomGen = new Random();
		private readonly TimeSpan m_bufferTimeSpan = TimeSpan.FromSeconds(AVAILABLE_SECONDS_IN_BUFFER);
		private readonly XmcCard m_cardConfiguration;
		private readonly Dictionary<Guid, TSignalGenerator> m_signalGenerators;
		/// <summary>
		/// Constructor.
		/// </summary>
		public WaveformGenerator(XmcCard cardConfiguration)
		{
			m_cardConfiguration = cardConfiguration;
			// Blocks whose AuxiliaryProcessing or Waveform is null are dropped here, because
			// InitializeSignalGenerators dereferences both. The bitwise AND lets Active pass even
			// when other flags are set with it.
			var waveformBlocks = m_cardConfiguration.ProcessingBlocks.OfType<XmcDynamicProcessingBlock>()
				.Where(pb => pb.AuxiliaryProcessing != null && pb.AuxiliaryProcessing.Waveform != null &&
					(pb.AuxiliaryProcessing.Waveform.ActivationState & ActivationState.Active) == ActivationState.Active);
			// The query is lazy, so Count() runs the filter once here and the foreach in
			// InitializeSignalGenerators runs it again.
			m_signalGenerators = new Dictionary<Guid, TSignalGenerator>(waveformBlocks.Count());
			InitializeSignalGenerators(waveformBlocks);
		}
		/// <summary>
		/// Get waveform data for a given period for specified processsing block
		/// </summary>
		public WaveformDescriptor GetWaveform(XmcDynamicProcessingBlock processsingBlock, DateTime endTimeStamp, int pointCount, bool synchronized)
		{
			// Next(100) returns 0 to 99, so the 15 values from 0 to 14 make about 15% of calls
			// return no waveform.
			if ((m_randomGen.Next(100) < 15))
			{
				return null;
			}
			TSignalGenerator signalGenerator;
			if (m_signalGenerators.TryGetValue(processsingBlock.Id, out signalGenerator))
			{
				float[] dataArray = new float[pointCount];
				// Length must be set before Update so the regenerated data has exactly pointCount
				// samples to copy into dataArray.
				signalGenerator.Length = pointCount;
				signalGenerator.Update();
				signalGenerator.Data.CopyToArray(ref dataArray);
				// The start and end sampling frequencies are both the generator's rate. Speeds,
				// DC, CMV, delta times, points per revolution and flags are all zero.
				return new WaveformDescriptor(endTimeStamp, TimeSpan.FromTicks(0), (float)signalGenerator.SamplingFrequency, 0, 0, 0, TimeSpan.FromTicks(0), (float)signalGenerator.SamplingFrequency, 0, 0, 0, 0, 0, dataArray);
			}
			return null;
		}
		/// <summary>
		/// Tries to get the available time period of measurement data.
		/// </summary>
		public bool TryGetAvailableWaveformPeriod(out DateTime from, out DateTime to)
		{
			to = LantariaEnvironment.Instance.Now;
			from = LantariaEnvironment.Instance.Now.Subtract(m_bufferTimeSpan);
			return true;
		}
		/// <summary>
		/// Dispose all resources held by object
		/// </summary>
		public void Dispose()
		{
			foreach (TSignalGenerator signalGenerator in m_signalGenerators.Values)
			{
				signalGenerator.Dispose();
			}
			m_signalGenerators.Clear();
		}
		/// <summary>
		/// Initializes all signal generators
		/// </summary>
		/// <param name="processingBlocks">Dynamic processing blocks with an active waveform.</param>
		private void InitializeSignalGenerators(IEnumerable<XmcDynamicProcessingBlock> processingBlocks)
		{
			// k switches between 0 and 1 after each block, so three blocks get the templates of
			// case 0, case 1 and case 0.
			int k = 0;

			foreach (XmcDynamicProcessingBlock dynPb in processingBlocks)
			{
				// The configured maximum full display value, converted to its reference unit, sets
				// the amplitude that scales the records' parameters.
				float maxFullDisplayValue = (float)dynPb.AuxiliaryProcessing.Waveform.MaxFullDisplayValue.ConvertToReference().Value;
				float amplitude1 = maxFullDisplayValue;
				var signalGenerator = new TSignalGenerator
				{
					Active = true,
					Complex = false,
					Input = null,
					SamplingFrequency = dynPb.SamplingSettings.Rate,
					Length = dynPb.AuxiliaryProcessing.Waveform.PointCount
				};
				// Each case adds a template, selects index 0 and then adds five records; the cases
				// differ only in their first two records.
				switch (k)
				{
					case 0:
						signalGenerator.Sounds.Templates.Add("Template1");
						signalGenerator.Sounds.TemplateIndex = 0;
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Continuous = true, Func = 0, Oper = (TOperSignalType)14, OpType = 0, P1 = 5, P2 = 0.0, P3 = amplitude1 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Continuous = true, Func = (TFuncSignalType)6, Oper = (TOperSignalType)14, OpType = 0, P1 = -0.05 * amplitude1, P2 = 0.05 * amplitude1 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Func = (TFuncSignalType)17, OpType = (TOpType)1, Oper = 0 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Continuous = true, Func = 0, Oper = (TOperSignalType)14, OpType = 0, P1 = 15, P2 = 0.0, P3 = amplitude1 * 0.8 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Func = (TFuncSignalType)17, OpType = (TOpType)1, Oper = 0 });
						k = 1;
						break;
					case 1:
						signalGenerator.Sounds.Templates.Add("Template1");
						signalGenerator.Sounds.TemplateIndex = 0;
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Continuous = true, Func = 0, Oper = (TOperSignalType)14, OpType = 0, P1 = 10, P2 = 0.0, P3 = amplitude1 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Continuous = true, Func = (TFuncSignalType)4, Oper = (TOperSignalType)14, OpType = 0, P1 = 3, P2 = 0.0, P3 = 0.5 * amplitude1 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Func = (TFuncSignalType)17, OpType = (TOpType)1, Oper = 0 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Continuous = true, Func = 0, Oper = (TOperSignalType)14, OpType = 0, P1 = 15, P2 = 0.0, P3 = amplitude1 * 0.8 });
						signalGenerator.Sounds.Template.Add(new TFuncSignalRecord { Checked = true, Func = (TFuncSignalType)17, OpType = (TOpType)1, Oper = 0 });
						k = 0;
						break;
				}
				// Dictionary.Add throws an ArgumentException if two blocks share an Id.
				m_signalGenerators.Add(dynPb.Id, signalGenerator);
			}
		}
	}
}
