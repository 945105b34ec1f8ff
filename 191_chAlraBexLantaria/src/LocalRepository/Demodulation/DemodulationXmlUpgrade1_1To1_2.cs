/*
 * Upgrades demodulation package XML from version 1.1 to 1.2. DoUpdate first retypes the
 * demodulation-specific high-pass filter ids to their generic filter ids. It then moves each
 * high-pass filter setting from its demodulation configuration node up to that node's parent.
 * Finally, it regroups the properties of each extraction node under a new scalar entity. All three
 * steps work in turn on one shared XDocument, which is changed in place and returned.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Demodulation;
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.LocalRepository.Demodulation
{
    internal class DemodulationXmlUpgrade1_1To1_2 : GenericXmlUpgrade
    {
        public DemodulationXmlUpgrade1_1To1_2()
            : base(DemodulationGlobalProvider.PackageId, new Version(1, 1), new Version(1, 2), DoUpdate, _prerequisites)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Each entry maps an old demodulation id to the matching generic filter id. The third
            // argument is null in every entry.
            var objectModifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification(WellKnownObjectId.DemodulationFilterHighPassBlSublcassBlSubsubclass, WellKnownObjectId.FilterHighPassBlSublcassBlSubsubclass, null),
                new XmlObjectNodeTypeModification(WellKnownObjectId.DemodulationFilterHighPassDmSublcassDmSubsubclass, WellKnownObjectId.FilterHighPassDmSublcassDmSubsubclass, null),
                new XmlObjectNodeTypeModification(WellKnownEnumerationTypeId.DemodulationFilterHighPassDisplayScale, WellKnownEnumerationTypeId.FilterHighPassDisplayScale, null),
                new XmlObjectNodeTypeModification(WellKnownObjectId.DemodulationFilterHighPassType, WellKnownObjectId.FilterHighPassType, null),
                new XmlObjectNodeTypeModification(WellKnownObjectId.DemodulationFilterHighPassSettingBlSublcassBlSubsubclass, WellKnownObjectId.FilterHighPassSettingBlSublcassBlSubsubclass, null),
                new XmlObjectNodeTypeModification(WellKnownObjectId.DemodulationFilterHighPassSettingDmSublcassDmSubsubclass, WellKnownObjectId.FilterHighPassSettingDmSublcassDmSubsubclass, null)
            };
            // The retyping runs before the move and the regrouping, and all three steps act on the
            // same document.
            document.ApplyObjectModifications(objectModifications);
            MoveHighPassFilter(document);
            UpdateDemodulationExtractionScalarDataEntities(document);

            return document;
        }

        /// <summary>
        /// Handles each node matched by the demodulation high-pass query. XPathSelectElement
        /// returns only the first high-pass setting child of such a node. That child gets its node
        /// type attribute, if present, set to the generic FilterHighPassSetting id. It is then
        /// appended as the last child of the demodulation node's parent. Nodes that have no parent
        /// or no matching child are left unchanged.
        /// </summary>
        private static void MoveHighPassFilter(XDocument document)
        {
            var demodulationAmSideband = document.XPathSelectElements(XmlPathQueries.ForConfigDemodulationConfigurationFilterHighPass);
            foreach(var demodulationNode in demodulationAmSideband)
            {
                // A matched root element has a null Parent, so its filter has nowhere to go and it
                // is skipped.
                var parent = demodulationNode.Parent;
                if(parent != null)
                {
                    var highPassFilter = demodulationNode.XPathSelectElement(XmlPathQueries.ForNodeTypeFilterHighPassSetting);
                    if(highPassFilter != null)
                    {
                        // The element is detached before Add. Otherwise LINQ to XML would clone it
                        // into the parent and leave the original under the old node.
                        highPassFilter.Remove();
                        var nodeType = highPassFilter.Attribute(XmlAttributeNames.NodeType);
                        if(nodeType != null)
                        {
                            nodeType.Value = WellKnownObjectId.FilterHighPassSetting;
                        }
                        parent.Add(highPassFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Each extraction node gets a reference-only Entity element carrying the demodulation
        /// scalar id. That entity is filled with two percentage natural-key objects, plain and
        /// peak-to-peak. The frame-rate, band 1 enabled and band 1 type nodes are moved into it
        /// from the extraction node. The band 1 and band 2 cutoff properties are removed. For each
        /// band, when both persistence ids are found, one frequency-range object takes their place.
        /// </summary>
        private static void UpdateDemodulationExtractionScalarDataEntities(XDocument document)
        {
            var demodulationAlarm = document.XPathSelectElements(XmlPathQueries.ForConfigDemodulationExtraction);

            foreach(var demodulationNode in demodulationAlarm)
            {
                // A new entity is built on every pass of the loop, so each extraction node gets
                // its own scalar entity.
                var scalarEntity = new XElement(XmlNodeNames.Entity);
                scalarEntity.Add(new XAttribute(XmlAttributeNames.Id, WellKnownObjectId.DemodulationScalarGuidId));
                scalarEntity.Add(new XAttribute(XmlAttributeNames.SerializationNodeType, SerializationNodeType.ReferenceOnly));
                demodulationNode.Add(scalarEntity);
                var scalarToLoadForPercentageType = new XElement(XmlNodeNames.NaturalKeyObject);
                scalarToLoadForPercentageType.Add(new XAttribute(XmlAttributeNames.Id, WellKnownObjectId.IndividualScalarExtraction));
                scalarToLoadForPercentageType.Add(new XAttribute(XmlAttributeNames.PersistenceId, WellKnownObjectId.PercentageType));
                scalarToLoadForPercentageType.Add(new XAttribute(XmlAttributeNames.PersistenceDataTypeId, WellKnownObjectId.PercentageScalarDataType));
                scalarEntity.Add(scalarToLoadForPercentageType);
                var scalarToLoadForPercentageTypePeakToPeak = new XElement(XmlNodeNames.NaturalKeyObject);
                scalarToLoadForPercentageTypePeakToPeak.Add(new XAttribute(XmlAttributeNames.Id, WellKnownObjectId.IndividualScalarExtractionPeakToPeak));
                scalarToLoadForPercentageTypePeakToPeak.Add(new XAttribute(XmlAttributeNames.PersistenceId, WellKnownObjectId.PercentagePeakToPeakType));
                scalarToLoadForPercentageTypePeakToPeak.Add(new XAttribute(XmlAttributeNames.PersistenceDataTypeId, WellKnownObjectId.PercentagePeakToPeakScalarDataType));
                scalarEntity.Add(scalarToLoadForPercentageTypePeakToPeak);
                // The node name is used directly as a relative XPath, so the first child element
                // with that name is taken as the frame-rate node.
                var extractionFrameRateNode = demodulationNode.XPathSelectElement(XmlNodeNames.PropertyNaturalKeyObject);
                if(extractionFrameRateNode != null)
                {
                    // Detaching first makes this a move rather than a clone, so the node ends up
                    // only under the scalar entity. The two band 1 nodes below follow the same
                    // rule.
                    extractionFrameRateNode.Remove();
                    scalarEntity.Add(extractionFrameRateNode);
                }
                var extractionFilterBand1Node = demodulationNode.XPathSelectElement(XmlPathQueries.ForNodeTypeDemodulationBand1FilterEnabled);
                if(extractionFilterBand1Node != null)
                {
                    extractionFilterBand1Node.Remove();
                    scalarEntity.Add(extractionFilterBand1Node);
                }
                var extractionfilterBand1TypeNode = demodulationNode.XPathSelectElement(XmlPathQueries.ForNodeTypeDemodulationBand1FilterType);
                if(extractionfilterBand1TypeNode != null)
                {
                    extractionfilterBand1TypeNode.Remove();
                    scalarEntity.Add(extractionfilterBand1TypeNode);
                }
                // The cutoff values are kept as strings. Each stays null when its node or its
                // PersistenceId attribute is absent.
                string filterBand1Lowpass = null;
                string filterBand1Highpass = null;
                var extractionFilterBand1LowpassCutoffNode = demodulationNode.XPathSelectElement(XmlPathQueries.ForPropertyFilterBand1LowpassCutoff);
                if(extractionFilterBand1LowpassCutoffNode != null)
                {
                    filterBand1Lowpass = extractionFilterBand1LowpassCutoffNode.Attribute(XmlAttributeNames.PersistenceId)?.Value;
                    // The cutoff node is removed even when its partner is missing. In that case no
                    // range node replaces it, and the value is dropped.
                    extractionFilterBand1LowpassCutoffNode.Remove();
                }
                var extractionFilterBand1HighpassCutoffNode = demodulationNode.XPathSelectElement(XmlPathQueries.ForPropertyFilterBand1HighpassCutoff);
                if(extractionFilterBand1HighpassCutoffNode != null)
                {
                    extractionFilterBand1HighpassCutoffNode.Remove();
                    filterBand1Highpass = extractionFilterBand1HighpassCutoffNode.Attribute(XmlAttributeNames.PersistenceId)?.Value;
                }
                // The range is built only if both ids were read. For example, a low id of 10 and a
                // high id of 1000 give a PersistenceId of 10, then IdSeparator, then 1000, with
                // the low value always first.
                if(filterBand1Lowpass != null && filterBand1Highpass != null)
                {
                    var extractionFilterBand1FrequencyRangeNode = new XElement(XmlNodeNames.NaturalKeyObject);
                    extractionFilterBand1FrequencyRangeNode.Add(new XAttribute(XmlAttributeNames.Id, WellKnownObjectId.DemodulationFilterBand1FrequencyRangeId));
                    extractionFilterBand1FrequencyRangeNode.Add(new XAttribute(XmlAttributeNames.PersistenceId, filterBand1Lowpass + XmlPathQueries.IdSeparator + filterBand1Highpass));
                    extractionFilterBand1FrequencyRangeNode.Add(new XAttribute(XmlAttributeNames.PersistenceDataTypeId, WellKnownObjectId.FrequencyRangeType));
                    scalarEntity.Add(extractionFilterBand1FrequencyRangeNode);
                }
                // Band 2 repeats the band 1 steps with its own queries and range id. Its values
                // start as null on every pass, so no value carries over from an earlier extraction
                // node.
                string filterBand2Lowpass = null;
                string filterBand2Highpass = null;
                var extractionFilterBand2LowpassCutoffNode = demodulationNode.XPathSelectElement(XmlPathQueries.ForPropertyFilterBand2LowpassCutoff);
                if(extractionFilterBand2LowpassCutoffNode != null)
                {
                    filterBand2Lowpass = extractionFilterBand2LowpassCutoffNode.Attribute(XmlAttributeNames.PersistenceId)?.Value;
                    extractionFilterBand2LowpassCutoffNode.Remove();
                }
                var extractionFilterBand2HighpassCutoffNode = demodulationNode.XPathSelectElement(XmlPathQueries.ForPropertyFilterBand2HighpassCutoff);
                if(extractionFilterBand2HighpassCutoffNode != null)
                {
                    filterBand2Highpass = extractionFilterBand2HighpassCutoffNode.Attribute(XmlAttributeNames.PersistenceId)?.Value;
                    extractionFilterBand2HighpassCutoffNode.Remove();
                }
                if(filterBand2Lowpass != null && filterBand2Highpass != null)
                {
                    var extractionFilterBand2FrequencyRangeNode = new XElement(XmlNodeNames.NaturalKeyObject);
                    extractionFilterBand2FrequencyRangeNode.Add(new XAttribute(XmlAttributeNames.Id, WellKnownObjectId.DemodulationFilterBand2FrequencyRangeId));
                    extractionFilterBand2FrequencyRangeNode.Add(new XAttribute(XmlAttributeNames.PersistenceId, filterBand2Lowpass + XmlPathQueries.IdSeparator + filterBand2Highpass));
                    extractionFilterBand2FrequencyRangeNode.Add(new XAttribute(XmlAttributeNames.PersistenceDataTypeId, WellKnownObjectId.FrequencyRangeType));
                    scalarEntity.Add(extractionFilterBand2FrequencyRangeNode);
                }
            }
        }
        /// <summary>
        /// Prerequisite packages passed to the base constructor. Each is a package identifier built
        /// from a fixed GUID and paired with a version. Being static readonly, the list is created
        /// once and shared by every instance.
        /// </summary>
        private static readonly List<Tuple<PackageIdentifier, Version>> _prerequisites = new List<Tuple<PackageIdentifier, Version>>()
        {
            new Tuple<PackageIdentifier, Version>(PackageIdentifier.CreatePackageIdentifier(new Guid("DF439724-BF21-4705-9899-67BE88F4A589")), new Version(2,9) ),
            new Tuple<PackageIdentifier, Version>(PackageIdentifier.CreatePackageIdentifier(new Guid("5E01A613-99B1-4dc8-A5F4-72E9B8C2C3A9")), new Version(2,5) ),
        };
    }
}
