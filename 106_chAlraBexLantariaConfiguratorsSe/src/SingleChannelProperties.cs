/*
 * Holds the settings of one input channel, which either carries its own sensor chain and
 * orientation or points to another input channel. InputChannelMode chooses which source the
 * computed SensorOrientation and SensorChainName read from, and the own values stay stored while
 * in referenced mode. The constructor resets to own mode with a 90° default orientation, and Clone
 * and CopyFrom transfer the same five stored values.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Units;
using System;
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core
{
    public class SingleChannelProperties : ChannelProperties
    {
        public InputChannelMode InputChannelMode { get => GetValue<InputChannelMode>(); set => SetValue(value); }

        public IInputChannel ReferencedInputChannel { get => GetValue<IInputChannel>(); set => SetValue(value); }

        public ISensorChain OwnSensorChain { get => GetValue<ISensorChain>(); set => SetValue(value); }

        /// <summary>
        /// Kept even while the mode points to a referenced channel, so switching back to own mode
        /// brings it back.
        /// </summary>
        public SensorOrientationValue OwnSensorOrientation { get => GetValue<SensorOrientationValue>(); set => SetValue(value); }

        [DependsOnProperty(nameof(InputChannelMode))]
        [DependsOnProperty(nameof(ReferencedInputChannel))]
        [DependsOnProperty(nameof(OwnSensorOrientation))]
        public SensorOrientationValue SensorOrientation
        {
            // Any mode other than OwnInputChannel reads the referenced channel's orientation and
            // gives null when no channel is referenced.
            get => InputChannelMode switch 
            { 
                InputChannelMode.OwnInputChannel => OwnSensorOrientation,
                _ => ReferencedInputChannel?.SensorOrientation,
            };
            set
            {
                // Only own mode accepts a new orientation; in any other mode the value belongs to
                // the referenced channel, and setting it throws InvalidOperationException.
                if (InputChannelMode == InputChannelMode.OwnInputChannel)
                {
                    OwnSensorOrientation = value;
                }
                else
                {
                    throw new InvalidOperationException("Computed Sensor Orientation of a dependant channel cannot be set");
                }
            }
        }

        [DependsOnProperty(nameof(InputChannelMode))]
        [DependsOnProperty(nameof(ReferencedInputChannel))]
        [DependsOnProperty(nameof(OwnSensorChain))]
        public string SensorChainName
        {
            // Referenced mode gives an empty string when the referenced input has no name, and
            // otherwise fills Configurator.ReferencedChannel_Name with that name; every other mode
            // gives the own chain's name, or null when there is no chain.
            get => InputChannelMode switch 
            { 
                InputChannelMode.ReferencedInputChannel => string.IsNullOrEmpty(ReferencedInputChannel?.InputName) ? string.Empty : string.Format(Configurator.ReferencedChannel_Name, ReferencedInputChannel?.InputName),
                _ => OwnSensorChain?.Name,
            };
        }

        /// <summary>
        /// A direct cast: null stays null, but a SelectedProcessing of another descriptor type
        /// throws InvalidCastException when read.
        /// </summary>
        public SingleChannelProcessingBlockDescriptor SingleChannelSelectedProcessing { get => (SingleChannelProcessingBlockDescriptor)SelectedProcessing; }

        public override ChannelType ChannelType { get => ChannelType.Single; }

        public SingleChannelProperties() 
        {
            ResetSensorChainParameters();
        }

        public SingleChannelProperties Clone()
        {
            // The new instance first runs the constructor's reset, and the initializer then
            // overwrites those defaults; ProcessingProperties is not carried over.
            return new SingleChannelProperties()
            {
                InputChannelMode = this.InputChannelMode,
                ReferencedInputChannel = ReferencedInputChannel,
                OwnSensorChain = OwnSensorChain,
                OwnSensorOrientation = OwnSensorOrientation,
                SelectedProcessing = this.SelectedProcessing,
            };
        }

        /// <summary>
        /// Assigns the same five values as Clone to this instance one setter at a time, so each
        /// assignment can raise its own change; InputChannelMode is set first.
        /// </summary>
        public void CopyFrom(SingleChannelProperties singleChannelProperties)
        {
            InputChannelMode = singleChannelProperties.InputChannelMode;
            ReferencedInputChannel = singleChannelProperties.ReferencedInputChannel;
            OwnSensorChain = singleChannelProperties.OwnSensorChain;
            OwnSensorOrientation = singleChannelProperties.OwnSensorOrientation;
            SelectedProcessing = singleChannelProperties.SelectedProcessing;
        }

        /// <summary>
        /// Sealed because the constructor calls it, so no subclass override can run on a partly
        /// built object. The 90° default means a fresh channel in own mode has a non-null
        /// SensorOrientation.
        /// </summary>
        public sealed override void ResetSensorChainParameters()
        {
            InputChannelMode = InputChannelMode.OwnInputChannel;
            ReferencedInputChannel = null;
            OwnSensorChain = null;
            OwnSensorOrientation = new SensorOrientationValue(new AngleValue(90f, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, true), false);
        }
    }
}
