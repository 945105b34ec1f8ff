/*
 * Builds the wizard page that pairs two proximity-probe channels, X and Y, into one dual shaft
 * relative processing. The constructor checks for the two-proximity-probe family and seeds each
 * channel's sensor orientation. It then gives both channels the single shaft relative block as
 * their own processing. Later, delta and channel changes trigger notifications and revalidation,
 * and validation requires the delta to truncate to 90.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing
{
  public sealed class XmxDualShaftRelativeVibrationWizardViewModel : DualChannelWithSensorChainsSelectionWizardViewModel<XmxChannel, XmxNewChannelInformation>
  {
    /// <summary>
    /// These are the fallbacks used when a slot holds no single channel. X starts at 90 degrees and
    /// Y at 0, so the two differ by 90.
    /// </summary>
    private static readonly SensorOrientationValue _xDefaultSensorOrientationValue = new SensorOrientationValue(new AngleValue(90, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, mustBeTracked: true));

    private static readonly SensorOrientationValue _yDefaultSensorOrientationValue = new SensorOrientationValue(new AngleValue(0, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, mustBeTracked: true));

    public override SensorFamily ChannelXSensorFamily => SensorFamilies.ProximityProbes;

    public override SensorFamily ChannelYSensorFamily => SensorFamilies.ProximityProbes;

    /// <summary>
    /// The attribute looks up its validator by this method name at runtime, so renaming the method
    /// must be matched here. NaN is returned while no dual channel properties exist.
    /// </summary>
    [CustomValidation(typeof(XmxDualShaftRelativeVibrationWizardViewModel), "ValidateSensorOrientationDeltaInDegrees")]
    public float SensorOrientationDeltaInDegrees => DualChannelProperties?.SensorOrientationDeltaInDegrees ?? float.NaN;

    public XmxDualShaftRelativeVibrationWizardViewModel(LantariaWizardViewModel<XmxNewChannelInformation> parentViewModel)
      : base(parentViewModel)
    {
      // A non-dual family fails this cast with InvalidCastException before the family check can
      // report it.
      DualProcessingBlockFamily dualProcessingBlockFamily = (DualProcessingBlockFamily)parentViewModel.ModelToFill.SelectedProcessing.Family;
      if (!ProcessingBlockFamilies.TwoProximityProbes.Equals(dualProcessingBlockFamily))
      {
        throw new InvalidOperationException("Invalid processing block family for the channel processing wizard view model.");
      }
      // This runs after the base constructor because it reads the inherited DualChannelProperties.
      InitializeSensorOrientations();
      DualChannelProperties dualChannelProperties = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;
      // Both channels of the pair get the single-channel shaft relative block. Because this runs
      // after InitializeSensorOrientations, it writes to whichever Properties object each channel
      // item holds at that point.
      dualChannelProperties.ChannelItemX.Properties.SelectedProcessing = XmxShaftRelativeProcessingBlock.Descriptor;
      dualChannelProperties.ChannelItemY.Properties.SelectedProcessing = XmxShaftRelativeProcessingBlock.Descriptor;
    }

    public static ValidationResult ValidateSensorOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
      // The float is truncated toward zero first, so 90.7 passes while 89.9 becomes 89 and fails.
      if ((int)sensorOrientationDeltaInDegrees != 90)
      {
        return new ValidationResult(Base.XandYSensorOrientations90DegreesValidation, new string[1] { "SensorOrientationDeltaInDegrees" });
      }
      return ValidationResult.Success;
    }

    /// <summary>
    /// The delta is a get-only computed property, so bindings learn of the change only through this
    /// notification; validation runs afterwards.
    /// </summary>
    protected override void HandleSensorOrientationDeltaInDegreesChanged()
    {
      RaisePropertyChanged("SensorOrientationDeltaInDegrees");
      ValidateProperties();
    }

    /// <summary>
    /// Base handling runs first, then SelectedSensorChain is re-announced and validation rerun.
    /// </summary>
    protected override void HandleChannelChanged()
    {
      base.HandleChannelChanged();
      RaisePropertyChanged("SelectedSensorChain");
      ValidateProperties();
    }

    /// <summary>
    /// Each channel's Properties is cloned, given an orientation and assigned back as a whole. The
    /// change therefore goes through the channel item's Properties setter instead of editing the
    /// old object in place.
    /// </summary>
    private void InitializeSensorOrientations()
    {
      SingleChannelProperties channelXProperties = DualChannelProperties.ChannelItemX.Properties.Clone();
      SingleChannelProperties channelXPropertiesToUpdate = channelXProperties;
      // If the slot's object is an ISingleChannel, its input channel's orientation is kept. An
      // empty slot or any other object gets the X default of 90 degrees.
      channelXPropertiesToUpdate.SensorOrientation = ((DualChannelProperties.ChannelItemX.Slot?.Object is ISingleChannel { InputChannel: var inputChannelX }) ? inputChannelX.SensorOrientation : _xDefaultSensorOrientationValue);
      DualChannelProperties.ChannelItemX.Properties = channelXProperties;
      SingleChannelProperties channelYProperties = DualChannelProperties.ChannelItemY.Properties.Clone();
      SingleChannelProperties channelYPropertiesToUpdate = channelYProperties;
      channelYPropertiesToUpdate.SensorOrientation = ((DualChannelProperties.ChannelItemY.Slot?.Object is ISingleChannel { InputChannel: var inputChannelY }) ? inputChannelY.SensorOrientation : _yDefaultSensorOrientationValue);
      DualChannelProperties.ChannelItemY.Properties = channelYProperties;
    }
  }
}
