/*
 * Sets up the wizard step for dual-channel shaft relative vibration, where X and Y both take
 * proximity probes and use the shaft relative processing descriptor. The constructor accepts only
 * the two-proximity-probe processing family. It seeds each channel's sensor orientation from its
 * slot, or from defaults of 90 degrees for X and 0 degrees for Y, and then assigns the
 * descriptors. Channel and orientation changes re-raise SensorOrientationDeltaInDegrees and check
 * it against a minimum of 30 degrees.
 */
using System.ComponentModel.DataAnnotations;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
	public sealed class DualShaftRelativeVibrationWizardViewModel : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
	{
		#region prop

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelXSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelYSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		/// <summary>
		/// Yields NaN when the dual channel properties are null, and the validator below rejects
		/// NaN.
		/// </summary>
		[CustomValidation(typeof(DualShaftRelativeVibrationWizardViewModel), nameof(ValidateSensorOrientationDeltaInDegrees))]
		public float SensorOrientationDeltaInDegrees
			=> DualChannelProperties?.SensorOrientationDeltaInDegrees ?? float.NaN;

		#endregion prop

		#region constructors

		public DualShaftRelativeVibrationWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel) : base(parentViewModel)
		{
			var processingDescriptor = parentViewModel.ModelToFill.SelectedProcessing.Family;

			// A family that is not a dual processing block family fails this cast with
			// InvalidCastException.
			var dualProcessingDescriptor = (Lantaria.Common.Configuration.Hardware.Descriptor.DualProcessingBlockFamily)processingDescriptor;

			if (!Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockFamilies.TwoProximityProbes.Equals(dualProcessingDescriptor))
			{
				throw new System.InvalidOperationException();
			}

			// Needs DualChannelProperties from the base constructor, and runs before the
			// descriptors are assigned.
			InitializeSensorOrientations();

			var dualChannelProperty = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;

			dualChannelProperty.ChannelItemX.Properties.SelectedProcessing = Mpc4g2ShaftRelativeProcessingBlock.Descriptor;

			dualChannelProperty.ChannelItemY.Properties.SelectedProcessing = Mpc4g2ShaftRelativeProcessingBlock.Descriptor;
		}

		#endregion constructors

		#region methods

		public static ValidationResult ValidateSensorOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
		{
			// The comparison is negated so that NaN also fails, because every comparison with NaN
			// is false: 29.9 and NaN fail, while 30.0 and 45 pass.
			if (!(sensorOrientationDeltaInDegrees >= 30.0f))
			{
				// cSpell: disable-next-line
				return new ValidationResult(Base.XandYSensorOrientations30DegreesValidation, new[] { nameof(SensorOrientationDeltaInDegrees) });
			}

			return ValidationResult.Success;
		}

		#endregion methods

		#region private

		/// <summary>
		/// Used only when a channel's slot yields no single channel to take an orientation from.
		/// </summary>
		private static readonly Units.SensorOrientationValue _xDefaultSensorOrientationValue = new(90.0f.Deg(), false);
		private static readonly Units.SensorOrientationValue _yDefaultSensorOrientationValue = new(0.0f.Deg(), false);

		protected override void HandleSensorOrientationDeltaInDegreesChanged()
		{
			RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
			ValidateProperties();
		}

		protected override void HandleChannelChanged()
		{
			base.HandleChannelChanged();

			RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
			ValidateProperties();
		}

		private void InitializeSensorOrientations()
		{
			// Works on a clone and assigns it back, so the channel item receives a new properties
			// object holding the slot's orientation or the default.
			var singleChannelProperties = DualChannelProperties.ChannelItemX.Properties.Clone();
			singleChannelProperties.SensorOrientation = (DualChannelProperties.ChannelItemX.Slot?.Object as Lantaria.Common.Configuration.ISingleChannel)?.InputChannel.SensorOrientation ?? _xDefaultSensorOrientationValue;
			DualChannelProperties.ChannelItemX.Properties = singleChannelProperties;

			singleChannelProperties = DualChannelProperties.ChannelItemY.Properties.Clone();
			singleChannelProperties.SensorOrientation = (DualChannelProperties.ChannelItemY.Slot?.Object as Lantaria.Common.Configuration.ISingleChannel)?.InputChannel.SensorOrientation ?? _yDefaultSensorOrientationValue;
			DualChannelProperties.ChannelItemY.Properties = singleChannelProperties;
		}

		#endregion private
	}
}
