/*
 * Supplies the chain of upgrades that rewrite saved Cm configuration packages one version at a
 * time. The chain holds two XML-rewrite steps, from 0.0 to 1.0 and from 1.0 to 1.1, then an
 * embedded XSLT transform to 2.0, then Convert2V0To2V1. The XmlDocument-based steps convert the
 * XDocument to an XmlDocument, run XPath queries with the shared namespace manager, edit the nodes
 * in place and convert back. Across the steps, elements are renamed or removed, numeric gains
 * become physical value elements, each spectral lines processing block gets a new composite
 * entity, and alarm state entities are added for four first-level domains.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using StatesConfigurationNodesHelper = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper.StatesConfigurationNodesHelper;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    internal partial class Convert2V0To2V1 : ch.AlraBex.Lantaria.Persistance.Engine.Xml.GenericXmlUpgrade
    {
        /// <summary>
        /// Adds an alarm state entity for each of the four first-level domains, in a fixed order,
        /// and returns the document it was given after changing it.
        /// </summary>
        private static XDocument DoUpdate(XDocument document)
        {
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, @"FirstLevelFrequencyDomain");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, @"FirstLevelTimeDomain");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, @"FirstLevelPhaseDomain");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, @"FirstLevelOrderDomain");
            return document;
        }
    }

    internal static partial class SerializationVersionConversions
    {
        /// <summary>
        /// The entries are listed in version order: 0.0 to 1.0, 1.0 to 1.1, 1.1 to 2.0, then the
        /// 2.0 to 2.1 class. The XSLT step also passes the Standard package identifier with version
        /// 2.0, alongside the transform's resource name in this assembly.
        /// </summary>
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            return new List<IPackageUpgrade>()
            {
                new GenericXmlUpgrade(CmGlobalProvider.PackageId, new Version(0, 0), new Version(1, 0), Convert0V0To1V0)
                , new GenericXmlUpgrade(CmGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1)
                , new XsltUpgrade(CmGlobalProvider.PackageId, new Version(1, 1), new Version(2, 0),Assembly.GetExecutingAssembly(), "Lantaria.CombustionMonitoring.Common.Configuration.Serialization.Schemas.SerializationSchemaCMGV20.xslt"
                               ,new List<System.Tuple<PackageIdentifier,System.Version>>(){ new System.Tuple<PackageIdentifier,System.Version>(PackageIdentifier.Standard,new Version(2,0))})
                , new Convert2V0To2V1()
            };
        }

        /// <summary>
        /// Applies three changes in order: gains become physical values, two Cm element kinds are
        /// renamed, and each spectral lines processing block gets a new composite entity.
        /// </summary>
        private static XDocument Convert0V0To1V0(XDocument document)
        {
            var doc = document.ToXmlDocument();
            var namespaceManager = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.LantariaSerializationVersionConversions.CreateNamespaceManager(doc);
            // The local-name() test matches Channel elements in any namespace, while the gain
            // child itself must be in the n namespace.
            XmlNodeList x2ChanelGains = doc.SelectNodes(@"//*[local-name() = 'Channel']/n:Cha_PropertyGain", namespaceManager);
            if (x2ChanelGains != null)
            {
                foreach (XmlNode chanelGain in x2ChanelGains)
                {
                    // Plain numeric gain values are turned into physical value elements in mm
                    // peak-peak; float.Parse uses the invariant culture, and non-numeric text
                    // throws.
                    var values = chanelGain.SelectSingleNode("n:Value", namespaceManager);
                    if (values != null)
                    {
                        var value = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.LantariaSerializationVersionConversions.CreatePhysicalValueElement(doc, "v100:Value", float.Parse(values.InnerXml, System.Globalization.CultureInfo.InvariantCulture), PhysicalKnownQuantity.MilliVoltPerMilliMeterPeakPeak);
                        chanelGain.ReplaceChild(value, values);
                    }
                    // Trr is converted the same way as Value, with the same quantity, and left
                    // alone when it is absent.
                    var trr = chanelGain.SelectSingleNode("n:Trr", namespaceManager);
                    if (trr != null)
                    {
                        var value = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.LantariaSerializationVersionConversions.CreatePhysicalValueElement(doc, "v100:Trr", float.Parse(trr.InnerXml, System.Globalization.CultureInfo.InvariantCulture), PhysicalKnownQuantity.MilliVoltPerMilliMeterPeakPeak);
                        chanelGain.ReplaceChild(value, trr);
                    }
                }
            }

            // These renames run before the new b:CmCompositeLineSpectrumDataEntity elements are
            // created further down. The new elements carry the b prefix, so this cmsf query does
            // not match them.
            var x2CmCompositeLineSpectrumDataEntities = doc.SelectNodes("//cmsf:CmCompositeLineSpectrumDataEntity", namespaceManager);
            if (x2CmCompositeLineSpectrumDataEntities != null)
            {
                foreach (var x2CmCompositeLineSpectrumDataEntity in x2CmCompositeLineSpectrumDataEntities)
                {
                    // The cast relies on the query returning elements only, which the element-name
                    // step guarantees.
                    ch.AlraBex.Lantaria.Xml.XmlHelper.Rename((System.Xml.XmlElement)x2CmCompositeLineSpectrumDataEntity, "b:CmSpectrumDataEntity");
                }
            }

            var x2CmSpectralDataEntities = doc.SelectNodes("//cmsf:CmSpectralLineDataEntity", namespaceManager);
            if (x2CmSpectralDataEntities != null)
            {
                foreach (var x2CmSpectralDataEntity in x2CmSpectralDataEntities)
                {
                    ch.AlraBex.Lantaria.Xml.XmlHelper.Rename((System.Xml.XmlElement)x2CmSpectralDataEntity, "b:CmSpectrumSettings");
                }
            }

            var x2CmSpectralLineProcessingBlocks = doc.SelectNodes("//cmsf:CmSpectralLinesProcessing", namespaceManager);

            // One id provider serves every block in the document, so each new element's
            // NodeIdIntId comes from the same sequence.
            var intidProvider = doc.GetIntIdProvider();
            if (x2CmSpectralLineProcessingBlocks != null)
            {
                foreach (XmlElement x2CmSpectralLineProcessingBlock in x2CmSpectralLineProcessingBlocks)
                {
                    // The element is built with an i:type attribute set to a fresh GUID string, an
                    // i:id attribute set to "c", and four child elements.
                    XmlElement compositeLineSpectrumDataEntity = doc.CreateElement("b:CmCompositeLineSpectrumDataEntity");
                    XmlAttribute id1 = doc.CreateAttribute("i:type");
                    id1.InnerXml = Guid.NewGuid().ToString();
                    compositeLineSpectrumDataEntity.Attributes.Append(id1);
                    XmlAttribute id2 = doc.CreateAttribute("i:id");
                    id2.InnerXml = "c";
                    compositeLineSpectrumDataEntity.Attributes.Append(id2);


                    // bool.ToString gives "False"; lowercasing it gives the xs:boolean form
                    // "false".
                    var isDisabled = doc.CreateElement("b:IsDisabled");
                    isDisabled.InnerXml = (false).ToString().ToLower();
                    compositeLineSpectrumDataEntity.AppendChild(isDisabled);
                    var nodeIdIntId = doc.CreateElement("b:NodeIdIntId");
                    nodeIdIntId.InnerXml = intidProvider.GetId().ToString();
                    compositeLineSpectrumDataEntity.AppendChild(nodeIdIntId);

                    // SpectrumSettings and SpectrumType are added as empty elements.
                    compositeLineSpectrumDataEntity.AppendChild(doc.CreateElement("b:SpectrumSettings"));
                    compositeLineSpectrumDataEntity.AppendChild(doc.CreateElement("b:SpectrumType"));

                    x2CmSpectralLineProcessingBlock.AppendChild(compositeLineSpectrumDataEntity);
                }
            }
            return doc.ToXDocument();
        }


        /// <summary>
        /// Renames two element kinds to their new names and deletes every
        /// CmSortingDirectionsLegacyBevelGearStampEx and StampPairEx element, together with its
        /// content.
        /// </summary>
        private static XDocument Convert1V0To1V1(XDocument document)
        {
            var doc = document.ToXmlDocument();
            var namespaceManager = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.LantariaSerializationVersionConversions.CreateNamespaceManager(doc);

            var x2CmSortingDirectionsDisorderUpperLimit = doc.SelectNodes("//cmrd:CmSortingDirectionsDisorderUpperLimit", namespaceManager);
            if (x2CmSortingDirectionsDisorderUpperLimit != null)
            {
                foreach (var x2CmSortingDirectionsDisorderUpperLimit1 in x2CmSortingDirectionsDisorderUpperLimit)
                {
                    ch.AlraBex.Lantaria.Xml.XmlHelper.Rename((System.Xml.XmlElement)x2CmSortingDirectionsDisorderUpperLimit1, "cmrd:CmSortingDirectionsDisorder");
                }
            }

            var x2CmNewRelics1TickUncertainty = doc.SelectNodes("//ce2:CmNewRelics1TickUncertainty", namespaceManager);
            if (x2CmNewRelics1TickUncertainty != null)
            {
                foreach (var x2CmNewRelics1TickUncertainty1 in x2CmNewRelics1TickUncertainty)
                {
                    ch.AlraBex.Lantaria.Xml.XmlHelper.Rename((System.Xml.XmlElement)x2CmNewRelics1TickUncertainty1, "ce2:CmNewRelics1TickUncertaintyNominal");
                }
            }

            var x2CmSortingDirectionsLegacyBevelGearStampEx = doc.SelectNodes("//cpv:CmSortingDirectionsLegacyBevelGearStampEx", namespaceManager);
            if (x2CmSortingDirectionsLegacyBevelGearStampEx != null)
            {
                foreach (XmlElement x2CmSortingDirectionsLegacyBevelGearStampEx1 in x2CmSortingDirectionsLegacyBevelGearStampEx)
                {
                    // The null-conditional skips any matched node that has no parent, so it cannot
                    // throw.
                    x2CmSortingDirectionsLegacyBevelGearStampEx1.ParentNode?.RemoveChild(x2CmSortingDirectionsLegacyBevelGearStampEx1);
                }
            }

            var x2CmSortingDirectionsLegacyBevelGearStampPairEx = doc.SelectNodes("//cpv:CmSortingDirectionsLegacyBevelGearStampPairEx", namespaceManager);
            if (x2CmSortingDirectionsLegacyBevelGearStampPairEx != null)
            {
                foreach (XmlElement x2CmSortingDirectionsLegacyBevelGearStampPairEx1 in x2CmSortingDirectionsLegacyBevelGearStampPairEx)
                {
                    x2CmSortingDirectionsLegacyBevelGearStampPairEx1.ParentNode?.RemoveChild(x2CmSortingDirectionsLegacyBevelGearStampPairEx1);
                }
            }
            return doc.ToXDocument();
        }
    }
}
