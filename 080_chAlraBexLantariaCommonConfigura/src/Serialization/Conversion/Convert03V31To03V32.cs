/*
 * Upgrades a standard-package XML configuration from 3.31 to 3.32, mainly by rekeying states. It
 * adds two alarm-state entities, then replaces each machine, process and CPMO state identifier
 * with a GUID merged from its state set's identifier and its own state ID. State-condition
 * references to a changed state get the new identifier too. The StateSet type is then renamed and
 * the state-reference helper runs last. IntIdProvider separately hands out random integer
 * identifiers not yet present in an XmlDocument.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper.StatesConfigurationNodesHelper;
namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
    public class Convert03V31To03V32 : GenericXmlUpgrade
    {
        public Convert03V31To03V32()
            : base(PackageIdentifier.Standard, new Version(3, 31), new Version(3, 32), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            AddAlarmStateEntity(document, EntityNames.VIBRATION_ALARM_STATE);
            AddAlarmStateEntity(document, EntityNames.BUFFERED_VIBRATION_ALARM_STATE);
            // State conditions are fetched once, before any identifiers change, and the same list
            // is reused for all three state kinds.
            List<XmlFoundObject> stateConditions =
                SerializationConversionHelper.GetObjects(document, EntityNames.STATE_CONDITION, null, new[] { CommonStateFieldNames.STATE_REFERENCE }, new[] { CommonStateFieldNames.STATE_ID }, null);
            // A machine state's state set is its grandparent element, while process and CPMO
            // states sit directly under theirs.
            UpdateMachineStatesIds(document, EntityNames.MACHINE_STATE, e => e.Parent?.Parent, stateConditions);
            UpdateMachineStatesIds(document, EntityNames.PROCESS_STATE, e => e.Parent, stateConditions);
            UpdateMachineStatesIds(document, EntityNames.CPMO_STATE, e => e.Parent, stateConditions);
            SerializationConversionHelper.ApplyPropertyModifications(document, new List<XmlPropertyModification>
            {
                new XmlPropertyTypeModification("Lantaria.Common.Configuration.StateSet",
                    "Lantaria.Common.Configuration.States.StateMachineStateSetEntity")
            });
            document = StatesConfigurationNodesHelper.UpdateStateReferences(document);
            return document;
        }
        private static void UpdateMachineStatesIds(XDocument document, string machineStateEntityType, Func<XElement, XElement> nodeIdentifierGetter, List<XmlFoundObject> stateConditions)
        {
            // ---  update states level
            foreach (var state in SerializationConversionHelper.GetObjects(document, machineStateEntityType, new[] { CommonStateFieldNames.STATE_ID }, null, null, null))
            {
                // The null-conditional chain turns a missing state, parent or identifier attribute
                // into null, which skips the state.
                var nodeStateSetIdentifier = nodeIdentifierGetter.Invoke(state?.ObjectNode)?.Attribute(SerializationConstants.SERIALIZATION_OBJECT_IDENTIFIER_ATTRIBUTE_NAME)?.Value;
                // The state is rekeyed only when the parent identifier exists, a STATE_ID property
                // is present, and both parse as GUIDs.
                if (nodeStateSetIdentifier != null && state.PropertyValuesByName.TryGetValue(CommonStateFieldNames.STATE_ID, out var stateIdPropertyValue) &&
                    Guid.TryParse(stateIdPropertyValue.PropertyValue, out var oldStateId) && Guid.TryParse(nodeStateSetIdentifier, out var parentStateSetId))
                {
                    // Captured before the identifier attribute is overwritten, so conditions are
                    // matched against the identifier as it was found.
                    var stateNodeIdentifier = state.NodeIdentifier;
                    var newStateId = GuidHelper.MergeGuid(parentStateSetId, oldStateId).ToString();
                    state.ObjectNode.SetAttributeValue(SerializationConstants.SERIALIZATION_OBJECT_IDENTIFIER_ATTRIBUTE_NAME,
                        newStateId);
                    foreach (var condition in stateConditions)
                    {
                        // note: if the state object was patched, we need also to patch the condition object
                        if (condition.ObjectByName.TryGetValue(CommonStateFieldNames.STATE_REFERENCE, out var stateReferenceValue) && stateReferenceValue.NodeIdentifier == stateNodeIdentifier)
                        {
                            stateReferenceValue.ObjectNode.SetAttributeValue(SerializationConstants.SERIALIZATION_OBJECT_IDENTIFIER_ATTRIBUTE_NAME, newStateId);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Collects the integer contents of every element named Identifier, anywhere in the document,
    /// skipping any that do not parse, then issues random IDs that avoid them.
    /// </summary>
    public class IntIdProvider
    {
        private readonly List<int> _usedIds;
        private readonly Random _rnd = new Random();
        public IntIdProvider(System.Xml.XmlDocument document)
        {
            var nodes = document.SelectNodes("//Identifier");
            if (nodes != null && nodes.Count > 0)
            {
                _usedIds = new List<int>(nodes.Count);
                foreach (var node in nodes)
                {
                    if (int.TryParse(((System.Xml.XmlNode)node).InnerXml, out var val))
                    {
                        _usedIds.Add(val);
                    }
                }
            }
            else
            {
                _usedIds = new List<int>();
            }
        }

        public int GetId()
        {

            // Random.Next excludes the upper bound, so candidates lie in 0 to int.MaxValue - 1.
            var cur = _rnd.Next(0, int.MaxValue);
            while (_usedIds.Contains(cur))
            {
                // Probes upward on a collision and wraps: int.MaxValue - 1 plus 1 is int.MaxValue,
                // and the modulo turns it into 0.
                cur = (cur + 1) % int.MaxValue;
            }

            // Recording the ID keeps later calls on this instance from returning it again.
            _usedIds.Add(cur);
            return cur;
        }
    }
}
