/*
 * Drives the wizard page for a dual pair whose X channel is a proximity probe and whose Y channel
 * is an accelerometer or a velocity sensor. The constructor rejects any other dual processing
 * family and keeps the Y family and its label. It then seeds both sensor orientations and gives X
 * the shaft relative descriptor and Y the bearing absolute vibration descriptor. The X/Y
 * orientation difference is exposed as a validated property that must truncate to 0 or 180
 * degrees. Both change handlers re-raise that property and revalidate.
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
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing;

public sealed class XmxDualShaftAbsoluteVibrationWizardViewModel
        : DualChannelWithSensorChainsSelectionWizardViewModel<XmxChannel, XmxNewChannelInformation>
{
    /// <summary>
    /// Both defaults are 0 degrees, so two slots without existing channels start with no angular
    /// offset, which the 0-or-180 validator accepts.
    /// </summary>
    private static readonly SensorOrientationValue _xDefaultSensorOrientationValue = new SensorOrientationValue(0f.Degrees(), false);
    private static readonly SensorOrientationValue _yDefaultSensorOrientationValue = new SensorOrientationValue(0f.Degrees(), false);

    /// <summary>
    /// Only the Y label varies with the family. A family that is not in this map throws
    /// KeyNotFoundException in the constructor.
    /// </summary>
    private static readonly Dictionary<SensorFamily, string> _ySensorTextBySensorFamily =
        new Dictionary<SensorFamily, string>
        {
            {SensorFamilies.Accelerometers, Accelerometer},
            {SensorFamilies.VelocitySensors, VelocitySensor}
        };

    private readonly SensorFamily _ySensorFamily;

    /// <summary>
    /// X is fixed to proximity probes whatever family is selected; only Y comes from the family's
    /// FamilyTwo.
    /// </summary>
    public override SensorFamily ChannelXSensorFamily => SensorFamilies.ProximityProbes;
    public override SensorFamily ChannelYSensorFamily => _ySensorFamily;
    public string YProbeText { get; }

    [CustomValidation(typeof(XmxDualShaftAbsoluteVibrationWizardViewModel), nameof(ValidateSensorOrientationDeltaInDegrees))]
    public float SensorOrientationDeltaInDegrees => DualChannelProperties?.SensorOrientationDeltaInDegrees ?? float.NaN;

    public XmxDualShaftAbsoluteVibrationWizardViewModel(LantariaWizardViewModel<XmxNewChannelInformation> parentViewModel)
        : base(parentViewModel)
    {
        // This is a direct cast, so a family that is not a DualProcessingBlockFamily throws
        // InvalidCastException before the family check.
        var dualProcessingBlockFamily = (DualProcessingBlockFamily)parentViewModel.ModelToFill.SelectedProcessing.Family;
        if (ProcessingBlockFamilies.ProximityProbeAndAccelerometer.Equals(dualProcessingBlockFamily) is false &&
            ProcessingBlockFamilies.ProximityProbeAndVelocitySensor.Equals(dualProcessingBlockFamily) is false)
        {
            throw new InvalidOperationException("This view model is only for proximity probe absolute xy views");
        }

        _ySensorFamily = dualProcessingBlockFamily.FamilyTwo;
        YProbeText = _ySensorTextBySensorFamily[_ySensorFamily];

        InitializeSensorOrientations();

        var dualChannelProperties = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;
        // X and Y get different descriptors: shaft relative for the probe and bearing absolute
        // vibration for the second sensor. Both are set after the orientations have been seeded.
        dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
            XmxShaftRelativeProcessingBlock.Descriptor;
        dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
            XmxBearingAbsoluteVibrationProcessingBlock.Descriptor;
    }

    public static ValidationResult? ValidateSensorOrientationDeltaInDegrees(
        float sensorOrientationDeltaInDegrees, ValidationContext validationContext)
    {
        // The cast truncates toward zero: 180.6 gives 180 and passes, while 179.9 gives 179 and
        // fails. Anything strictly between -1 and 1 truncates to 0 and also passes, so -0.5 is
        // accepted.
        if ((int)sensorOrientationDeltaInDegrees == 0 || (int)sensorOrientationDeltaInDegrees == 180)
        {
            return ValidationResult.Success;
        }

        return new ValidationResult(
            XandYSensorOrientations0Or180DegreesValidation,
            new[] { nameof(SensorOrientationDeltaInDegrees) });
    }

    protected override void HandleChannelChanged()
    {
        // Base handling runs first. The delta is then re-announced and revalidated, because it is
        // read from the channel properties that the change affects.
        base.HandleChannelChanged();
        RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
        ValidateProperties();
    }

    protected override void HandleSensorOrientationDeltaInDegreesChanged()
    {
        // This handler runs for changes to the delta itself and skips the base handler.
        RaisePropertyChanged(nameof(SensorOrientationDeltaInDegrees));
        ValidateProperties();
    }

    /// <summary>
    /// For X and then Y, copies the properties and sets the orientation from the slot's existing
    /// single channel, or from the 0-degree default when the slot is null or holds no
    /// ISingleChannel. The copy is then assigned back as a whole.
    /// </summary>
    private void InitializeSensorOrientations()
    {
        var propertiesFromSlotX = DualChannelProperties.ChannelItemX.Properties.Clone();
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
