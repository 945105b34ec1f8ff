/*
 * Converts MPC4g2 configuration objects into the string codes and packed numeric references the
 * device uses. Most public members are extension methods that switch on an enum, a slot index or a
 * value, and throw when the input has no device code. Static data entities get one reference per
 * available scalar dimension, packed by BuildMeasurementReference from output number, dimension,
 * channel id and channel type. Dynamic entities get a single reference with the channel id in its
 * second byte, which ExtractDynamicChannelId reads back. Auxiliary slots 4 and 5 take their id
 * from the provider's position in a list rebuilt from the device's active auxiliary blocks.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Bus;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	public static class Mpc4g2DeviceReference
	{
		#region Fields

		// Sensor Power Supply
		private static readonly PhysicalValue _physicalValue24Volts = new PhysicalValue(24f, SystemUnitsProvider.Units.Volt, true);
		/// <summary>
		/// These three values are the only non-null supplies GetSensorPowerSupplyDeviceValue
		/// accepts; any other value makes it throw.
		/// </summary>
		private static readonly PhysicalValue _physicalValueMinus24Volts = new PhysicalValue(-24f, SystemUnitsProvider.Units.Volt, true);
		private static readonly PhysicalValue _physicalValue6Milliampere = new PhysicalValue(6f, SystemUnitsProvider.Units.Milliampere, true);

		// Dimensions
		private const string DIMENSION_AMPLITUDE = "Amplitude";
		/// <summary>
		/// Returned by GetScalarComponentDimensionDeviceValue, where Orientation maps to the Angle
		/// string rather than a string of its own name.
		/// </summary>
		private const string DIMENSION_FREQUENCY = "Frequency";
		private const string DIMENSION_PHASE = "Phase";
		private const string DIMENSION_ANGLE = "Angle";

		// Array for conversion
		private static readonly Dictionary<int, String> _tachoBusLineNumberToDevice = new Dictionary<int, string>
		{
			{ 0, "1" },
			{ 1, "2" },
			{ 2, "3" },
			{ 3, "4" },
			{ 4, "5" },
			{ 5, "6" },
		};

		/// <summary>
		/// BitConverter.GetBytes follows machine byte order, so on a little-endian machine index 1
		/// holds bits 8 to 15, where GetReferenceOnDevice puts a dynamic channel id.
		/// </summary>
		const int MSB_INDEX = 1;

		#endregion


		#region Public

		/// <summary>
		/// 63 is the largest value that fits the six bits (4 to 9) BuildMeasurementReference gives
		/// the measurement output number.
		/// </summary>
		public const ushort EXTERNAL_SPEED_MEASUREMENT_OUTPUT_NUMBER = 63;

		/// <summary>
		/// DigitalBus maps to "1" and MonitorCable to "2"; any other mode throws.
		/// </summary>
		public static string ToDeviceValue(this SignalTransmissionMode signalTransmissionMode)
		{
			switch (signalTransmissionMode)
			{
				case SignalTransmissionMode.DigitalBus:
					return "1";

				case SignalTransmissionMode.MonitorCable:
					return "2";

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// A null supply means "0". The 6 mA value is accepted only for dynamic input channels, so
		/// the same value on any other channel type falls through to the exception.
		/// </summary>
		public static string GetSensorPowerSupplyDeviceValue(this IMpc4g2InputChannel inputChannel)
		{
			if (inputChannel.SensorPowerSupply == null)
			{
				return "0";
			}
			else if (inputChannel.SensorPowerSupply == _physicalValue24Volts)
			{
				return "1";
			}
			else if (inputChannel.SensorPowerSupply == _physicalValueMinus24Volts)
			{
				return "2";
			}
			else if ((inputChannel.SensorPowerSupply == _physicalValue6Milliampere) && (inputChannel is IMpc4g2DynamicInputChannel))
			{
				return "3";
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns "0" when the channel, its device, its rack or the rack's system bus usage is
		/// null, or when the bus agent finds no connection for the channel.
		/// </summary>
		public static string GetTachoInputChannelSharedSignal(IMpc4g2TachoInputChannel inputChannel)
		{
			SystemUsage systemUsage = inputChannel?.Device?.Rack?.SystemBusUsage;


			if (systemUsage != null && Vm600BusAgent.TryGetConnection(inputChannel.Device.Rack.SystemBusUsage, inputChannel, out ConnectionUsage connection))
			{
				int lineNumber = connection.SystemBusLineUsage.Descriptor.LineNumber;

				// Bus line numbers 0 to 5 map to "1" to "6"; any other line number makes the
				// dictionary indexer throw KeyNotFoundException.
				return _tachoBusLineNumberToDevice[lineNumber];
			}
			return "0";
		}

		public static string GetScalarComponentDimensionDeviceValue(this ScalarComponentDimension scalarComponentDimension)
		{
			switch (scalarComponentDimension)
			{
				case ScalarComponentDimension.Amplitude:
					return DIMENSION_AMPLITUDE;
				case ScalarComponentDimension.Orientation:
					return DIMENSION_ANGLE;
				case ScalarComponentDimension.Phase:
					return DIMENSION_PHASE;
				case ScalarComponentDimension.Frequency:
					return DIMENSION_FREQUENCY;
				default:
					throw new ArgumentOutOfRangeException(nameof(scalarComponentDimension), scalarComponentDimension, null);
			}
		}

		/// <summary>
		/// The provider is looked up on the entity's processing block first and then on its parent,
		/// so auxiliary slots still resolve when only the parent implements the provider interface.
		/// </summary>
		public static string GetProcessingChannelIdDeviceValue(this IMpc4g2DataEntity dataEntity)
		{
			IMpc4g2AuxiliaryProcessingChannelProvider auxiliaryProcessingChannelProvider = GetAuxiliaryProcessingChannelProviderFromDataEntity(dataEntity);

			return GetProcessingChannelIdDeviceValue(dataEntity.ProcessingBlock, auxiliaryProcessingChannelProvider);
		}

		/// <summary>
		/// For other blocks the provider is the block itself when it implements the interface,
		/// otherwise null, which makes GetProcessingChannelId throw if the block sits in slot 4 or
		/// 5.
		/// </summary>
		public static string GetProcessingChannelIdDeviceValue(this Mpc4g2ProcessingBlock processingBlock)
		{
			if (processingBlock is Mpc4g2SpeedProcessingBlock)
			{
				throw new InvalidOperationException("This processing block type is not supported, the corresponding scalar component must be used instead");
			}

			return GetProcessingChannelIdDeviceValue(processingBlock, processingBlock as IMpc4g2AuxiliaryProcessingChannelProvider);
		}

		/// <summary>
		/// Dynamic and auxiliary input channels are handled separately because each has its own
		/// InputId; other channel types throw.
		/// </summary>
		public static string GetInputChannelIdDeviceValue(this IMpc4g2InputChannel inputChannel)
		{
			if (inputChannel is IMpc4g2DynamicInputChannel inputDynamicChannel)
			{
				return inputDynamicChannel.InputId.GetDeviceValue();
			}

			if (inputChannel is IMpc4g2AuxiliaryInputChannel inputAuxiliaryChannel)
			{
				return inputAuxiliaryChannel.InputId.GetDeviceValue();
			}

			throw new NotSupportedException();
		}

		/// <summary>
		/// Window types map to codes "0" to "9" in declaration order; any unlisted value throws.
		/// </summary>
		public static string GetWindowTypeDeviceValue(this Mpc4g2WindowType windowType)
		{
			switch (windowType)
			{
				case Mpc4g2WindowType.Rectangular:
					return "0";
				case Mpc4g2WindowType.Hanning:
					return "1";
				case Mpc4g2WindowType.Hamming:
					return "2";
				case Mpc4g2WindowType.FlatTop:
					return "3";
				case Mpc4g2WindowType.KaiserAlpha1:
					return "4";
				case Mpc4g2WindowType.KaiserAlpha5:
					return "5";
				case Mpc4g2WindowType.KaiserAlpha10:
					return "6";
				case Mpc4g2WindowType.Blackman:
					return "7";
				case Mpc4g2WindowType.BlackmanHarris:
					return "8";
				case Mpc4g2WindowType.TukeyAlpha5:
					return "9";
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// OutputId 0 to 3 maps to OUA1 to OUA4; any other id throws.
		/// </summary>
		public static string GetAnalogueOutputIdDeviceValue(this Mpc4g2AnalogOutput output)
		{
			switch (output.OutputId)
			{
				case 0:
					return "OUA1";
				case 1:
					return "OUA2";
				case 2:
					return "OUA3";
				case 3:
					return "OUA4";
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Example on a little-endian machine: reference 0x0300 gives bytes {0x00, 0x03, 0x00,
		/// 0x00}, so the result is 3.
		/// </summary>
		public static byte ExtractDynamicChannelId(uint reference)
		{
			byte[] bytes = BitConverter.GetBytes(reference);

			return bytes[MSB_INDEX];
		}

		// reference on device composition:
		// bit 0 to 3 : OutputDimension
		// bit 4 to 9 : MeasurementOutputNumber
		// bit 10 to 12 : ChannelIndex
		// bit 13 to 17 : ChannelType
		public static uint[] GetReferenceOnDevice(this IMpc4g2DataEntity entity)
		{
			// The array holds one reference per available dimension, and the channel information
			// is computed once and shared by all of them.
			if (entity is IMpc4g2StaticDataEntity staticDataEntity)
			{
				uint[] references = new uint[staticDataEntity.AvailableScalarComponentDimensions.Count()];

				GetChannelInformationForStaticDataEntities(entity.ProcessingBlock, entity, out byte channelId, out byte channelType);

				int i = 0;
				foreach (ScalarComponentDimension dimension in staticDataEntity.AvailableScalarComponentDimensions)
				{
					// The dimension's enum value becomes the dimension id; values above 15 would
					// overlap the output number bits, because BuildMeasurementReference applies no
					// mask.
					references[i++] = BuildMeasurementReference(staticDataEntity.MeasurementOutputNumber, channelId, (byte)dimension, channelType);
				}

				return references;
			}
			else
			{
				// A dynamic entity's id equals its slot index (0 to 8) shifted into bits 8 to 15.
				// For example, slot 5 gives 5 << 8 = 1280.
				GetChannelInformationForDynamicDataEntities(entity.ProcessingBlock, out byte channelId);

				return new[]
				{
					(uint)channelId << 8
				};
			}
		}

		/// <summary>
		/// Always uses output number 63 and the amplitude component's dimension, taking the channel
		/// information from GetSpeedChannelInformation.
		/// </summary>
		public static uint GetExternalSpeedMeasurementReferenceOnDevice(this IMpc4g2StaticDataEntity staticDataEntity)
		{
			GetSpeedChannelInformation(staticDataEntity, out byte channelId, out byte channelType);

			return BuildMeasurementReference(EXTERNAL_SPEED_MEASUREMENT_OUTPUT_NUMBER, channelId, (byte)staticDataEntity.AmplitudeScalarComponent.Dimension, channelType);
		}

		/// <summary>
		/// Only integration counts 0, 1 and 2 are accepted; each maps to its own digit.
		/// </summary>
		public static string ConvertIntegrationToDeviceValue(int integrationCount)
		{
			switch (integrationCount)
			{
				case 0:
					return "0";
				case 1:
					return "1";
				case 2:
					return "2";
				default:
					throw new ArgumentOutOfRangeException(nameof(integrationCount), $"This integration count '{integrationCount}' is invalid");
			}
		}

		/// <summary>
		/// A time-domain rectifier and its frequency-domain counterpart of the same kind share one
		/// code: RMS "0", peak "1", peak-peak "2", average "3".
		/// </summary>
		public static string ConvertToDeviceValue(this Rectifier rectifier)
		{
			if ((rectifier == SystemRectifierProvider.TimeDomain.TrueRms.Rms) || (rectifier == SystemRectifierProvider.FrequencyDomain.LinePeak.Rms))
			{
				return "0";
			}
			else if ((rectifier == SystemRectifierProvider.TimeDomain.TruePeak.Peak) || (rectifier == SystemRectifierProvider.FrequencyDomain.LinePeak.Peak))
			{
				return "1";
			}
			else if ((rectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak) || (rectifier == SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak))
			{
				return "2";
			}
			else if ((rectifier == SystemRectifierProvider.TimeDomain.TrueAverage.Average) || (rectifier == SystemRectifierProvider.FrequencyDomain.LinePeak.Average))
			{
				return "3";
			}
			else
			{
				throw new ArgumentOutOfRangeException(nameof(rectifier), $"This rectifier '{rectifier}' is not supported");
			}
		}

		/// <summary>
		/// Casts the input id to a byte; input channels that are neither dynamic nor auxiliary
		/// throw.
		/// </summary>
		public static byte GetProcessingBlockId(this Mpc4g2ProcessingBlock processingBlock)
		{
			IMpc4g2InputChannel inputChannel = processingBlock.InputChannel;

			if (inputChannel is IMpc4g2DynamicInputChannel inputDynamicChannel)
			{
				return (byte)inputDynamicChannel.InputId;
			}

			if (inputChannel is IMpc4g2AuxiliaryInputChannel inputAuxiliaryChannel)
			{
				return (byte)inputAuxiliaryChannel.InputId;
			}

			throw new NotSupportedException();
		}

		#endregion


		#region Private

		/// <summary>
		/// The ?? means a processing block that implements the interface always wins over the
		/// parent.
		/// </summary>
		private static IMpc4g2AuxiliaryProcessingChannelProvider GetAuxiliaryProcessingChannelProviderFromDataEntity(IMpc4g2DataEntity dataEntity)
		{
			return dataEntity.ProcessingBlock as IMpc4g2AuxiliaryProcessingChannelProvider ??
                   dataEntity.Parent as IMpc4g2AuxiliaryProcessingChannelProvider;
		}

		/// <summary>
		/// Slots 0 to 3 give the slot digit, 4 and 5 a WEIGHTEDn name, 6 and 7 SPD1 and SPD2, and 8
		/// and 9 BASE1 and BASE2; any other slot throws.
		/// </summary>
		private static string GetProcessingChannelIdDeviceValue(Mpc4g2ProcessingBlock processingBlock, IMpc4g2AuxiliaryProcessingChannelProvider auxiliaryProcessingChannelProvider)
		{
			string processingChannelId = string.Empty;

			switch (processingBlock.Channel.Slot.Index)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					{
						processingChannelId = processingBlock.Channel.Slot.Index.ToString();
						break;
					}
				case 4:
				case 5:
					{
						processingChannelId = GetProcessingChannelId(auxiliaryProcessingChannelProvider).Item1;
						break;
					}
				case 6:
					{
						processingChannelId = "SPD1";
						break;
					}
				case 7:
					{
						processingChannelId = "SPD2";
						break;
					}
				case 8:
					{
						processingChannelId = "BASE1";
						break;
					}
				case 9:
					{
						processingChannelId = "BASE2";
						break;
					}
				default:
					throw new ArgumentOutOfRangeException(nameof(processingBlock));
			}

			return processingChannelId;
		}

		/// <summary>
		/// Maps the slot to an id and type pair: slots 0 to 3 are type 0 with id equal to the slot,
		/// slots 4 and 5 are type 1 with the auxiliary position as id, slots 6 and 7 are type 2
		/// with id 0 and 1, and slot 8 is type 3 with id 0. Slot 9 throws here even though
		/// GetProcessingChannelIdDeviceValue accepts it.
		/// </summary>
		private static void GetChannelInformationForStaticDataEntities(Mpc4g2ProcessingBlock processingBlock, IMpc4g2DataEntity dataEntity, out byte channelId, out byte channelType)
		{
			if (processingBlock == null)
			{
				throw new ArgumentNullException(nameof(processingBlock));
			}

			switch (processingBlock.Channel.Slot.Index)
			{
				case 0:
					{
						channelId = 0;
						channelType = 0;
						break;
					}
				case 1:
					{
						channelId = 1;
						channelType = 0;
						break;
					}
				case 2:
					{
						channelId = 2;
						channelType = 0;
						break;
					}
				case 3:
					{
						channelId = 3;
						channelType = 0;
						break;
					}
				case 4:
				case 5:
					{
						IMpc4g2AuxiliaryProcessingChannelProvider auxiliaryProcessingChannelProvider = GetAuxiliaryProcessingChannelProviderFromDataEntity(dataEntity);

						if (auxiliaryProcessingChannelProvider == null)
						{
							throw new InvalidOperationException("Attempt to work with an auxiliary without channel provider, this is not expected");
						}

						channelId = GetProcessingChannelId(auxiliaryProcessingChannelProvider).Item2;
						channelType = 1;
						break;
					}
				case 6:
					{
						channelId = 0;
						channelType = 2;
						break;
					}
				case 7:
					{
						channelId = 1;
						channelType = 2;
						break;
					}
				case 8:
					{
						channelId = 0;
						channelType = 3;
						break;
					}
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The id equals the slot index for slots 0 to 8; other slots throw.
		/// </summary>
		private static void GetChannelInformationForDynamicDataEntities(Mpc4g2ProcessingBlock processingBlock, out byte channelId)
		{
			if (processingBlock == null)
			{
				throw new ArgumentNullException(nameof(processingBlock));
			}

			switch (processingBlock.Channel.Slot.Index)
			{
				case 0:
					{
						channelId = 0;
						break;
					}
				case 1:
					{
						channelId = 1;
						break;
					}
				case 2:
					{
						channelId = 2;
						break;
					}
				case 3:
					{
						channelId = 3;
						break;
					}
				case 4:
					{
						channelId = 4;
						break;
					}
				case 5:
					{
						channelId = 5;
						break;
					}
				case 6:
					{
						channelId = 6;
						break;
					}
				case 7:
					{
						channelId = 7;
						break;
					}
				case 8:
					{
						channelId = 8;
						break;
					}
				default:
					throw new NotSupportedException();
			}
		}

		private static void GetSpeedChannelInformation(IMpc4g2StaticDataEntity staticDataEntity, out byte channelId, out byte channelType)
		{
			if (staticDataEntity == null)
			{
				throw new ArgumentNullException(nameof(staticDataEntity));
			}

			// For a dual channel the channel information comes from the block of the channel in
			// the X slot, and an empty X slot throws.
			if (staticDataEntity.ProcessingBlock.Channel is Mpc4g2DualChannel dualChannel)
			{
				Mpc4g2Channel channel = dualChannel.XSingleChannelSlot.Object;

				if (channel != null)
				{
					GetChannelInformationForStaticDataEntities(channel.ProcessingBlock, staticDataEntity, out channelId, out channelType);
				}
				else
				{
					throw new NotSupportedException();
				}
			}
			else
			{
				GetChannelInformationForStaticDataEntities(staticDataEntity.ProcessingBlock, staticDataEntity, out channelId, out channelType);
			}
		}

		private static uint BuildMeasurementReference(ushort measurementOutputNumber, byte channelId, byte dimensionId, byte channelType)
		{
			// Example: output 5, channel 2, dimension 1, type 1 gives 80 | 1 | 2048 | 8192 =
			// 10321. No field is masked, so an oversized value spills into its neighbour's bits.
			return ((uint)measurementOutputNumber << 4) | dimensionId | ((uint)channelId << 10) | ((uint)channelType << 13);
		}

		private static List<IMpc4g2AuxiliaryProcessingChannelProvider> BuildAuxiliaryIndexes(Mpc4g2Device device)
		{
			var auxiliaryIndexes = new List<IMpc4g2AuxiliaryProcessingChannelProvider>();

			// Ordering by slot index keeps positions stable between calls. A speed block
			// contributes one entry per gear ratio instead of itself, so its ratios occupy
			// consecutive positions.
			foreach (Mpc4g2ProcessingBlock processingBlock in device.ActiveAuxiliaryProcessingBlocks.OrderBy(p => p.Channel.Slot.Index))
			{
				if (processingBlock is Mpc4g2SpeedProcessingBlock speedProcessingBlock)
				{
					foreach (Mpc4g2GearRatio gearRatio in speedProcessingBlock.SpeedProtection.GearRatios)
					{
						auxiliaryIndexes.Add(gearRatio);
					}
				}
				else
				{
					// The as-cast adds null for a block that does not implement the provider
					// interface, and that null still takes up a position.
					auxiliaryIndexes.Add(processingBlock as IMpc4g2AuxiliaryProcessingChannelProvider);
				}
			}

			return auxiliaryIndexes.ToList();
		}

		private static Tuple<string, byte> GetProcessingChannelId(IMpc4g2AuxiliaryProcessingChannelProvider auxiliaryProcessingChannelProvider)
		{
			if (auxiliaryProcessingChannelProvider == null)
			{
				throw new ArgumentNullException(nameof(auxiliaryProcessingChannelProvider));
			}

			// The list is rebuilt on every call. A provider not found gives IndexOf -1, and
			// positions above 5 also throw. For example, a speed block in slot 4 with two gear
			// ratios takes positions 0 and 1, so a block in slot 5 gets WEIGHTED3 with id 2.
			switch (BuildAuxiliaryIndexes(auxiliaryProcessingChannelProvider.Device).IndexOf(auxiliaryProcessingChannelProvider))
			{
				case 0:
					return new Tuple<string, byte>("WEIGHTED1", 0);
				case 1:
					return new Tuple<string, byte>("WEIGHTED2", 1);
				case 2:
					return new Tuple<string, byte>("WEIGHTED3", 2);
				case 3:
					return new Tuple<string, byte>("WEIGHTED4", 3);
				case 4:
					return new Tuple<string, byte>("WEIGHTED5", 4);
				case 5:
					return new Tuple<string, byte>("WEIGHTED6", 5);
				default:
					throw new ArgumentOutOfRangeException(nameof(auxiliaryProcessingChannelProvider));
			}
		}
		#endregion
	}
}
