/*
 * Validation rule that reports an activation error when a dynamic input channel reference points
 * to a VM600 channel on another device whose data cannot reach the referencing device over the
 * rack system bus. The constructor sets the value getter to the referenced channel and
 * IsApplicableInternal as the filter, so Validate only runs for cross-device references whose
 * referenced channel has bus connections. Validate looks up the connection that the referenced
 * channel uses, asks the bus agent for the possible data connections into the referencing device,
 * and passes only if one of them uses the same lines. The error message receives four names after
 * the base arguments.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.InputChannels.ValidationRules
{
    /// <summary>
    /// Validation rule for common issues regarding:
    /// <see cref="IXmxInputChannel"/> -> <see cref="XmxDynamicInputChannelReference"/> references.
    /// </summary>
    public class CompatibleDataSharingRule : ValidationRule<XmxDynamicInputChannelReference, IVm600DynamicInputChannel>
    {
        public CompatibleDataSharingRule()
            : base(ValidationResultLevel.ActivationError, _ => Localization.Packages.Vm600.Xmx.IncompatibleReferencedDynamicDataChannel,
                c => c.Vm600DynamicInputChannel, IsApplicableInternal, null)
        {
        }

        public override bool Validate(XmxDynamicInputChannelReference dynamicInputChannel,
            ValidationContext validationContext,
            out ValidationResult error)
        {
            var vm600DynamicInputChannelToValidate = ValueGetter(dynamicInputChannel);
            // When no connection comes back for the referenced channel, control falls through to
            // the failure result at the end.
            if (Vm600BusAgent.TryGetConnection(vm600DynamicInputChannelToValidate.Device.Rack.SystemBusUsage,
                vm600DynamicInputChannelToValidate, out var connectionUsageOfInvalidatedChannel))
            {
                // Possible connections are computed for the referencing node's own identifier and
                // device, then materialized once with ToList before the line check.
                var ioIdentifier = InputOutputIdentifierRegistry.Instance.GetIdentifier(
                    dynamicInputChannel);
                var device = dynamicInputChannel.Device;
                var possibleDataConnections = Vm600BusAgent.GetPossibleDataConnections(
                    device.Rack.SystemBusUsage, false, device, ioIdentifier).ToList();
                    
                // One match is enough: it means the referencing device can receive data on the
                // same lines the referenced channel already uses.
                var atLeastOnePdcSharesItsLinesWithTheInputChannel = possibleDataConnections
                    .Any(pdc => pdc.UseSameLinesAs(connectionUsageOfInvalidatedChannel));

                if (!atLeastOnePdcSharesItsLinesWithTheInputChannel)
                {
                    error = GenerateResult(dynamicInputChannel);
                    return false;
                }

                // A null error together with true marks the reference as valid.
                error = null;
                return true;
            }

            error = GenerateResult(dynamicInputChannel);
            return false;
        }

        protected override void PopulateErrorMessageArgument(XmxDynamicInputChannelReference validable,
            ValidationResultSource validationSource, ValidationResultSource valueSource,
            List<object> errorMessageArguments)
        {
            // Base arguments come first, so the names added here follow them in this order:
            // referenced device, referencing device, referenced channel, referencing channel.
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource,
                errorMessageArguments);
            errorMessageArguments.Add(
                validable.Vm600DynamicInputChannel.Device.Name);
            errorMessageArguments.Add(validable.Device.Name);
            errorMessageArguments.Add(validable.Vm600DynamicInputChannel.Channel.Name);
            errorMessageArguments.Add(validable.Channel.Name);
        }

        private static bool IsApplicableInternal(XmxDynamicInputChannelReference node)
        {
            // ReferenceEquals compares device instances, so the rule is skipped when both channels
            // belong to the same device object.
            var isSameDevice = ReferenceEquals(node.Device, node.Vm600DynamicInputChannel.Device);
            
            var hasDataConnections = Vm600BusAgent.HasConnections(
                node.Vm600DynamicInputChannel.Device.Rack.SystemBusUsage,
                node.Vm600DynamicInputChannel);

            // Both conditions must hold: a cross-device reference whose referenced channel has no
            // bus connections is not checked by this rule.
            return !isSameDevice && hasDataConnections;
        }
    }
}
