/*
 * Maps each XMX input id to one of the static input/output identifiers on XmxBusDefinition. The
 * sixteen dynamic inputs map one to one onto the dynamic channels, and the four auxiliary inputs
 * map onto the tacho channels. Any other value is rejected with an exception.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Bus
{
    public static class XmxBusHelper
    {
        /// <summary>
        /// A pure lookup with no state, so every call with the same id returns the same identifier.
        /// </summary>
        public static InputOutputIdentifier GetInputOutputIdentifier(XmxInputId inputId)
        {
            switch (inputId)
            {
                case XmxInputId.DynInput1:
                    return XmxBusDefinition.DynamicInputChannel1;
                case XmxInputId.DynInput2:
                    return XmxBusDefinition.DynamicInputChannel2;
                case XmxInputId.DynInput3:
                    return XmxBusDefinition.DynamicInputChannel3;
                case XmxInputId.DynInput4:
                    return XmxBusDefinition.DynamicInputChannel4;
                case XmxInputId.DynInput5:
                    return XmxBusDefinition.DynamicInputChannel5;
                case XmxInputId.DynInput6:
                    return XmxBusDefinition.DynamicInputChannel6;
                case XmxInputId.DynInput7:
                    return XmxBusDefinition.DynamicInputChannel7;
                case XmxInputId.DynInput8:
                    return XmxBusDefinition.DynamicInputChannel8;
                case XmxInputId.DynInput9:
                    return XmxBusDefinition.DynamicInputChannel9;
                case XmxInputId.DynInput10:
                    return XmxBusDefinition.DynamicInputChannel10;
                case XmxInputId.DynInput11:
                    return XmxBusDefinition.DynamicInputChannel11;
                case XmxInputId.DynInput12:
                    return XmxBusDefinition.DynamicInputChannel12;
                case XmxInputId.DynInput13:
                    return XmxBusDefinition.DynamicInputChannel13;
                case XmxInputId.DynInput14:
                    return XmxBusDefinition.DynamicInputChannel14;
                case XmxInputId.DynInput15:
                    return XmxBusDefinition.DynamicInputChannel15;
                case XmxInputId.DynInput16:
                    return XmxBusDefinition.DynamicInputChannel16;
                // Auxiliary inputs have no channels of their own and resolve to the tacho channels
                // with the same number, for example AuxInput3 gives TachoInputChannel3.
                case XmxInputId.AuxInput1:
                    return XmxBusDefinition.TachoInputChannel1;
                case XmxInputId.AuxInput2:
                    return XmxBusDefinition.TachoInputChannel2;
                case XmxInputId.AuxInput3:
                    return XmxBusDefinition.TachoInputChannel3;
                case XmxInputId.AuxInput4:
                    return XmxBusDefinition.TachoInputChannel4;
                // Reached for any enum member not listed above and for integers cast to XmxInputId
                // that match no member, so a new input id needs a case here before it can be
                // resolved.
                default:
                    throw new ArgumentOutOfRangeException(nameof(inputId), "inputId not managed");
            }
        }
    }
}
