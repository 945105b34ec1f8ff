/*
 * Sets up the wizard step for dual-channel absolute vibration. The X channel takes a proximity
 * probe, and the Y channel takes the second sensor family of the selected processing, an
 * accelerometer or a velocity sensor. The constructor checks the chosen processing family and
 * keeps its second family for ChannelYSensorFamily and the Y caption. It then seeds both channels'
 * sensor orientations and assigns the X and Y processing descriptors. When the channel or the
 * orientation delta changes, the overrides re-raise SensorOrientationDeltaInDegrees and revalidate
 * it, so the 0-or-180-degree rule is checked against the current value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.NewProcessing;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
	public sealed class DualShaftAbsoluteVibrationWizardViewModel : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
	{
		#region prop

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelXSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelYSensorFamily
		    => _ySensorFamily;

		public string YProbeText { get; }

		/// <summary>
		/// Reads the delta held by the dual channel properties and falls back to NaN when they are
		/// null; the attribute sends validation to the static method below.
		/// </summary>
		[CustomValidation(typeof(DualShaftAbsoluteVibrationWizardViewModel), nameof(ValidateSensorOrientationDeltaInDegrees))]
		public float SensorOrientationDeltaInDegrees
			=> DualChannelProperties?.SensorOrientationDeltaInDegrees ?? float.NaN;

		#endregion prop

		#region constructors

		public DualShaftAbsoluteVibrationWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel) : base(parentViewModel)
		{
			var processingDescriptor = parentViewModel.ModelToFill.SelectedProcessing.Family;

			// A selected family that is not a dual processing block family fails this cast with
			// InvalidCastException, before the family check is reached.
			var dualProcessingDescriptor = (Lantaria.Common.Configuration.Hardware.Descriptor.DualProcessingBlockFamily)processingDescriptor;

			if (!Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockFamilies.ProximityProbeAndAccelerometer.Equals(dualProcessingDescriptor) &&
				!Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockFamilies.ProximityProbeAndVelocitySensor.Equals(dualProcessingDescriptor))
			{
				throw new System.InvalidOperationException();
			}

			// The Y sensor family is taken from FamilyTwo; the caption lookup on the next line
			// throws KeyNotFoundException if it is neither accelerometers nor velocity sensors.
			_ySensorFamily = dualProcessingDescriptor.FamilyTwo;
			YProbeText = _ySensorTextBySensorFamily[_ySensorFamily];

			// Runs after the base constructor, because it reads DualChannelProperties from the
			// base class, and before the processing descriptors are assigned.
			InitializeSensorOrientations();

			var dualChannelProperty = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;

			dualChannelProperty.ChannelItemX.Properties.SelectedProcessing = Mpc4g2ShaftRelativeProcessingBlock.Descriptor;

			// Chooses the Y descriptor by the same sensor family, so Y processing matches the
			// sensor family that passed the check above.
			dualChannelProperty.ChannelItemY.Properties.SelectedProcessing = Mpc4g2BearingAbsoluteVibrationProcessingBlock.DescriptorsBySensorFamily[_ySensorFamily];
		}

		#endregion constructors

		#region methods

		/// <summary>
		/// The int cast truncates toward zero, so any value whose integer part is 0 or 180 passes:
		/// -0.9, 0.7 and 180.9 succeed, while 179.9 becomes 179 and fails.
		/// </summary>
		public static ValidationResult ValidateSensorOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
		{
			if ((int)sensorOrientationDeltaInDegrees == 0 ||
				(int)sensorOrientationDeltaInDegrees == 180)
			{
				return ValidationResult.Success;
			}

			// cSpell: disable-next-line
			return new ValidationResult(Base.XandYSensorOrientations0Or180DegreesValidation, new[] { nameof(SensorOrientationDeltaInDegrees) });
		}

		#endregion methods

		#region private

		protected override void HandleChannelChanged()
		{
			// Lets the base class handle the new channel first, then refreshes the delta binding
			// and reruns validation on the updated value.
			base.HandleChannelChanged();

			RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
			ValidateProperties();
		}

		protected override void HandleSensorOrientationDeltaInDegreesChanged()
		{
			RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
			ValidateProperties();
		}

		private void InitializeSensorOrientations()
		{
			// Each channel gets a cloned properties object. Its orientation comes from the input
			// channel of the slot's single channel, or is 0 degrees when the slot, its object or
			// the cast yields null. The clone is then assigned back to the channel item.
			var singleChannelProperties = DualChannelProperties.ChannelItemX.Properties.Clone();
			singleChannelProperties.SensorOrientation = (DualChannelProperties.ChannelItemX.Slot?.Object as Lantaria.Common.Configuration.ISingleChannel)?.InputChannel.SensorOrientation ?? _xDefaultSensorOrientationValue;
			DualChannelProperties.ChannelItemX.Properties = singleChannelProperties;

			singleChannelProperties = DualChannelProperties.ChannelItemY.Properties.Clone();
			singleChannelProperties.SensorOrientation = (DualChannelProperties.ChannelItemY.Slot?.Object as Lantaria.Common.Configuration.ISingleChannel)?.InputChannel.SensorOrientation ?? _yDefaultSensorOrientationValue;
			DualChannelProperties.ChannelItemY.Properties = singleChannelProperties;
		}

		#endregion private

		#region data

		/// <summary>
		/// Set once in the constructor from FamilyTwo of the selected processing family.
		/// </summary>
		private readonly Lantaria.Common.Configuration.Sensors.SensorFamily _ySensorFamily;

		private static readonly Units.SensorOrientationValue _xDefaultSensorOrientationValue = new(0.0f.Deg(), false);
		private static readonly Units.SensorOrientationValue _yDefaultSensorOrientationValue = new(0.0f.Deg(), false);

		/// <summary>
		/// Keys cover only the two accepted Y families; the captions come from the statically
		/// imported localization class.
		/// </summary>
		private static readonly Dictionary<Lantaria.Common.Configuration.Sensors.SensorFamily, string> _ySensorTextBySensorFamily = new()
		{
			{ Lantaria.Common.Configuration.Sensors.SensorFamilies.Accelerometers, Accelerometer },
			{ Lantaria.Common.Configuration.Sensors.SensorFamilies.VelocitySensors, VelocitySensor }
		};

		#endregion data
	}
}
