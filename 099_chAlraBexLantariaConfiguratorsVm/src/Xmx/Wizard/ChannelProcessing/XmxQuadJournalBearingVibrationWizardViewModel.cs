/*
 * Builds the journal bearing vibration wizard page over four channels. Channels A and C take
 * proximity probes for shaft relative processing, and B and D take accelerometers or velocity
 * sensors for bearing absolute processing. The constructor accepts only the two quad families that
 * combine proximity probes with one of those kinds. It derives the bearing family and its labels,
 * seeds orientations, and assigns each channel its processing block. The proximity-probe and
 * bearing-sensor deltas must truncate to 90, and the X-pair and Y-pair deltas to 0 or 180.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.NewProcessing;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing
{
  public sealed class XmxQuadJournalBearingVibrationWizardViewModel : QuadChannelWithSensorChainsSelectionWizardViewModel<XmxChannel, XmxNewChannelInformation>
  {
    /// <summary>
    /// These are fallback orientations: A and B use this X value of 0 degrees, and C and D use the
    /// Y value of 90. Untouched slots therefore give A–C a difference of 90 and A–B a difference of
    /// 0.
    /// </summary>
    private static readonly SensorOrientationValue _xDefaultSensorOrientationValue = new SensorOrientationValue(new AngleValue(0, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, mustBeTracked: true));

    private static readonly SensorOrientationValue _yDefaultSensorOrientationValue = new SensorOrientationValue(new AngleValue(90, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, mustBeTracked: true));

    /// <summary>
    /// Maps the bearing sensor family to its localized X and Y labels. Only these two families have
    /// entries, so any other FamilyTwo makes the constructor's lookup throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<SensorFamily, (string xLabel, string yLabel)> _bearingAbsoluteVibrationSensorTextBySensorFamily = new Dictionary<SensorFamily, (string, string)>
    {
      {
        SensorFamilies.Accelerometers,
        (XAccelerometer, YAccelerometer)
      },
      {
        SensorFamilies.VelocitySensors,
        (XVelocitySensor, YVelocitySensor)
      }
    };

    /// <summary>
    /// A and C report the proximity-probe family, while B and D report the bearing family fixed in
    /// the constructor.
    /// </summary>
    public override SensorFamily ChannelASensorFamily => ShaftRelativeVibrationSensorFamily;

    public override SensorFamily ChannelBSensorFamily => BearingAbsoluteVibrationSensorFamily;

    public override SensorFamily ChannelCSensorFamily => ShaftRelativeVibrationSensorFamily;

    public override SensorFamily ChannelDSensorFamily => BearingAbsoluteVibrationSensorFamily;

    public SensorFamily ShaftRelativeVibrationSensorFamily => SensorFamilies.ProximityProbes;

    /// <summary>
    /// Set once in the constructor from the quad family's FamilyTwo; it drives both the B/D sensor
    /// family and the two label texts.
    /// </summary>
    public SensorFamily BearingAbsoluteVibrationSensorFamily { get; }

    public string XBearingAbsoluteVibrationProbeText { get; }

    public string YBearingAbsoluteVibrationProbeText { get; }

    /// <summary>
    /// Each delta attribute names its validator by string, so renaming a Validate method must be
    /// matched here. NaN is returned while QuadChannelProperties is null.
    /// </summary>
    [CustomValidation(typeof(XmxQuadJournalBearingVibrationWizardViewModel), "ValidateProximityProbeSensorsOrientationDeltaInDegrees")]
    public float ProximityProbeSensorsOrientationDeltaInDegrees => QuadChannelProperties?.ProximityProbeSensorsOrientationDeltaInDegrees ?? float.NaN;

    [CustomValidation(typeof(XmxQuadJournalBearingVibrationWizardViewModel), "ValidateVelocityOrAccelerometerSensorsOrientationDeltaInDegrees")]
    public float VelocityOrAccelerometerSensorsOrientationDeltaInDegrees => QuadChannelProperties?.VelocityOrAccelerometerSensorsOrientationDeltaInDegrees ?? float.NaN;

    /// <summary>
    /// This delta must truncate to 0 or 180, not 90 like the two same-kind deltas above.
    /// </summary>
    [CustomValidation(typeof(XmxQuadJournalBearingVibrationWizardViewModel), "ValidateXProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees")]
    public float XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees => QuadChannelProperties?.XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees ?? float.NaN;

    [CustomValidation(typeof(XmxQuadJournalBearingVibrationWizardViewModel), "ValidateYProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees")]
    public float YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees => QuadChannelProperties?.YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees ?? float.NaN;

    public XmxQuadJournalBearingVibrationWizardViewModel(LantariaWizardViewModel<XmxNewChannelInformation> parentViewModel)
      : base(parentViewModel)
    {
      // Non-quad families fail this cast with InvalidCastException before the family check below.
      QuadProcessingBlockFamily quadProcessingBlockFamily = (QuadProcessingBlockFamily)parentViewModel.ModelToFill.SelectedProcessing.Family;
      // Only the proximity-probe-plus-accelerometer and proximity-probe-plus-velocity-sensor
      // families pass; every other quad family throws.
      if (!ProcessingBlockFamilies.QuadProximityProbesAndAccelerometers.Equals(quadProcessingBlockFamily) && !ProcessingBlockFamilies.QuadProximityProbesAndVelocitySensors.Equals(quadProcessingBlockFamily))
      {
        throw new InvalidOperationException("Invalid processing block family for the journal bearing vibration view model.");
      }
      BearingAbsoluteVibrationSensorFamily = quadProcessingBlockFamily.FamilyTwo;
      (string xLabel, string yLabel) sensorTexts = _bearingAbsoluteVibrationSensorTextBySensorFamily[BearingAbsoluteVibrationSensorFamily];
      XBearingAbsoluteVibrationProbeText = sensorTexts.xLabel;
      YBearingAbsoluteVibrationProbeText = sensorTexts.yLabel;
      // This runs after the base constructor because it uses the inherited QuadChannelProperties,
      // and after the family checks, so orientations are only touched for accepted families.
      InitializeSensorOrientations();
      QuadChannelProperties quadChannelProperties = (QuadChannelProperties)parentViewModel.ModelToFill.ChannelProperties;
      // Shaft relative processing goes on A and C and bearing absolute on B and D, matching the
      // sensor families those channels report.
      quadChannelProperties.ChannelItemA.Properties.SelectedProcessing = XmxShaftRelativeProcessingBlock.Descriptor;
      quadChannelProperties.ChannelItemB.Properties.SelectedProcessing = XmxBearingAbsoluteVibrationProcessingBlock.Descriptor;
      quadChannelProperties.ChannelItemC.Properties.SelectedProcessing = XmxShaftRelativeProcessingBlock.Descriptor;
      quadChannelProperties.ChannelItemD.Properties.SelectedProcessing = XmxBearingAbsoluteVibrationProcessingBlock.Descriptor;
    }

    public static ValidationResult ValidateProximityProbeSensorsOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
      // Truncation toward zero lets 90.4 pass, while 89.9 becomes 89 and fails.
      if ((int)sensorOrientationDeltaInDegrees != 90)
      {
        return new ValidationResult(Base.XandYProximityProbeSensorOrientations90DegreesValidation, new string[1] { "ProximityProbeSensorsOrientationDeltaInDegrees" });
      }
      return ValidationResult.Success;
    }

    /// <summary>
    /// Applies the same 90-degree rule to the bearing sensor pair, with its own message and member
    /// name.
    /// </summary>
    public static ValidationResult ValidateVelocityOrAccelerometerSensorsOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
      if ((int)sensorOrientationDeltaInDegrees != 90)
      {
        return new ValidationResult(Base.XandYVelocityOrAccelerometerSensorOrientations90DegreesValidation, new string[1] { "VelocityOrAccelerometerSensorsOrientationDeltaInDegrees" });
      }
      return ValidationResult.Success;
    }

    public static ValidationResult ValidateXProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
      // Only 0 and 180 after truncation pass. For example, -0.5 becomes 0 and 180.9 becomes 180,
      // so both are accepted, while 90 or 179.9 fail.
      if ((int)sensorOrientationDeltaInDegrees == 0 || (int)sensorOrientationDeltaInDegrees == 180)
      {
        return ValidationResult.Success;
      }
      return new ValidationResult(Base.XSensorOrientations0Or180DegreesValidation, new string[1] { "XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees" });
    }

    /// <summary>
    /// Mirrors the X check for the Y pair, reporting the Y message under the Y member name.
    /// </summary>
    public static ValidationResult ValidateYProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees(float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
      if ((int)sensorOrientationDeltaInDegrees == 0 || (int)sensorOrientationDeltaInDegrees == 180)
      {
        return ValidationResult.Success;
      }
      return new ValidationResult(Base.YSensorOrientations0Or180DegreesValidation, new string[1] { "YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees" });
    }

    /// <summary>
    /// Each of these four handlers announces its computed, get-only delta so bindings reread it,
    /// then calls ValidateProperties so the delta's error state follows the new value.
    /// </summary>
    protected override void HandleProximityProbeSensorsOrientationDeltaInDegreesChanged()
    {
      RaisePropertyChanged("ProximityProbeSensorsOrientationDeltaInDegrees");
      ValidateProperties();
    }

    protected override void HandleVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged()
    {
      RaisePropertyChanged("VelocityOrAccelerometerSensorsOrientationDeltaInDegrees");
      ValidateProperties();
    }

    protected override void HandleXProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged()
    {
      RaisePropertyChanged("XProximityProbeXVelocityOrAccelerometerSensorsOrientationDeltaInDegrees");
      ValidateProperties();
    }

    protected override void HandleYProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegreesChanged()
    {
      RaisePropertyChanged("YProximityProbeYVelocityOrAccelerometerSensorsOrientationDeltaInDegrees");
      ValidateProperties();
    }

    /// <summary>
    /// After base handling, all four selected sensor chains are re-announced, followed by one
    /// revalidation.
    /// </summary>
    protected override void HandleChannelChanged()
    {
      base.HandleChannelChanged();
      RaisePropertyChanged("SelectedSensorChainA");
      RaisePropertyChanged("SelectedSensorChainB");
      RaisePropertyChanged("SelectedSensorChainC");
      RaisePropertyChanged("SelectedSensorChainD");
      ValidateProperties();
    }

    /// <summary>
    /// Each channel's Properties is cloned, given its orientation and assigned back as a whole
    /// through the channel item's setter. A and B fall back to the X default, and C and D to the Y
    /// default, whenever their slot holds no ISingleChannel.
    /// </summary>
    private void InitializeSensorOrientations()
    {
      SingleChannelProperties channelAProperties = QuadChannelProperties.ChannelItemA.Properties.Clone();
      SingleChannelProperties channelAPropertiesToUpdate = channelAProperties;
      // If slot A holds an ISingleChannel, its input channel's orientation is reused; otherwise A
      // starts at 0 degrees.
      channelAPropertiesToUpdate.SensorOrientation = ((QuadChannelProperties.ChannelItemA.Slot?.Object is ISingleChannel { InputChannel: var inputChannelA }) ? inputChannelA.SensorOrientation : _xDefaultSensorOrientationValue);
      QuadChannelProperties.ChannelItemA.Properties = channelAProperties;
      SingleChannelProperties channelBProperties = QuadChannelProperties.ChannelItemB.Properties.Clone();
      SingleChannelProperties channelBPropertiesToUpdate = channelBProperties;
      // Channel B also uses the X default of 0, so with untouched slots A and B start 0 degrees
      // apart, which the X-pair rule accepts.
      channelBPropertiesToUpdate.SensorOrientation = ((QuadChannelProperties.ChannelItemB.Slot?.Object is ISingleChannel { InputChannel: var inputChannelB }) ? inputChannelB.SensorOrientation : _xDefaultSensorOrientationValue);
      QuadChannelProperties.ChannelItemB.Properties = channelBProperties;
      SingleChannelProperties channelCProperties = QuadChannelProperties.ChannelItemC.Properties.Clone();
      SingleChannelProperties channelCPropertiesToUpdate = channelCProperties;
      // Channel C switches to the Y default of 90 degrees, so two untouched proximity-probe slots
      // start 90 degrees apart.
      channelCPropertiesToUpdate.SensorOrientation = ((QuadChannelProperties.ChannelItemC.Slot?.Object is ISingleChannel { InputChannel: var inputChannelC }) ? inputChannelC.SensorOrientation : _yDefaultSensorOrientationValue);
      QuadChannelProperties.ChannelItemC.Properties = channelCProperties;
      SingleChannelProperties channelDProperties = QuadChannelProperties.ChannelItemD.Properties.Clone();
      SingleChannelProperties channelDPropertiesToUpdate = channelDProperties;
      // Channel D also takes 90, so B and D start 90 degrees apart and C and D start 0 apart,
      // which satisfies the remaining two rules.
      channelDPropertiesToUpdate.SensorOrientation = ((QuadChannelProperties.ChannelItemD.Slot?.Object is ISingleChannel { InputChannel: var inputChannelD }) ? inputChannelD.SensorOrientation : _yDefaultSensorOrientationValue);
      QuadChannelProperties.ChannelItemD.Properties = channelDProperties;
    }
  }
}
