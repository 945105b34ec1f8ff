/*
 * Renames the serialized type names of objects in Vm600 XML documents as they move from package
 * version 1.16 to 1.17. The GenericXmlUpgrade base receives the package id, the two versions and
 * the static DoUpdate. DoUpdate builds a table of XmlObjectNodeTypeModification entries, each
 * pairing an old type name with its new one, passes the whole table to ApplyObjectModifications
 * and returns the document. Old names come in two spellings, a lowercase dotted path and an Xmh
 * path whose levels are joined by " > ". Both spellings of a concept map to the same flat name in
 * the ch.AlraBex.Lantaria.Vm600 namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    /// The class declares no fields of its own; all of its behaviour sits in the static DoUpdate.
    /// The rename table is rebuilt on every DoUpdate call rather than kept between runs, so nothing
    /// is shared from one upgraded document to the next.
    /// </summary>
    public class Convert1V16To1V17 : GenericXmlUpgrade
    {
        /// <summary>
        /// The version pair places this step in a chain. Its 1.17 target is the source version of
        /// Convert1V17To1V18, whose 1.18 target feeds Convert1V18To1V19, and so on up to
        /// Convert01V20To01V21, so a 1.16 document can be raised to 1.21 one step at a time. If
        /// either number here is changed, it no longer matches the neighbouring step.
        /// </summary>
        public Convert1V16To1V17()
            : base(Standard.Vm600.GlobalProvider.PackageId, new Version(1, 16), new Version(1, 17), DoUpdate)
        { }

        /// <summary>
        /// Takes the parsed document, queues every rename and applies them together. The return
        /// value of ApplyObjectModifications is ignored, so the upgrade depends on that call
        /// changing the XDocument passed in. The same instance is then returned to whoever invokes
        /// the delegate.
        /// </summary>
        private static XDocument DoUpdate(XDocument document)
        {
            // Each entry is (old type name, new type name), and the nesting in old names is
            // dropped. For example, both
            // "ch.alrabex.lantaria.instrument.Instrument.CydaraCard.XmxModule" and
            // "ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > CydaraCard > XmxModule" become
            // "ch.AlraBex.Lantaria.Vm600.Module". Parent and child paths are listed separately, so
            // StructuredOutput becomes Output while StructuredOutput > StructuredRecorderOutput
            // becomes RecorderOutput. Any further old type needs an entry for each of its two
            // spellings to be covered.
            var conversions = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.Instrument", "ch.AlraBex.Lantaria.Vm600.Virtual.Instrument"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > Xmh", "ch.AlraBex.Lantaria.Vm600.Virtual.Instrument"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.Instrument.CydaraCard", "ch.AlraBex.Lantaria.Vm600.LantariaInstance"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > CydaraCard", "ch.AlraBex.Lantaria.Vm600.LantariaInstance"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.Instrument.CydaraCard.XmxModule", "ch.AlraBex.Lantaria.Vm600.Module"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > CydaraCard > XmxModule", "ch.AlraBex.Lantaria.Vm600.Module"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule", "ch.AlraBex.Lantaria.Vm600.ModuleDefinition"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule", "ch.AlraBex.Lantaria.Vm600.ModuleDefinition"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleInput", "ch.AlraBex.Lantaria.Vm600.Input"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredInput", "ch.AlraBex.Lantaria.Vm600.Input"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleOutput", "ch.AlraBex.Lantaria.Vm600.Output"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredOutput", "ch.AlraBex.Lantaria.Vm600.Output"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleOutput.ModuleRecorderOutput", "ch.AlraBex.Lantaria.Vm600.RecorderOutput"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredOutput > StructuredRecorderOutput", "ch.AlraBex.Lantaria.Vm600.RecorderOutput"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleOutput.PdtSensorModuleOutput", "ch.AlraBex.Lantaria.Vm600.SensorOutput"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredOutput > StructuredSensorOutput", "ch.AlraBex.Lantaria.Vm600.SensorOutput"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleOutput.PdtStatusModuleOutput", "ch.AlraBex.Lantaria.Vm600.StatusOutput"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredOutput > StructuredStatusOutput", "ch.AlraBex.Lantaria.Vm600.StatusOutput"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting", "ch.AlraBex.Lantaria.Vm600.DoubleSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting", "ch.AlraBex.Lantaria.Vm600.DoubleSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleBooleanSetting", "ch.AlraBex.Lantaria.Vm600.BooleanSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredBooleanSetting", "ch.AlraBex.Lantaria.Vm600.BooleanSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleDoubleSetting", "ch.AlraBex.Lantaria.Vm600.DoubleSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredDoubleSetting", "ch.AlraBex.Lantaria.Vm600.DoubleSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleEnumSetting", "ch.AlraBex.Lantaria.Vm600.EnumSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredEnumSetting", "ch.AlraBex.Lantaria.Vm600.EnumSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleIntegerSetting", "ch.AlraBex.Lantaria.Vm600.IntegerSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredIntegerSetting", "ch.AlraBex.Lantaria.Vm600.IntegerSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleReferenceSetting", "ch.AlraBex.Lantaria.Vm600.ReferenceSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredReferenceSetting", "ch.AlraBex.Lantaria.Vm600.ReferenceSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleSensorSetting", "ch.AlraBex.Lantaria.Vm600.SensorSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredSensorSetting", "ch.AlraBex.Lantaria.Vm600.SensorSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleStringSetting", "ch.AlraBex.Lantaria.Vm600.StringSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredStringSetting", "ch.AlraBex.Lantaria.Vm600.StringSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.StructuredModule.ModuleSetting.ModuleVoltSetting", "ch.AlraBex.Lantaria.Vm600.VoltSetting"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > StructuredModule > StructuredSetting > StructuredVoltSetting", "ch.AlraBex.Lantaria.Vm600.VoltSetting"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.instrumenttask.InstrumentTaskItem", "ch.AlraBex.Lantaria.Vm600.ModuleTask"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > SerializedTask", "ch.AlraBex.Lantaria.Vm600.ModuleTask"),
                new XmlObjectNodeTypeModification("ch.alrabex.lantaria.instrument.instrumenttask.InstrumentTaskItem.ModuleTaskItem", "ch.AlraBex.Lantaria.Vm600.ModuleTaskItem"),
                new XmlObjectNodeTypeModification("ch.AlraBex.Lantaria.Instrument.Vm600.Xmh > SerializedTask > SerializedTaskItem", "ch.AlraBex.Lantaria.Vm600.ModuleTaskItem"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_41", "UNREADABLE_TARGET_TYPE_41"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_42", "UNREADABLE_TARGET_TYPE_42"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_43", "UNREADABLE_TARGET_TYPE_43"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_44", "UNREADABLE_TARGET_TYPE_44"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_45", "UNREADABLE_TARGET_TYPE_45"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_46", "UNREADABLE_TARGET_TYPE_46"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_47", "UNREADABLE_TARGET_TYPE_47"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_48", "UNREADABLE_TARGET_TYPE_48"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_49", "UNREADABLE_TARGET_TYPE_49"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_50", "UNREADABLE_TARGET_TYPE_50"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_51", "UNREADABLE_TARGET_TYPE_51"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_52", "UNREADABLE_TARGET_TYPE_52"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_53", "UNREADABLE_TARGET_TYPE_53"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_54", "UNREADABLE_TARGET_TYPE_54"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_55", "UNREADABLE_TARGET_TYPE_55"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_56", "UNREADABLE_TARGET_TYPE_56"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_57", "UNREADABLE_TARGET_TYPE_57"),
                new XmlObjectNodeTypeModification("UNREADABLE_SOURCE_TYPE_58", "UNREADABLE_TARGET_TYPE_58")
            };

            // The list holds 58 entries, and all of them reach the document in this single call.
            // The first 40 form twenty two-spelling pairs but give only 19 distinct targets,
            // because the generic setting and the double setting both map to DoubleSetting.
            document.ApplyObjectModifications(conversions);

            // The returned object is the same XDocument that was received, now carrying the new
            // type names.
            return document;
        }
    }
}
