using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	/// <summary>
	/// Provides meta data information for the Xmx <see cref="IDataEntity"/>.
	/// </summary>
	static class XmxMetaData
	{
		/// <summary>Gets the meta data info for the sensitivity.</summary>
		public static MetaDataInfo Sensitivity { get; } = new MetaDataInfo<string>(MetaDataProvider.Sensitivity,
																				   false,
																				   ExtractSensitivity);

		/// <summary>Gets the meta data info for the signal origin.</summary>
		public static MetaDataInfo SignalOrigin { get; } = new MetaDataInfo<string>(MetaDataProvider.SignalOrigin,
																					false,
																					ExtractSignalOrigin);

		/// <summary>Gets the meta data info for the sampling mode.</summary>
		public static MetaDataInfo SamplingMode { get; } = new MetaDataInfo<Common.Configuration.SamplingMode>(MetaDataProvider.SamplingMode,
																												false,
																												ExtractSamplingMode);

		/// <summary>Gets the meta data info for the bandwidth.</summary>
		public static MetaDataInfo Bandwidth { get; } = new MetaDataInfo<PhysicalValue>(MetaDataProvider.Bandwidth,
																						false,
																						ExtractBandwidth);

		/// <summary>Gets the meta data info for the band start.</summary>
		public static MetaDataInfo BandStart { get; } = new MetaDataInfo<PhysicalValue>(MetaDataProvider.BandStart,
																						false,
																						ExtractBandStart);

		/// <summary>Gets the meta data info for the band stop.</summary>
		public static MetaDataInfo BandStop { get; } = new MetaDataInfo<PhysicalValue>(MetaDataProvider.BandStop,
																					   false,
																					   ExtractBandStop);

		/// <summary>Gets the meta data info for the waveform resolution.</summary>
		public static MetaDataInfo WaveformResolution {get; private set; }

		/// <summary>Gets the meta data info for the spectrum resolution.</summary>
		public static MetaDataInfo SpectrumResolution {get; private set; }

		/// <summary>Gets the meta data info for the window type.</summary>
		public static MetaDataInfo WindowType {get; private set; }

		/// <summary>
		/// Get the list of comma separated sensitivity for a data entity
		/// </summary>
		public static string ExtractSensitivity(IDataEntity dataEntity, ILantariaDataItem dataItem)
		{
			// Only dynamic channels count here, and Distinct merges channels whose formatted text
			// is the same. Two channels at the same sensitivity therefore give one entry.
			var sensitivities = ExtractInputChannels<Mpc4g2DynamicInputChannel>(dataEntity)
				.Select(ExtractSensitivity)
				.Distinct()
				.ToArray();

			// The separator comes from resources, so it need not be a comma. If no dynamic channel
			// is found, joining an empty array returns an empty string.
			return string.Join(Lantaria.Vm600.Properties.Resources.Mpc4g2DynamicInputId_SnAStatusSeparator, sensitivities);
		}

		/// <summary>
		/// Get the list of comma separated signal origin for a data entity (both dynamic and auxiliary channels).
		/// </summary>
		public static string ExtractSignalOrigin(IDataEntity dataEntity, ILantariaDataItem dataItem)
		{
			var dynamicChannels = ExtractInputChannels<Mpc4g2DynamicInputChannel>(dataEntity);
			var auxiliaryChannels = ExtractInputChannels<Mpc4g2AuxiliaryInputChannel>(dataEntity);

			// Union already drops duplicates and keeps dynamic origins ahead of auxiliary ones.
			// All auxiliary channels map to one resource text, so together they add at most one
			// entry.
			var signalOrigins = dynamicChannels.Select(ExtractSignalOrigin)
											   .Union(auxiliaryChannels.Select(ExtractSignalOrigin))
											   .Distinct()
											   .ToArray();

			return string.Join(Lantaria.Vm600.Properties.Resources.Mpc4g2SignalOriginSeparator, signalOrigins);
		}

		/// <summary>
		/// Get the sampling mode if the data entity is a <see cref="IDynamicDataEntity"/>.
		/// </summary>
		/// <exception cref="ArgumentException"><paramref name="dataEntity"/> is not an <see cref="IDynamicDataEntity"/>.</exception>
		public static Common.Configuration.SamplingMode ExtractSamplingMode(IDataEntity dataEntity, ILantariaDataItem dataItem)
		{
			try
			{
				// A non-dynamic entity fails the cast and is reported as ArgumentException. A null
				// entity passes the cast and fails on Sampling instead, which this catch does not
				// handle.
				return ((IDynamicDataEntity)dataEntity).Sampling.Mode;
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException(Lantaria.Vm600.Properties.Resources.ExceptionMsg_NotADynamicDataEntity);
			}
		}

		/// <summary>
		/// Get the bandwidth if the data entity is a <see cref="IDynamicDataEntity"/>.
		/// </summary>
		/// <exception cref="ArgumentException"><paramref name="dataEntity"/> is not an <see cref="IDynamicDataEntity"/>.</exception>
		public static PhysicalValue ExtractBandwidth(IDataEntity dataEntity, ILantariaDataItem dataItem)
		{
			try
			{
				// Same cast-to-ArgumentException translation as ExtractSamplingMode.
				return ((IDynamicDataEntity)dataEntity).Sampling.BandwidthPhysicalValue;
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException(Lantaria.Vm600.Properties.Resources.ExceptionMsg_NotADynamicDataEntity);
			}
		}

		/// <summary>
		/// Extracting the band start of the data entity is not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Always thrown.</exception>
		public static PhysicalValue ExtractBandStart(IDataEntity dataEntity, ILantariaDataItem dataItem)
		{
			try
			{
				throw new NotSupportedException();
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException(Lantaria.Vm600.Properties.Resources.ExceptionMsg_NotADynamicDataEntity);
			}
		}

		/// <summary>
		/// Extracting the band stop of the data entity is not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Always thrown.</exception>
		public static PhysicalValue ExtractBandStop(IDataEntity dataEntity, ILantariaDataItem dataItem)
		{
			try
			{
				throw new NotSupportedException();
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException(Lantaria.Vm600.Properties.Resources.ExceptionMsg_NotADynamicDataEntity);
			}
		}

		#region Internal Methods

		/// <summary>
		/// True when the point is a T, or is a multi-point holding at least one T.
		/// </summary>
		public static bool IsFromInputChannel<T>(Mpc4g2DataEntity dataEntity) where T : Mpc4g2InputChannel
		{
			return ExtractInputChannels<T>(dataEntity).Any();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Extracts the input channels of specified type.
		/// </summary>
		/// <typeparam name="T">Type of input channels to extract.</typeparam>
		/// <param name="dataEntity">The data entity.</param>
		private static List<T> ExtractInputChannels<T>(IDataEntity dataEntity) where T : Mpc4g2InputChannel
		{
			var inputChannels = new List<T>();

			// A point that is itself a T takes precedence; multi-point children are only searched
			// otherwise.
			var channel = dataEntity.Point as T;
			if (channel != null)
				inputChannels.Add(channel);
			else
			{
				// A null point, or one that is neither T nor a multi-point, leaves the list empty
				// rather than throwing.
				var multiPoint = dataEntity.Point as IMultiPoint;
				if (multiPoint != null)
				{
					inputChannels.AddRange(multiPoint.SinglePoints.OfType<T>());
				}
			}

			return inputChannels;
		}

		/// <summary>
		/// Extracts the sensitivity.
		/// </summary>
		private static string ExtractSensitivity(Mpc4g2DynamicInputChannel inputChannel)
		{
			// The "##" format has no required digits, so a value of 0 renders as nothing and 12.6
			// renders as "13".
			return $"{inputChannel.SensitivityElectricalValue.Value:##}{Lantaria.Vm600.Properties.Resources.Mpc4g2AdaptedChannels_Sensitivity_Unit}{inputChannel.SensitivityElectricalValue.Unit.Symbol} {inputChannel.SensitivityPhysicalUnit.Symbol})";
		}

		/// <summary>
		/// Extracts the signal origin.
		/// </summary>
		private static string ExtractSignalOrigin(Mpc4g2DynamicInputChannel inputChannel)
		{
			return inputChannel.InputId.ToLocalizedString();
		}

		/// <summary>
		/// Extracts the signal origin.
		/// </summary>
		private static string ExtractSignalOrigin(Mpc4g2AuxiliaryInputChannel inputChannel)
		{
			// Every auxiliary channel yields this same text, whatever its input.
			return Lantaria.Vm600.Properties.Resources.Mpc4g2DcInputId_Channel;
		}

		#endregion	
	}
}
