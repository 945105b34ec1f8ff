/*
 * Builds the ordered chain of upgrades that carries Hydro package configuration XML from version
 * 1.0 to 2.6, and defines a validation rule for a probe's source entities. GetPackagesUpgrades
 * lists each step as one version hop, using embedded XSLT for two hops, delegates for most others
 * and a subclass for the last. The 2.0 to 2.1 delegate walks processing blocks, layers and probes,
 * and clones each minimum-gap measurement into a maximum-gap measurement, taking new integer ids
 * from one shared IntIdProvider. The 2.2 to 2.5 delegates describe renames and collection changes
 * as modification objects applied to the document. The rule passes only when the source entities
 * contain configuration nodes and none of those nodes is inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Localization.Packages.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

/// <summary>
/// Class containing the Compatibitlity conversions methods for the Hydro config.
/// </summary>
internal static class SerializationVersionConversions
{
    /// <summary>
    /// Name and description written into the layer-level clone, while the PROBE_ pair below is
    /// written into the probe-level clone.
    /// </summary>
    private const string LAYER_MAX_GAP_NAME = "Layer max gap";
    private const string LAYER_MAX_GAP_DESCRIPTION = "Maximum gap value from all layer probes amongst all rotor poles identifying the selected pole and the angle of maximum gap";

    private const string PROBE_MAX_GAP_NAME = "Max gap";
    private const string PROBE_MAX_GAP_DESCRIPTION = "Maximum of the minimum gap value amongst all rotor poles identifying the selected pole and the angle of maximum gap.";

    #region Version 2.0 To 2.1

    /// <summary>
    /// Works on an XmlDocument so XPath selection can be used. One IntIdProvider is built from the
    /// document and passed down to every nested step, so all ids handed out in this pass come from
    /// the same provider.
    /// </summary>
    private static XDocument Convert2V0To2V1(XDocument document)
    {
        if (document == null)
        {
            // Fails before any conversion work when no document is given.
            throw new ArgumentNullException(nameof(document));
        }

        var xmlDocument = document.ToXmlDocument();

        var intIdProvider = LantariaSerializationVersionConversions.GetIntIdProvider(xmlDocument);

        // Each CBaseObject two Child levels below the ProbesStandard object is treated as a
        // processing block. When nothing matches, the loop simply does not run.
        var processingProbeNode = xmlDocument.SelectNodes("/Lantaria/Config/Packages/CBaseObjects/CBaseObject[@Name=\"ProbesStandard\"]/Child/CBaseObject/Child/CBaseObject");
        if (processingProbeNode != null)
        {
            foreach (var processingBlock in processingProbeNode)
            {
                ProcessProcessingBlock((XmlNode)processingBlock, intIdProvider);
            }
        }

        // Edits were made on the XmlDocument, so the caller must use the returned XDocument
        // rebuilt from it.
        return xmlDocument.ToXDocument();
    }

    private static void ProcessProcessingBlock(XmlNode processingBlock, IntIdProvider intIdProvider)
    {
        // The null-conditional makes a block without a Layers object yield null, which skips the
        // loop.
        var layerNodes = processingBlock.SelectSingleNode("Child/CBaseObject[@Name=\"Layers\"]")?.SelectNodes("Child/CBaseObject");
        if (layerNodes != null)
        {
            foreach (var layer in layerNodes)
            {
                ProcessLayer((XmlNode)layer, intIdProvider);
            }
        }
    }

    private static void ProcessLayer(XmlNode layer, IntIdProvider intIdProvider)
    {
        // The layer's minimum-gap measurement is found by its src attribute matching the layer
        // minimum-gap GUID. Without it no max-gap node is added, but the layer's probes are still
        // processed.
        var layerMinGapMeasurement = layer.SelectSingleNode($"Child/CBaseObject[@src=\"{HydroGlobalProvider.DataEntityLayerMinimumGapMeasurementId}\"]");
        if (layerMinGapMeasurement != null)
        {
            var layerMaxGapMeasurement = CreateMaxGapXmlNode(layerMinGapMeasurement.ParentNode, LAYER_MAX_GAP_NAME, LAYER_MAX_GAP_DESCRIPTION, HydroGlobalProvider.DataEntityLayerMinimumGapMeasurementId, HydroGlobalProvider.DataEntityLayerMaximumGapMeasurementId, intIdProvider);
            // The match above was found under "Child", so that element exists when this line runs.
            layer.SelectSingleNode("Child")!.AppendChild(layerMaxGapMeasurement);
        }

        var probeNodes = layer.SelectSingleNode("Child/CBaseObject[@Name=\"Probes\"]")?.SelectNodes("Child/CBaseObject");
        if (probeNodes != null)
        {
            foreach (var probe in probeNodes)
            {
                ProcessProbe((XmlNode)probe, intIdProvider);
            }
        }
    }

    private static void ProcessProbe(XmlNode probe, IntIdProvider intIdProvider)
    {
        // Same lookup as for layers, keyed on the probe minimum-gap GUID.
        var probeMeasurements = probe.SelectSingleNode($"Child/CBaseObject[@src=\"{HydroGlobalProvider.DataEntityProbeMinimumGapMeasurementId}\"]");
        if (probeMeasurements != null)
        {
            var probeMaxGapMeasurement = CreateMaxGapXmlNode(probeMeasurements.ParentNode, PROBE_MAX_GAP_NAME, PROBE_MAX_GAP_DESCRIPTION, HydroGlobalProvider.DataEntityProbeMinimumGapMeasurementId, HydroGlobalProvider.DataEntityProbeMaximumGapMeasurementId, intIdProvider);
            // The new node goes under the probe's CDataEntity object rather than under the probe's
            // own Child. This requires that CDataEntity object with a Child element; otherwise the
            // AppendChild call fails with a NullReferenceException.
            probe.SelectSingleNode("CBaseObject[@Name=\"CDataEntity\"]/Child")!.AppendChild(probeMaxGapMeasurement);
        }
    }

    /// <summary>
    /// XmlNode.Clone makes a deep copy, so the source measurement stays unchanged and only the copy
    /// is rewritten. Every sub-node looked up below must exist, or the attribute access throws.
    /// </summary>
    private static XmlNode CreateMaxGapXmlNode(XmlNode minGapXmlNode, string name, string description, Guid minGapGuid, Guid maxGapGuid, IntIdProvider intIdProvider)
    {
        var clonedMaxGapNode = minGapXmlNode.Clone();
        var idAttribute = clonedMaxGapNode.Attributes["src"];
        // A fresh id from the shared provider gives the copy its own src identity instead of the
        // source node's.
        idAttribute.Value = intIdProvider.GetId().ToString();

        // The entity reference is found by the minimum-gap GUID, and its string value is switched
        // to the maximum-gap GUID. This is what makes the copy measure the maximum instead of the
        // minimum.
        var maxGapIdEntityNode = clonedMaxGapNode.SelectSingleNode($"CBaseObject[@src=\"{minGapGuid}\"]");
        maxGapIdEntityNode.Attributes["string"].Value = maxGapGuid.ToString();

        var nameGapNode = clonedMaxGapNode.SelectSingleNode("CBaseObject[@Name=\"Name\"]");
        nameGapNode.Attributes["string"].Value = name;

        var desciptionGapNode = clonedMaxGapNode.SelectSingleNode("CBaseObject[@Name=\"Description\"]");
        desciptionGapNode.Attributes["string"].Value = description;

        var displayGapNode = clonedMaxGapNode.SelectSingleNode("CBaseObject[@Name=\"Display\"]");
        displayGapNode.Attributes["string"].Value = "CScalarDisplay";

        // Only the sub-object named AlarmLimit0 is rewritten. If it is absent,
        // ProcessFixedLimitAlarm throws ArgumentNullException.
        var alarmLimitNode = clonedMaxGapNode.SelectSingleNode("CBaseObject[@Name=\"AlarmLimit0\"]");
        ProcessFixedLimitAlarm(alarmLimitNode, intIdProvider);

        return clonedMaxGapNode;
    }

    /// <summary>
    /// Turns the cloned alarm limit into a fixed-limit alarm. It gives the alarm a new id, keeps a
    /// single alarm state, empties the text, and retypes Condition, Criteria, Limit and Switch.
    /// </summary>
    private static void ProcessFixedLimitAlarm(XmlNode fixedLimitAlarm, IntIdProvider intIdProvider)
    {
        if (fixedLimitAlarm == null)
        {
            throw new ArgumentNullException(nameof(fixedLimitAlarm));
        }

        var idAttribute = fixedLimitAlarm.Attributes["src"];
        idAttribute.Value = intIdProvider.GetId().ToString();

        var childNode = fixedLimitAlarm.SelectSingleNode("Child");
        // Only the first CBaseObject under Child survives the rewrite below.
        var alarmStateNode = childNode.SelectNodes("CBaseObject")[0];

        var alarmStateTypeAttribute = alarmStateNode.Attributes["Type"];
        alarmStateTypeAttribute.Value = "CAlarmState";

        // Clearing InnerXml detaches every child, including the node held above. Re-appending it
        // leaves Child with exactly that one node. The reference must be taken before clearing.
        childNode.InnerXml = string.Empty;
        childNode.AppendChild(alarmStateNode);

        var alarmTextNode = fixedLimitAlarm.SelectSingleNode("CBaseObject[@Name=\"Text\"]");
        // Removes all content of Text while keeping the Text element itself.
        alarmTextNode.InnerXml = string.Empty;

        var alarmConditionNode = fixedLimitAlarm.SelectSingleNode("CBaseObject[@Name=\"Condition\"]");
        alarmConditionNode.Attributes["Type"].Value = "CJudgement";

        var criteriaNode = fixedLimitAlarm.SelectSingleNode("CBaseObject[@Name=\"Criteria\"]");
        criteriaNode.Attributes["Type"].Value = "CLimitStep";

        var limitNode = fixedLimitAlarm.SelectSingleNode("CBaseObject[@Name=\"Limit\"]");
        limitNode.Attributes["Type"].Value = "CLimitStep";

        var switchNode = fixedLimitAlarm.SelectSingleNode("CBaseObject[@Name=\"Switch\"]");
        switchNode.Attributes["Type"].Value = "CLimitSwitch";
    }

    #endregion

    #region Version 2.2 To 2.3

    /// <summary>
    /// Four node type renames applied as one list. The same document instance is changed and
    /// returned.
    /// </summary>
    private static XDocument Convert2V2To2V3(XDocument document)
    {
        var modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("CHydroProbe", "CHydroProbeStandard"),
                new XmlObjectNodeTypeModification("CHydroShapeStandard", "CHydroShapeProbeStandard"),
                new XmlObjectNodeTypeModification("CDataTransformerSlaveStandard", "CHydroShapeStandardSlave"),
                new XmlObjectNodeTypeModification("CDataTransformerOriginal", "CHydroShapeOriginal")
            };

        document.ApplyObjectModifications(modifications);

        return document;
    }

    #endregion

    #region Version 2.3 To 2.4

    /// <summary>
    /// One modification that turns the CHydroProbe item collection into a slot collection, with
    /// SlotHydroProbeStandard and HydroProbes as its other arguments.
    /// </summary>
    private static XDocument Convert2V3To2V4(XDocument document)
    {
        List<XmlObjectModification> modifications = new List<XmlObjectModification>()
        {
            new XmlObjectItemCollectionToSlotCollectionModification("CHydroProbe", "SlotHydroProbeStandard", "HydroProbes")
        };
        document.ApplyObjectModifications(modifications);

        return document;
    }

    #endregion

    #region Version 2.4 To 2.5

    /// <summary>
    /// One sub-object rename inside DataTransformers: the CHydroShapeStandard entry gets the name
    /// "Standard shape".
    /// </summary>
    private static XDocument Convert2V4To2V5(XDocument document)
    {
        List<XmlObjectModification> modifications = new List<XmlObjectModification>()
        {
            new XmlObjectSubObjectNameModification("DataTransformers", "CHydroShapeStandard", "Standard shape")
        };
        document.ApplyObjectModifications(modifications);

        return document;
    }

    #endregion

    /// <summary>
    /// Each step's source version equals the previous step's target, so the list forms one unbroken
    /// chain: 1.0→2.0→2.1→2.2→2.3→2.4→2.5→2.6. The XSLT steps load their stylesheets by name from
    /// the executing assembly. The first step also carries the Standard package identifier paired
    /// with version 2.0. A new list is built on every call.
    /// </summary>
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
    {
        var upgrades = new List<IPackageUpgrade>()
        {
            new XsltUpgrade(HydroGlobalProvider.PackageId, new Version(1, 0), new Version(2, 0), Assembly.GetExecutingAssembly(), 
                "Conversion1to2.xsl", new List<Tuple<PackageIdentifier, Version>>()
                {
                    new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0))
                }),
            new GenericXmlUpgrade(HydroGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), Convert2V0To2V1),
            new XsltUpgrade(HydroGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2), Assembly.GetExecutingAssembly(), 
                "Convert2v1To2v2.xsl"),
            new GenericXmlUpgrade(HydroGlobalProvider.PackageId, new Version(2, 2), new Version(2, 3), Convert2V2To2V3),
            new GenericXmlUpgrade(HydroGlobalProvider.PackageId, new Version(2, 3), new Version(2, 4), Convert2V3To2V4),
            new GenericXmlUpgrade(HydroGlobalProvider.PackageId, new Version(2, 4), new Version(2, 5), Convert2V4To2V5),
            new Convert02V05To02V06()
        };

        return upgrades;
    }
}

/// <summary>
/// The 2.5 to 2.6 step, written as a GenericXmlUpgrade subclass that hands DoUpdate to the base
/// constructor.
/// </summary>
internal class Convert02V05To02V06 : GenericXmlUpgrade
{
    public Convert02V05To02V06()
        : base(HydroGlobalProvider.PackageId, new Version(2, 5), new Version(2, 6), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        // Adds one alarm state entity for each of the six fixed identifiers, in this order, to the
        // same document that is then returned.
        StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "301f6bfa-9b23-4fd2-b3ff-d754512bc3f1");
        StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "46c7f195-4dc9-4472-8617-4e697907f10d");
        StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "2f91ece5-3d79-46e5-8f20-97007e5a92db");
        StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "88a32d8a-e8fe-4cf8-934c-a9d3612d2453");
        StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "c262f079-a5b3-4c28-8bea-1421da07973e");
        StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "98279c93-5830-4650-8352-8c4e47e7b97c");

        return document;
    }
}

public class SourceEntitiesValidationRule<THydroProbe, TValue> : ValidationRule<THydroProbe, TValue> where THydroProbe : IHydroProbeBase, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable where TValue : IEnumerable<ILantariaEntity>
{
    /// <summary>
    /// The base constructor takes errorTemplate before valueGetter, hence the reordered arguments.
    /// Its last parameter is passed as null.
    /// </summary>
    public SourceEntitiesValidationRule(ValidationResultLevel level, System.Linq.Expressions.Expression<Func<THydroProbe, TValue>> valueGetter, Func<THydroProbe, string> errorTemplate = null, Func<THydroProbe, bool> isApplicable = null)
        : base(level, errorTemplate, valueGetter, isApplicable, null)
    {
    }

    /// <summary>
    /// ValueGetter is evaluated twice, once for all configuration nodes and once for the inactive
    /// ones. Example: entities {A active node, B active node} pass. {A active, B inactive node}
    /// fails. An empty list, or one with no configuration nodes, fails. Inactive entities that are
    /// not configuration nodes are ignored.
    /// </summary>
    public override bool Validate(THydroProbe validable, ValidationContext validationContext,
        out ValidationResult error)
    {
        var activeConfigurationNodes =
            base.ValueGetter(validable).OfType<IConfigurationNode>();
        var inactivatedConfigurationNodes =
            base.ValueGetter(validable).Where((lantariaEntity =>
                !lantariaEntity.IsEntityActive)).OfType<IConfigurationNode>();
        if (activeConfigurationNodes.Any() && !inactivatedConfigurationNodes.Any())
        {
            error = null;
            return true;
        }

        // On failure the result comes from the base rule's GenerateResult.
        error = base.GenerateResult(validable);
        return false;
    }

    /// <summary>
    /// Appends one extra argument after the base arguments, so an error template can refer to it by
    /// the next position.
    /// </summary>
    protected override void PopulateErrorMessageArgument(THydroProbe validable,
        ValidationResultSource validationSource, ValidationResultSource valueSource,
        List<object> errorMessageArguments)
    {
        base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);
        // The argument is the hardware-view string hierarchy of the shape data entity's typed
        // source. The predicate passed in is true only for nodes whose type matches none of the
        // common displayed node types.
        errorMessageArguments.Add(validable.HydroShapeDataEntity.TypedSourceDataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, true, false, out IEnumerable<IConfigurationNode> _, false, null, configurationNode => !ConfigurationNodeHierarchicalFilters.CommonDisplayedNodeTypes.Any(nodeTypeToHide => configurationNode.Type.Is(nodeTypeToHide))));
    }
}
