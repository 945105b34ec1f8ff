/*
 * Builds the metadata descriptors for Xmc data entities and the extractors that fill them. Each
 * MetaDataInfo pairs a MetaDataProvider key with a delegate taking a data entity and data item.
 * Channel-based extractors resolve the entity's Point to one or more input channels, format each
 * one, drop duplicates and join the results into one string. The sampling, band and window
 * extractors cast the entity to the type they need and turn a failed cast into an
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration
{
	internal static class XmcMetaData
	{
		// static constructor to create the meta data infos

		static XmcMetaData()
		{
			// Each descriptor gets its provider key, a false flag and the matching extractor, and
			// is stored through the non-generic MetaDataInfo property type.
			Sensitivity = new MetaDataInfo<string>( MetaDataProvider.Sensitivity, false,
				ExtractSensitivity );
			SignalOrigin = new MetaDataInfo<string>( MetaDataProvider.SignalOrigin, false,
				ExtractSignalOrigin );
			SamplingMode = new MetaDataInfo<SamplingMode>(
				MetaDataProvider.SamplingMode, false, ExtractSamplingMode );
			Bandwidth = new MetaDataInfo<PhysicalValue>( MetaDataProvider.Bandwidth,
				false, ExtractBandwidth );
			BandStart = new MetaDataInfo<PhysicalValue>( MetaDataProvider.BandStart, false,
				ExtractBandStart );
			BandStop = new MetaDataInfo<PhysicalValue>( MetaDataProvider.BandStop, false,
				ExtractBandStop );
			WaveformResolution = new MetaDataInfo<PhysicalValue>(
				MetaDataProvider.WaveformResolution, false, ExtractWaveformResolution );
			SpectrumResolution = new MetaDataInfo<PhysicalValue>(
				MetaDataProvider.SpectrumResolution, false, ExtractSpectrumResolution );
			WindowType = new MetaDataInfo<string>( MetaDataProvider.WindowType, false,
				ExtractWindowType );
		}





		// static initialized meta data info objects

		public static MetaDataInfo Sensitivity { get; private set; }

		public static MetaDataInfo SignalOrigin { get; private set; }

		public static MetaDataInfo SamplingMode { get; private set; }

		public static MetaDataInfo Bandwidth { get; private set; }

		public static MetaDataInfo BandStart { get; private set; }

		public static MetaDataInfo BandStop { get; private set; }

		public static MetaDataInfo WaveformResolution { get; private set; }

		public static MetaDataInfo SpectrumResolution { get; private set; }

		public static MetaDataInfo WindowType { get; private set; }





		// custom extraction delegates

		public static string ExtractSensitivity( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			// Distinct collapses channels with identical formatted sensitivity, so two equal
			// sensors appear once.
			var values = ExtractInputChannels<XmcDynamicInputChannel>( dataEntity )
				.Select( ExtractSensitivity )
				.Distinct()
				.ToArray();
			return string.Join( ", " , values );
		}

		public static string ExtractSignalOrigin( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			List<XmcDynamicInputChannel> dynamicInputChannels =
				ExtractInputChannels<XmcDynamicInputChannel>( dataEntity );
			List<XmcTachoInputChannel> tachoInputChannels =
				ExtractInputChannels<XmcTachoInputChannel>( dataEntity );

			// Dynamic and tacho origins are merged into one list joined with "; ", unlike the ", "
			// used for sensitivities.
			var values = dynamicInputChannels
				.Select( ExtractSignalOrigin )
				.Union( tachoInputChannels.Select( ExtractSignalOrigin ) )
				.Distinct()
				.ToArray();
			return string.Join( "; " , values );
		}

		public static SamplingMode ExtractSamplingMode( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			try
			{
				// A non-dynamic entity fails the cast, and the catch turns that into the shared
				// wrong-type ArgumentException.
				return ( (IDynamicDataEntity)dataEntity ).Sampling.Mode;
			}
			catch( InvalidCastException )
			{
				throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}
		}

		public static PhysicalValue ExtractBandwidth( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			try
			{
				return ( (IDynamicDataEntity)dataEntity ).Sampling.BandwidthPhysicalValue;
			}
			catch( InvalidCastException )
			{
				throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}
		}

		public static PhysicalValue ExtractBandStart( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			try
			{
				// Needs a machine static entity whose Extraction is a frequency-domain extraction,
				// and a failure of either cast maps to ArgumentException.
				Xmc.XmcFrequencyDomainExtraction extraction =
					(Xmc.XmcFrequencyDomainExtraction)( (XmcMachineStaticDataEntity)dataEntity ).Extraction;
				switch( extraction.BandUnit )
				{
					case XmcFrequencyBandUnit.Hz:
						return new PhysicalValue( extraction.BandStart ,
							SystemUnitsProvider.Units.Hertz , true );
					case XmcFrequencyBandUnit.Order:
						return new PhysicalValue( extraction.BandStart ,
							SystemUnitsProvider.Units.Orders , true );
					default:
						// A band unit other than Hz or Order throws ArgumentOutOfRangeException,
						// which the InvalidCastException handler does not catch.
						throw new ArgumentOutOfRangeException();
				}
			}
			catch( InvalidCastException )
			{
					throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}
		}

		public static PhysicalValue ExtractBandStop( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			try
			{
				Xmc.XmcFrequencyDomainExtraction extraction =
					(Xmc.XmcFrequencyDomainExtraction)( (XmcMachineStaticDataEntity)dataEntity ).Extraction;
				switch( extraction.BandUnit )
				{
					case XmcFrequencyBandUnit.Hz:
						return new PhysicalValue( extraction.BandStop ,
							SystemUnitsProvider.Units.Hertz , true );
					case XmcFrequencyBandUnit.Order:
						return new PhysicalValue( extraction.BandStop ,
							SystemUnitsProvider.Units.Orders , true );
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			catch( InvalidCastException )
			{
					throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}
		}

		public static PhysicalValue ExtractWaveformResolution( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			try
			{
				IDynamicDataEntity registeredDataEntity =
					(IDynamicDataEntity)dataEntity;
				switch( registeredDataEntity.Sampling.Mode )
				{
					case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency:
						// The resolution is the sampling period, 1/rate; for example, a rate of
						// 1000 gives 0.001 s. A rate within float.Epsilon of zero gives null
						// instead of an infinite value.
						return Math.Abs( registeredDataEntity.Sampling.Rate ) > float.Epsilon
							? new PhysicalValue( 1.0f / registeredDataEntity.Sampling.Rate ,
								SystemUnitsProvider.Units.Second , true )
							: null;
					// In order-tracked mode the same reciprocal is expressed in tracked
					// time-revolution units.
					case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked:
						return Math.Abs( registeredDataEntity.Sampling.Rate ) > float.Epsilon
							? new PhysicalValue( 1.0f / registeredDataEntity.Sampling.Rate ,
								SystemUnitsProvider.Units.TrackedTimeRevolution , true )
							: null;
					default:
						// Other sampling modes have no waveform resolution, so the result is null.
						return null;
				}
			}
			catch( InvalidCastException )
			{
					throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}
		}

		public static PhysicalValue ExtractSpectrumResolution( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			SamplingMode samplingMode;
			int lineCount;
			float bandwidth;

			// Only spectrum entities have a line count, so every other entity type throws.
			if( dataEntity is IXmcSpectrumDataEntity xWave )
			{
				samplingMode = xWave.Sampling.Mode;
				lineCount = xWave.LineCount;
				bandwidth = xWave.Sampling.Bandwidth;
			}
			else
			{
				throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}

			switch( samplingMode )
			{
				case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency:
					// A line count of zero yields null rather than a division by zero.
					if( lineCount == 0 )
					{
						return null;
					}

					// The line spacing is bandwidth / lineCount; for example, 1000 Hz over 400
					// lines gives 2.5 Hz.
					return new PhysicalValue( bandwidth / lineCount ,
						SystemUnitsProvider.Units.Hertz , true );
				case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked:
					if( lineCount == 0 )
					{
						return null;
					}

					// For order tracking the bandwidth is divided the same way and reported in
					// orders.
					return new PhysicalValue( bandwidth / lineCount ,
						SystemUnitsProvider.Units.Orders , true );
				default:
					return null;
			}
		}

		public static string ExtractWindowType( IDataEntity dataEntity , ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem )
		{
			var xRegSe = dataEntity as XmcSpectrumDataEntity;
			var xRegFs = dataEntity as IXmcMultiChannelSpectrumDataEntity;
			// The single-spectrum type is checked first, so an entity matching both types gets its
			// localized WindowType enum rather than WindowTypeInfo.
			if( xRegSe != null )
			{
				var registeredDataEntity = xRegSe;
				return registeredDataEntity.WindowType.ToLocalizedString();
			}
			else if( xRegFs != null )
			{
				var registeredDataEntity = xRegFs;
				return registeredDataEntity.WindowTypeInfo;
			}
			else
			{
				throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}
		}

		public static bool IsFromInputChannel<T>( XmcDataEntity dataEntity )
			where T : XmcInputChannel
		{
			// True when the entity's point, or any single point of a multi-point, is a channel of
			// type T.
			return ExtractInputChannels<T>( dataEntity ).Any();
		}





		// utility extraction methods

		private static List<T> ExtractInputChannels<T>( IDataEntity dataEntity )
			where T : XmcInputChannel
		{
			var results = new List<T>();
			// A point of type T gives one element, a multi-point gives its single points of type
			// T, and anything else gives an empty list.
			if( dataEntity.Point is T point )
			{
				results.Add( point );
			}
			else if( dataEntity.Point is ch.AlraBex.Lantaria.Common.Configuration.Machinery.IMultiPoint multiPoint )
			{
				results.AddRange( multiPoint.SinglePoints.OfType<T>() );
			}
			return results;
		}

		private static string ExtractSensitivity( XmcDynamicInputChannel inputChannel )
		{
			// Formats the sensitivity value with the symbols of its electrical and physical units.
			return string.Format( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.Sensitivity_Format ,
				inputChannel.Sensitivity ,
				inputChannel.SensitivityElectricalUnit.Symbol ,
				inputChannel.SensitivityPhysicalUnit.Symbol );
		}

		private static string ExtractSignalOrigin( XmcDynamicInputChannel inputChannel )
		{
			int inputChannelId = inputChannel.InputId;
			// RawBus16PlusN shifts the id by 16 before the +1 for display; for example, InputId 2
			// shows as 19, and as 3 for RawBusN or Connector.
			if( inputChannel.SignalOrigin == XmcDynamicInputChannelSignalOrigin.RawBus16PlusN )
			{
				inputChannelId += 16;
			}
			++inputChannelId;

			switch( inputChannel.SignalOrigin )
			{
				case XmcDynamicInputChannelSignalOrigin.Connector:
					return string.Format( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.SignalOrigin_Connector ,
						inputChannelId );
				case XmcDynamicInputChannelSignalOrigin.RawBusN:
				case XmcDynamicInputChannelSignalOrigin.RawBus16PlusN:
					return string.Format( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.SignalOrigin_RawBus ,
						inputChannelId );
				default:
					// An unknown origin contributes an empty string, which is still joined into
					// the result.
					return string.Empty;
			}
		}

		private static string ExtractSignalOrigin( XmcTachoInputChannel inputChannel )
		{
			switch( inputChannel.SignalOrigin )
			{
				case XmcTachoInputChannelSignalOrigin.Connector:
					// The connector id is shown plus one.
					return string.Format( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.SignalOrigin_Connector ,
						inputChannel.InputId + 1 );
				case XmcTachoInputChannelSignalOrigin.TachoBus:
					// A tacho-bus channel is labeled with its TachoBusLine plus one, through the
					// same connector format.
					return string.Format( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.SignalOrigin_Connector ,
						inputChannel.TachoBusLine + 1 );
				default:
					return string.Empty;
			}
		}
	}
}
