/*
 * Maps each XmxInputId to short string codes through two static lookup tables, each exposed as an
 * extension method on the id. The first table covers sixteen dynamic and four auxiliary inputs,
 * while the second covers only the sixteen dynamic ones. Both lookups use the dictionary indexer,
 * so an id missing from a table throws KeyNotFoundException instead of returning null.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public static class InputChannelExtensions
    {
        /// <summary>
        /// Codes for the sixteen dynamic inputs start with _dI and codes for the four auxiliary
        /// inputs start with _aI; the number in each code matches the number in the enum member
        /// name.
        /// </summary>
        private static readonly Dictionary<XmxInputId, string> _channelDeviceNames =
            new Dictionary<XmxInputId, string>
            {
                {XmxInputId.DynInput1, "_dI1"},
                {XmxInputId.DynInput2, "_dI2"},
                {XmxInputId.DynInput3, "_dI3"},
                {XmxInputId.DynInput4, "_dI4"},
                {XmxInputId.DynInput5, "_dI5"},
                {XmxInputId.DynInput6, "_dI6"},
                {XmxInputId.DynInput7, "_dI7"},
                {XmxInputId.DynInput8, "_dI8"},
                {XmxInputId.DynInput9, "_dI9"},
                {XmxInputId.DynInput10, "_dI10"},
                {XmxInputId.DynInput11, "_dI11"},
                {XmxInputId.DynInput12, "_dI12"},
                {XmxInputId.DynInput13, "_dI13"},
                {XmxInputId.DynInput14, "_dI14"},
                {XmxInputId.DynInput15, "_dI15"},
                {XmxInputId.DynInput16, "_dI16"},
                {XmxInputId.AuxInput1, "_aI1"},
                {XmxInputId.AuxInput2, "_aI2"},
                {XmxInputId.AuxInput3, "_aI3"},
                {XmxInputId.AuxInput4, "_aI4"}
            };

        public static string GetDeviceValue(this XmxInputId input)
        {
            // For example, DynInput3 yields "_dI3" and AuxInput2 yields "_aI2".
            return _channelDeviceNames[input];
        }

        /// <summary>
        /// Holds only the dynamic inputs; the auxiliary inputs have no entry here.
        /// </summary>
        private static readonly Dictionary<XmxInputId, string> _processingNames =
            new Dictionary<XmxInputId, string>
            {
                {XmxInputId.DynInput1, "_I1"},
                {XmxInputId.DynInput2, "_I2"},
                {XmxInputId.DynInput3, "_I3"},
                {XmxInputId.DynInput4, "_I4"},
                {XmxInputId.DynInput5, "_I5"},
                {XmxInputId.DynInput6, "_I6"},
                {XmxInputId.DynInput7, "_I7"},
                {XmxInputId.DynInput8, "_I8"},
                {XmxInputId.DynInput9, "_I9"},
                {XmxInputId.DynInput10, "_I10"},
                {XmxInputId.DynInput11, "_I11"},
                {XmxInputId.DynInput12, "_I12"},
                {XmxInputId.DynInput13, "_I13"},
                {XmxInputId.DynInput14, "_I14"},
                {XmxInputId.DynInput15, "_I15"},
                {XmxInputId.DynInput16, "_I16"},
            };

        public static string GetReferenceDeviceValue(this XmxInputId input)
        {
            // An auxiliary id such as AuxInput1 is not a key in this table, so the indexer throws
            // KeyNotFoundException; DynInput5 yields "_I5".
            return _processingNames[input];
        }
    }
}
