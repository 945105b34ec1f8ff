/*
 * Sets up one wizard step for a pair of bearing absolute vibration channels, X and Y, both fed by
 * accelerometers or both by velocity sensors. The constructor reads the dual processing family
 * chosen in the parent wizard's model and rejects any other family. It then stores which sensor
 * family each axis uses, picks the localized probe labels, seeds each axis's sensor orientation
 * and gives each channel item the processing descriptor for its family. The orientation delta is
 * read from the shared DualChannelProperties and must be at least 30 degrees. The two change
 * handlers refresh and revalidate that delta.
 */
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Units;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    ///     View model for support a Bearing Absolute Vibration channel.
    /// </summary>
    /// <remarks>
    ///     This class provides two independant channels with
    ///     Lantaria.Configuration.Mpc4g2.Mpc4g2BearingAbsoluteVibrationProcessingBlock processing block.
    /// </remarks>
    public sealed class DualBearingAbsoluteVibrationWizardViewModel :
        DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        #region Fields

        /// <summary>
        /// Orientation given to X when its slot holds no existing single channel.
        /// </summary>
        private static readonly SensorOrientationValue _xDefaultSensorOrientationValue =
            new SensorOrientationValue(new AngleValue(0, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention));

        /// <summary>
        /// Default for Y when its slot holds no existing single channel; with X at 0 a fresh pair
        /// starts 90 degrees apart, which passes the 30-degree check.
        /// </summary>
        private static readonly SensorOrientationValue _yDefaultSensorOrientationValue =
            new SensorOrientationValue(new AngleValue(90, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention));

        /// <summary>
        /// The constructor indexes this map by the X and Y families, so a family without an entry
        /// makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<SensorFamily, (string XsensorText, string YSensorText)>
            _sensorTextBySensorFamily
                =
                new()
                {
                    {
                        SensorFamilies.Accelerometers,
                        (Localization.Clients.Configurators.Wizard.NewProcessing.XAccelerometer,
                            Localization.Clients.Configurators.Wizard.NewProcessing.YAccelerometer
                        )
                    },
                    {
                        SensorFamilies.VelocitySensors, (
                            Localization.Clients.Configurators.Wizard.NewProcessing.XVelocitySensor,
                            Localization.Clients.Configurators.Wizard.NewProcessing.YVelocitySensor
                        )
                    }
                };

        #endregion Fields

        #region ChannelProcessing overrides

        /// <summary>
        ///     Get the channel X sensor chain family.
        /// </summary>
        public override SensorFamily ChannelXSensorFamily { get { return _xSensorFamily; } }

        /// <summary>
        /// Set once in the constructor from FamilyOne of the selected dual family.
        /// </summary>
        private readonly SensorFamily _xSensorFamily;

        /// <summary>
        ///     Get the channel Y sensor family.
        /// </summary>
        /// <value>The embedded SensorFamily.</value>
        public override SensorFamily ChannelYSensorFamily { get { return _ySensorFamily; } }

        /// <summary>
        /// Set once in the constructor from FamilyTwo of the selected dual family.
        /// </summary>
        private readonly SensorFamily _ySensorFamily;

        #endregion ChannelProcessing overrides

        #region Wizard Properties

        /// <summary>
        /// Taken from the X family's entry in the label map and fixed after construction.
        /// </summary>
        public string XProbeText { get; }

        /// <summary>
        /// Taken from the Y family's entry in the label map, using its Y text.
        /// </summary>
        public string YProbeText { get; }

        /// <summary>
        /// Get/Sets the Sensor orientation delta the value in degrees.
        /// </summary>
        [CustomValidation(typeof(DualBearingAbsoluteVibrationWizardViewModel), nameof(ValidateSensorOrientationDeltaInDegrees))]
        public float SensorOrientationDeltaInDegrees => DualChannelProperties?.SensorOrientationDeltaInDegrees ?? float.NaN;

        #endregion Wizard Properties

        #region Constructor

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        public DualBearingAbsoluteVibrationWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            // A selected processing whose family is not a DualProcessingBlockFamily fails here
            // with InvalidCastException.
            var twoSensorFamilies = (DualProcessingBlockFamily) parentViewModel.ModelToFill.SelectedProcessing.Family;
            if (!ProcessingBlockFamilies.TwoAccelerometers.Equals(twoSensorFamilies) &&
                !ProcessingBlockFamilies.TwoVelocities.Equals(twoSensorFamilies))
            {
                // Any other dual family stops construction before any state or channel property is
                // touched.
                throw new InvalidOperationException("Only two sensor families of Accelerometer and VelocitySensor are supported.");
            }

            // FamilyOne drives the X axis and FamilyTwo the Y axis for labels, orientation
            // defaults and descriptors.
            _xSensorFamily = twoSensorFamilies.FamilyOne;
            _ySensorFamily = twoSensorFamilies.FamilyTwo;

            XProbeText = _sensorTextBySensorFamily[_xSensorFamily].XsensorText;
            YProbeText = _sensorTextBySensorFamily[_ySensorFamily].YSensorText;

            // Replaces both channel items' Properties with clones, so the processing assignments
            // below land on those replacement objects.
            InitializeSensorOrientations();

            //Set the processing
            var channelProperties = (DualChannelProperties) parentViewModel.ModelToFill.ChannelProperties;
            // The processing block descriptor is looked up by each axis's own sensor family.
            channelProperties.ChannelItemX.Properties.SelectedProcessing =
                Mpc4g2BearingAbsoluteVibrationProcessingBlock.DescriptorsBySensorFamily[_xSensorFamily];
            channelProperties.ChannelItemY.Properties.SelectedProcessing =
                Mpc4g2BearingAbsoluteVibrationProcessingBlock.DescriptorsBySensorFamily[_ySensorFamily];
        }
        #endregion Constructor

        #region Wizard Validations

        /// <summary>
        /// Using !(x &gt;= 30) also fails NaN, which the property returns when
        /// DualChannelProperties is null. For example, 29.9 fails, 30 passes and NaN fails. The
        /// error is attached to SensorOrientationDeltaInDegrees so the view can show it at that
        /// field.
        /// </summary>
        public static ValidationResult ValidateSensorOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
        {
            return !(sensorOrientationDeltaInDegrees >= 30)
                ? new ValidationResult(Localization.Packages.Vm600.Base.XandYSensorOrientations30DegreesValidation, new[]
                {
                    nameof(SensorOrientationDeltaInDegrees)
                })
                : ValidationResult.Success;
        }

        #endregion Wizard Validations

        #region Overrides

        /// <summary>
        /// The delta is derived from DualChannelProperties, so after the base handles a channel
        /// change its value is re-announced and every rule is run again.
        /// </summary>
        protected override void HandleChannelChanged()
        {
            base.HandleChannelChanged();
            RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
            ValidateProperties();
        }

        /// <summary>
        /// Same refresh as for a channel change, but without calling the base implementation.
        /// </summary>
        protected override void HandleSensorOrientationDeltaInDegreesChanged()
        {
            RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
            ValidateProperties();
        }
        #endregion

        #region Methods

        /// <summary>
        /// For each axis, an existing single channel in the slot supplies its input channel's
        /// orientation. An empty slot, or an object that is not an ISingleChannel, falls back to
        /// the axis default.
        /// </summary>
        private void InitializeSensorOrientations()
        {
            // Each axis is edited on a copy that is then written back whole through the Properties
            // setter.
            var propertiesX = DualChannelProperties.ChannelItemX.Properties.Clone();
            propertiesX.SensorOrientation =
                (DualChannelProperties.ChannelItemX.Slot?.Object as ISingleChannel)?.InputChannel.SensorOrientation ??
                _xDefaultSensorOrientationValue;
            DualChannelProperties.ChannelItemX.Properties = propertiesX;

            var propertiesY = DualChannelProperties.ChannelItemY.Properties.Clone();
            propertiesY.SensorOrientation =
                (DualChannelProperties.ChannelItemY.Slot?.Object as ISingleChannel)?.InputChannel.SensorOrientation ??
                _yDefaultSensorOrientationValue;
            DualChannelProperties.ChannelItemY.Properties = propertiesY;
        }
        #endregion Methods
    }
}
