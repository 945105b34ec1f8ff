/*
 * Parses a status XML string into an array of conflict records and turns the first one into a
 * localized message. The constructor loads the text, gives the root a fixed default namespace,
 * reparses and validates it against an embedded schema, then reads each Conflict element's
 * attributes. Malformed text, a missing root element and any schema validation result all end in
 * the same ArgumentException. GetMessage only reads the Conflicts array that the constructor
 * filled, and returns an empty string when the XML held no conflicts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.States.Dms
{
    /// <summary>
    ///     Represent status Incompatibility operating mode for VM600 box.
    /// </summary>
    public class IncompatibilityOperatingModeStatus
    {
        /// <summary>
        /// list of conflict detect in dms
        /// </summary>
        public Conflict[] Conflicts { get; }

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="IncompatibilityOperatingModeStatus" /> class.
        /// </summary>
        public IncompatibilityOperatingModeStatus(string xml)
        {
            var xmlDocument = new XmlDocument();
            // A parse error is rethrown as ArgumentException without the original XmlException as
            // inner exception, so its position details are lost to callers.
            try
            {
                xmlDocument.LoadXml(xml);
            }
            catch (XmlException)
            {
                throw new ArgumentException("IncompatibilityOperatingModeStatus xml invalid");
            }

            if (xmlDocument.DocumentElement == null)
            {
                throw new ArgumentException("IncompatibilityOperatingModeStatus xml invalid");
            }

            // Setting xmlns on the root overrides any default namespace the input already
            // declared, so validation always runs against this one schema version.
            xmlDocument.DocumentElement.SetAttribute("xmlns", "urn:lantariaIncompatibleOpMode-v1.0.0");
            //We must reload document to use correctly xml schema validator
            xmlDocument.LoadXml(xmlDocument.OuterXml);

            //Xml validation
            var validator = new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), "Xml.xsd.IncompatibleOpMode_v1_0_0.xsd") { IgnoreWarnings = true };
            validator.Validate(xmlDocument);
            // The whole status is rejected if the validator reports anything at all; warnings are
            // kept out of the results by IgnoreWarnings.
            if (validator.ValidationResults.Any())
            {
                throw new ArgumentException("IncompatibilityOperatingModeStatus xml invalid");
            }

            var listConflicts = new List<Conflict>();
            // GetElementsByTagName matches Conflict elements at any depth below the root in
            // document order, so Conflicts keeps that order and GetMessage reports the earliest
            // one.
            foreach (XmlElement element in xmlDocument.DocumentElement.GetElementsByTagName("Conflict"))
            {
                Conflict conflict = new Conflict()
                {
                    ConflictCode = XmlConvert.ToInt32(element.Attributes["conflictCode"].Value),
                    ConflictingDeviceSerial = element.Attributes["conflictingDeviceSerial"].Value
                };
                // ToUpper makes the match case-insensitive, so "mpc4g2_std" also maps to the
                // standard type; any other value, such as "MPC4G2", becomes Unknown.
                if (element.Attributes["conflictingDeviceType"].Value.ToUpper() == "MPC4G2_STD")
                {
                    conflict.ConflictingDeviceType = Firmware.Mpc4g2DeviceType.Mpc4g2Standard;
                }
                else
                {
                    conflict.ConflictingDeviceType = Firmware.Mpc4g2DeviceType.Unknown;
                }
                listConflicts.Add(conflict);
            }
            Conflicts = listConflicts.ToArray();
        }

        #endregion
        /// <summary>
        /// Get Incompatibility operating mode message. return message for first conflict
        /// </summary>
        public string GetMessage()
        {
            // With no conflicts, this returns an empty string rather than indexing an empty array.
            if (Conflicts.Length == 0)
            {
                return string.Empty;
            }
            return Conflicts[0].GetMessage();
        }

        /// <summary>
        /// define a dms conflict
        /// </summary>
        public class Conflict
        {
            /// <summary>
            /// conflict code
            /// </summary>
            public int ConflictCode { get; internal set; }

            /// <summary>
            /// type of the device causing the problem
            /// </summary>
            public Firmware.Mpc4g2DeviceType ConflictingDeviceType { get; internal set; }

            /// <summary>
            /// serial of the device causing the problem
            /// </summary>
            public string ConflictingDeviceSerial { get; internal set; }

            /// <summary>
            /// get error message
            /// </summary>
            public string GetMessage()
            {
                // Code 0 gives the plain none message with no arguments. Codes 4 to 8 share the
                // firmware version message. Any unlisted code, for example 1 or 11, falls to the
                // default text, which also receives the code itself as a third format argument.
                switch (ConflictCode)
                {
                    case 0:
                        return Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_None_Message;
                    case 2:
                        return string.Format(Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_MeasurementBlockId_Message, ConflictingDeviceType.GetLocalizedString(), ConflictingDeviceSerial);
                    case 3:
                        return string.Format(Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_NodeId_Message, ConflictingDeviceType.GetLocalizedString(), ConflictingDeviceSerial);
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        return string.Format(Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_FirmwareVersion_Message, ConflictingDeviceType.GetLocalizedString(), ConflictingDeviceSerial);
                    case 9:
                        return string.Format(Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_TachoConfigConflict_Message, ConflictingDeviceType.GetLocalizedString(), ConflictingDeviceSerial);
                    case 10:
                        return string.Format(Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_MultipledDsiMasterInMeasurementBlockConfigConflict_Message, ConflictingDeviceType.GetLocalizedString(), ConflictingDeviceSerial);
                    default:
                        return string.Format(Lantaria.Vm600.Properties.Resources.IncompatibilityOperatingModeStatus_Unknown_Message, ConflictingDeviceType.GetLocalizedString(), ConflictingDeviceSerial, ConflictCode);
                }
            }
        }

    }
}
