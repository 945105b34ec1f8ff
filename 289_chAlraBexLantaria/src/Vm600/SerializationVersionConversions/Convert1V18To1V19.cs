/*
 * Upgrades Vm600 XML documents from 1.18 to 1.19 by adding new fault objects to
 * AffectedAlarmParameters collections. Two XmlObject templates are built first, a SignalPathFault
 * and a hardware-parameter fault. Four XmlObjectCollectionNewObjectModification entries then tie
 * them to four owning names, and the list is applied to the document in one call before the
 * document is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using ch.AlraBex.Lantaria.Persistance.Helpers;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    internal class Convert1V18To1V19 : GenericXmlUpgrade
    {
        public Convert1V18To1V19()
            : base(Standard.Vm600.GlobalProvider.PackageId, new Version(1, 18), new Version(1, 19), DoUpdate)
        { }

        private static XDocument DoUpdate(XDocument document)
        {
            const string SignalPathFaultSerializedType = "ch.AlraBex.Lantaria.Vm600.SignalPathFault";
            const string HardwareParameterFaultSerializedType = "UNREADABLE_FAULT_TYPE";
            const string SerializationTypeProperty = "UNREADABLE_SERIALIZATION_TYPE_PROPERTY";
            const string SerializationTypeFaultType = "UNREADABLE_SERIALIZATION_TYPE";
            const string IsOk = "IsOk";
            const string SecondFlagProperty = "UNREADABLE_FLAG_PROPERTY";
            const string ObjectId = "ObjectId";
            const string AffectedOutput = "AffectedOutput";
            const string AffectedAlarmParameters = "AffectedAlarmParameters";
            const string AffectedRecorderParameters = "AffectedRecorderParameters";
            const string RecorderSetpointAffectedOutput = "RecorderSetpointAffectedOutput";
            const string HardwareParameterAffectedOutput = "HardwareParameterAffectedOutput";

            // add new object and properties 
            var rrcip = new XmlObject(true, SignalPathFaultSerializedType, new IXmlItem[]
            {
                new XmlProperty(SerializationTypeProperty, SerializationTypeFaultType, Vm600GlobalNotificationConstants.NOTIF_RECORDER_RECORDING_INTERRUPTED),
                new XmlProperty(ObjectId, SerializationTypeFaultType, string.Empty),
                new XmlProperty(IsOk, XmlUpgradeNodeTypeHelper.BOOLEAN_TYPE, System.Xml.XmlConvert.ToString(false)),
                new XmlProperty(SecondFlagProperty, XmlUpgradeNodeTypeHelper.BOOLEAN_TYPE, System.Xml.XmlConvert.ToString(false))
            }, Vm600GlobalNotificationConstants.NOTIF_RECORDER_RECORDING_INTERRUPTED);

            // Has the same property layout as rrcip, but it is typed with
            // HardwareParameterFaultSerializedType and carries NOTIF_HARDWARE_PARAMETER_INVALID as
            // its serialization-type value.
            var hp = new XmlObject(true, HardwareParameterFaultSerializedType, new IXmlItem[]
            {
                new XmlProperty(SerializationTypeProperty, SerializationTypeFaultType, Vm600GlobalNotificationConstants.NOTIF_HARDWARE_PARAMETER_INVALID),
                new XmlProperty(ObjectId, SerializationTypeFaultType, string.Empty),
                new XmlProperty(IsOk, XmlUpgradeNodeTypeHelper.BOOLEAN_TYPE, System.Xml.XmlConvert.ToString(false)),
                new XmlProperty(SecondFlagProperty, XmlUpgradeNodeTypeHelper.BOOLEAN_TYPE, System.Xml.XmlConvert.ToString(false))
            }, Vm600GlobalNotificationConstants.NOTIF_RECORDER_RECORDING_INTERRUPTED);

            // Each entry pairs one of four names with AffectedAlarmParameters and a template. The
            // first three all reference the single rrcip instance and the fourth uses hp, so any
            // edit to rrcip made before this point reaches all three.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectCollectionNewObjectModification(AffectedOutput, AffectedAlarmParameters, rrcip),
                new XmlObjectCollectionNewObjectModification(AffectedRecorderParameters, AffectedAlarmParameters, rrcip),
                new XmlObjectCollectionNewObjectModification(RecorderSetpointAffectedOutput, AffectedAlarmParameters, rrcip),
                new XmlObjectCollectionNewObjectModification(HardwareParameterAffectedOutput, AffectedAlarmParameters, hp)
            };

            // All four additions go through this one call, and the rrcip and hp templates are
            // created afresh on each DoUpdate call.
            document.ApplyObjectModifications(modifications);

            return document;
        }
    }
}
