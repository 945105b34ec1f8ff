/*
 * Drives the wizard page for a dual X/Y channel pair set up for two accelerometers or two velocity
 * sensors. The constructor checks the selected dual processing family and takes both sensor
 * families and their display labels from it. It then seeds each channel's sensor orientation and
 * puts the bearing absolute vibration descriptor on both channels. The X/Y orientation difference
 * is exposed as a validated property that must truncate to exactly 90 degrees. Both change
 * handlers re-raise that property and revalidate, so the page follows edits to the channels or to
 * the orientations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.NewProcessing;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing;

public sealed class XmxDualBearingAbsoluteVibrationWizardViewModel
        : DualChannelWithSensorChainsSelectionWizardViewModel<XmxChannel, XmxNewChannelInformation>
{
    /// <summary>
    /// X falls back to this value when its slot holds no ISingleChannel. With the Y default of 90
    /// degrees, two fresh slots start 90 degrees apart, which is the spacing the validator
    /// requires.
    /// </summary>
    private static readonly SensorOrientationValue _xDefaultSensorOrientationValue = new SensorOrientationValue(0f.Degrees(), false);
    private static readonly SensorOrientationValue _yDefaultSensorOrientationValue = new SensorOrientationValue(90f.Degrees(), false);

    /// <summary>
    /// Keyed by sensor family, where Item1 is the X label and Item2 the Y label. A family missing
    /// from this map makes the constructor's indexer throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<SensorFamily, (string, string)> _sensorTextBySensorFamily =
        new Dictionary<SensorFamily, (string, string)>
        {
            {SensorFamilies.Accelerometers, (XAccelerometer, YAccelerometer)},
            {SensorFamilies.VelocitySensors, (XVelocitySensor, YVelocitySensor)}
        };

    public override SensorFamily ChannelXSensorFamily { get; }

    public override SensorFamily ChannelYSensorFamily { get; }

    public string XProbeText { get; }

    public string YProbeText { get; }

    /// <summary>
    /// Yields NaN when DualChannelProperties is null and otherwise the value held by the channel
    /// properties. The CustomValidation attribute ties it to the static check below.
    /// </summary>
    [CustomValidation(typeof(XmxDualBearingAbsoluteVibrationWizardViewModel), nameof(ValidateSensorOrientationDeltaInDegrees))]
    public float SensorOrientationDeltaInDegrees => DualChannelProperties?.SensorOrientationDeltaInDegrees ?? float.NaN;

    public XmxDualBearingAbsoluteVibrationWizardViewModel(LantariaWizardViewModel<XmxNewChannelInformation> parentViewModel)
        : base(parentViewModel)
    {
        // This is a direct cast, so a family that is not a DualProcessingBlockFamily throws
        // InvalidCastException before the family check runs.
        var dualProcessingBlockFamily = (DualProcessingBlockFamily)parentViewModel.ModelToFill.SelectedProcessing.Family;

        if (ProcessingBlockFamilies.TwoAccelerometers.Equals(dualProcessingBlockFamily) is false &&
            ProcessingBlockFamilies.TwoVelocities.Equals(dualProcessingBlockFamily) is false)
        {
            throw new InvalidOperationException("This view model is only for dual x/y views");
        }

        ChannelXSensorFamily = dualProcessingBlockFamily.FamilyOne;
        ChannelYSensorFamily = dualProcessingBlockFamily.FamilyTwo;
        // X takes Item1 from its family's entry and Y takes Item2 from its own entry. The two
        // labels therefore differ even when both channels share one family.
        XProbeText = _sensorTextBySensorFamily[ChannelXSensorFamily].Item1;
        YProbeText = _sensorTextBySensorFamily[ChannelYSensorFamily].Item2;

        // The descriptor assignments below come after this step, so they are made on whatever
        // Properties objects the channel items hold once the orientations are set.
        InitializeSensorOrientations();

        var dualChannelProperties = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;
        dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
            XmxBearingAbsoluteVibrationProcessingBlock.Descriptor;
        dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
            XmxBearingAbsoluteVibrationProcessingBlock.Descriptor;
    }

    public static ValidationResult? ValidateSensorOrientationDeltaInDegrees(
        float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
        // The cast truncates toward zero: 90.7 gives 90 and passes, while 89.9 gives 89 and fails.
        // Only values from 90 up to but not including 91 pass.
        if ((int)sensorOrientationDeltaInDegrees != 90)
        {
            return new ValidationResult(
                XandYSensorOrientations90DegreesValidation,
                new[] { nameof(SensorOrientationDeltaInDegrees) });
        }

        return ValidationResult.Success;
    }

    protected override void HandleChannelChanged()
    {
        base.HandleChannelChanged();
        // Base handling runs first. The delta is then re-announced and all properties revalidated,
        // because the delta is read from the channel properties that a channel change affects.
        RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
        ValidateProperties();
    }

    protected override void HandleSensorOrientationDeltaInDegreesChanged()
    {
        // This handler runs for changes to the delta itself and does not call the base handler.
        RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
        ValidateProperties();
    }

    /// <summary>
    /// For X and then Y, copies the current properties and takes the orientation from the slot's
    /// existing single channel when there is one, else from the static default. The copy is then
    /// assigned back as a whole.
    /// </summary>
    private void InitializeSensorOrientations()
    {
        var propertiesFromSlotX = DualChannelProperties.ChannelItemX.Properties.Clone();
        // A null Slot and a slot object that is not an ISingleChannel both fall through to the
        // default.
        propertiesFromSlotX.SensorOrientation =
            DualChannelProperties.ChannelItemX.Slot?.Object is ISingleChannel singleChannel ?
            singleChannel.InputChannel.SensorOrientation :
            _xDefaultSensorOrientationValue;
        DualChannelProperties.ChannelItemX.Properties = propertiesFromSlotX;

        var propertiesFromSlotY = DualChannelProperties.ChannelItemY.Properties.Clone();
        propertiesFromSlotY.SensorOrientation =
            DualChannelProperties.ChannelItemY.Slot?.Object is ISingleChannel singleChannelY ?
            singleChannelY.InputChannel.SensorOrientation :
            _yDefaultSensorOrientationValue;
        DualChannelProperties.ChannelItemY.Properties = propertiesFromSlotY;
    }
}
