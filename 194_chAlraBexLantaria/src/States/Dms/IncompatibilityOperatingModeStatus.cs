/*
 * Parses an XML report of operating-mode incompatibilities into an array of conflicts and turns
 * the first one into a localized message. The constructor loads the text, puts the root into the
 * Dduc default namespace, reparses it and validates it against the embedded DMS states schema. Any
 * failure in those steps is rejected with the same ArgumentException. Each ConflictingModule
 * element then becomes a Conflict holding its numeric code, serial number and module type.
 * GetMessage on the status defers to the first conflict's own GetMessage, which picks a resource
 * string by code.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Firmware;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.States.Dms
{
    public class IncompatibilityOperatingModeStatus
    {
        /// <summary>
        /// Set once by the constructor, in document order; after construction it can be empty but
        /// not null.
        /// </summary>
        public Conflict[] Conflicts { get; private set; }
        public IncompatibilityOperatingModeStatus(string xml)
        {
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                throw new ArgumentException(Properties.Resources.LstateResolverGetStateMachine_NotAnIncompatibilityOperatingModeStatus_Message);
            }

            if (doc.DocumentElement == null)
            {
                throw new ArgumentException(Properties.Resources.LstateResolverGetStateMachine_NotAnIncompatibilityOperatingModeStatus_Message);
            }

            const string schemaNamespace = "Dduc";
            // Setting xmlns only adds an attribute, and existing nodes keep their empty namespace
            // until the document is reparsed from OuterXml below, so the validator sees elements
            // in the Dduc namespace.
            doc.DocumentElement.SetAttribute("xmlns", schemaNamespace);

            // Dduc is hardcoded

            doc.LoadXml(doc.OuterXml);

            //schema validation
            var schemaValidator = new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), Configuration.Dms.States.LocalPath)
            {
                IgnoreWarnings = true
            };

            schemaValidator.Validate(doc);
            // Any entry in the validation results rejects the whole document, not just the
            // offending element.
            if (schemaValidator.ValidationResults.Any())
            {
                throw new ArgumentException(Properties.Resources.LstateResolverGetStateMachine_NotAnIncompatibilityOperatingModeStatus_Message);
            }

            var conflicts = new List<Conflict>();
            // Matches ConflictingModule elements at any depth under the root, in document order.
            foreach (XmlElement conflictNode in doc.DocumentElement.GetElementsByTagName("ConflictingModule"))
            {
                var conflict = new Conflict
                {
                    ConflictCode = XmlConvert.ToInt32(conflictNode.Attributes["ConflictCode"].Value),
                    ConflictingModuleSerial = conflictNode.Attributes["SerialNumber"].Value
                };
                // Upper-casing makes the match case-insensitive, so "xTran" maps to Xtran, while
                // any unlisted type becomes Unknown rather than failing.
                switch (conflictNode.Attributes["ModuleType"].Value.ToUpper())
                {
                    case "XTRAN":
                        conflict.ConflictingModuleType = DmsModuleType.Xtran;
                        break;
                    case "XMSI":
                        conflict.ConflictingModuleType = DmsModuleType.Xmsi;
                        break;
                    case "XSTAT":
                        conflict.ConflictingModuleType = DmsModuleType.Xstat;
                        break;
                    case "REDBOX":
                        conflict.ConflictingModuleType = DmsModuleType.Redbox;
                        break;
                    default:
                        conflict.ConflictingModuleType = DmsModuleType.Unknown;
                        break;

                }
                conflicts.Add(conflict);
            }
            Conflicts = conflicts.ToArray();
        }

        public string GetMessage()
        {
            // With no conflicts the message is empty; otherwise only the first conflict is
            // reported and the rest are ignored.
            if (Conflicts.Length == 0)
                return string.Empty;

            return Conflicts[0].GetMessage();
        }



        public class Conflict
        {
            /// <summary>
            /// Parsed with XmlConvert.ToInt32 in the constructor, so a non-integer attribute throws
            /// there rather than here.
            /// </summary>
            public int ConflictCode { get; internal set; }
            public DmsModuleType ConflictingModuleType { get; internal set; }
            public string ConflictingModuleSerial { get; internal set; }
            public string GetMessage()
            {
                // Codes 4 to 8 share the firmware-version text and code 0 takes no arguments.
                // Every other code, such as 1 or 11, falls to the unknown text, which also
                // receives the code as a third argument.
                switch (ConflictCode)
                {
                    case 0: return Properties.Resources.IncompatibilityOperatingModeStatus_None_Message;
                    case 2: return string.Format(Properties.Resources.IncompatibilityOperatingModeStatus_MeasurementBlockId_Message, ConflictingModuleType.ToLocalizedString(), ConflictingModuleSerial);
                    case 3: return string.Format(Properties.Resources.IncompatibilityOperatingModeStatus_NodeId_Message, ConflictingModuleType.ToLocalizedString(), ConflictingModuleSerial);
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8: return string.Format(Properties.Resources.IncompatibilityOperatingModeStatus_FirmwareVersion_Message, ConflictingModuleType.ToLocalizedString(), ConflictingModuleSerial);
                    case 9: return string.Format(Properties.Resources.IncompatibilityOperatingModeStatus_TachoConfigConflict_Message, ConflictingModuleType.ToLocalizedString(), ConflictingModuleSerial);
                    case 10: return string.Format(Properties.Resources.IncompatibilityOperatingModeStatus_MultipledDsiMasterInMeasurementBlockConfigConflict_Message, ConflictingModuleType.ToLocalizedString(), ConflictingModuleSerial);
                    default: return string.Format(Properties.Resources.IncompatibilityOperatingModeStatus_Unknown_Message, ConflictingModuleType.ToLocalizedString(), ConflictingModuleSerial, ConflictCode);
                }
            }
        }
    }
}
