/*
 * Upgrades standard-package documents from 3.12 to 3.13 by editing each transducer configuration
 * whose driver has one of two known driver ids. DoUpdate converts the XDocument to an XmlDocument
 * and walks every TransducerConfiguration element at any depth. For a matching driver it calls
 * UpdateTransducerParameters on the driver element and UpdateSensorOkCheckParameters on the
 * configuration element. The first replaces the output offset in the driver's Configuration child
 * through AddOutputOffsetValueToParametersNode, and the second rewrites two id attributes under
 * SensorOkCheckConfiguration. Structural problems throw InvalidOperationException, and the edited
 * XmlDocument is converted back to an XDocument.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V12To3V13 : GenericXmlUpgrade
{
    public Convert3V12To3V13()
        : base(PackageIdentifier.Standard, new Version(3, 12), new Version(3, 13), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        // The XmlDocument is used so that XPath selection and in-place node edits are available;
        // every change below is made on this instance, and only this instance is converted back at
        // the end.
        var xmlDocument = document.ToXmlDocument();

        // The .// prefix selects TransducerConfiguration elements at any depth below the root, not
        // only direct children; nameof makes the element names match the domain type and property
        // names.
        var transducerConfigurationNodes = xmlDocument.SelectNodes(
            ".//" + nameof(TransducerConfiguration));
        if (transducerConfigurationNodes != null)
        {
            foreach (XmlNode node in transducerConfigurationNodes)
            {
                // A configuration without a TransducerDriver child aborts the whole upgrade
                // instead of being skipped.
                var driverNode = node.SelectSingleNode(nameof(TransducerConfiguration.TransducerDriver));
                if (driverNode == null)
                {
                    throw new InvalidOperationException(DeveloperMessages.DEV_EXCEPTION_TRANSDUCER_CONFIGURATION_INVALID);
                }

                // The driver id comes from the id attribute of the driver's UniqueIdentifier
                // child; a missing child, missing attribute collection or missing attribute all
                // yield null and throw below.
                var driverIdValue = driverNode.SelectSingleNode(nameof(ComposedSensorChain.UniqueIdentifier))
                                              ?.Attributes?[SerializationIdHelper.IdKey]?.Value;
                if (driverIdValue == null)
                {
                    throw new InvalidOperationException(DeveloperMessages.DEV_EXCEPTION_TRANSDUCER_DRIVER_TYPE_NOT_FOUND);
                }

                // The Guid constructor throws FormatException if the attribute text is not a valid
                // GUID. Comparing parsed values means casing or braces in the stored text do not
                // matter, and drivers with any other id are left untouched.
                Guid driver = new(driverIdValue);
                if (Equals(driver, new Guid(SerializationIdHelper.OriginalTransducerDriverGuid)) ||
                    Equals(driver, new Guid(SerializationIdHelper.NewStandardTransducerDriverGuid)))
                {
                    UpdateTransducerParameters(driverNode, xmlDocument);
                    UpdateSensorOkCheckParameters(node);
                }
            }
        }

        return xmlDocument.ToXDocument();
    }

    /// <summary>
    /// Receives the driver element, despite the parameter name, and requires its Configuration
    /// child. It removes the first existing OutputOffset child and appends a new parameter carrying
    /// OutputOffsetDefaultValueForBasicAmplifier, so a previously stored offset value is not kept.
    /// </summary>
    private static void UpdateTransducerParameters(XmlNode transducerConfigurationNode, XmlDocument xmlDocument)
    {
        var parametersNode = transducerConfigurationNode.SelectSingleNode(
            nameof(TransducerConfiguration.TransducerDriver.Configuration));
        if (parametersNode == null)
        {
            throw new InvalidOperationException(DeveloperMessages.DEV_EXCEPTION_TRANSDUCER_CONFIGURATION_INVALID);
        }

        var offsetNode = parametersNode.SelectSingleNode(StandardTransducerDriverConfiguration.OutputOffset);
        if (offsetNode != null)
        {
            // Removing first keeps the old offset from sitting beside the new one; the new element
            // is appended after all other Configuration children, so its position can change.
            parametersNode.RemoveChild(offsetNode);
        }

        AddOutputOffsetValueToParametersNode(xmlDocument, ApplicationParameters.OutputOffsetDefaultValueForBasicAmplifier,
                                             parametersNode);
    }

    /// <summary>
    /// Receives the TransducerConfiguration element. A configuration with no
    /// SensorOkCheckConfiguration child is left unchanged, but once that child exists both
    /// DiffTypeParameter and AllowedDifference must carry an id attribute or the upgrade throws.
    /// </summary>
    private static void UpdateSensorOkCheckParameters(XmlNode customComposedSensorChainNode)
    {
        var sensorOkCheckConfigurationNode =
            customComposedSensorChainNode.SelectSingleNode(nameof(ComposedSensorChain.SensorOkCheckConfiguration));
        if (sensorOkCheckConfigurationNode == null)
        {
            return;
        }

        var diffTypeAttribute = sensorOkCheckConfigurationNode
                               .SelectSingleNode(nameof(SensorOkCheckConfiguration.DiffTypeParameter))?.Attributes?[
                                   SerializationIdHelper.IdKey];
        if (diffTypeAttribute == null)
        {
            throw new InvalidOperationException(DeveloperMessages.DEV_EXCEPTION_SENSOR_OK_PARAMETER_NOT_FOUND);
        }

        // Format "B" writes the GUID as hyphenated hex digits enclosed in braces. This attribute
        // is already overwritten if the AllowedDifference check below throws, although the
        // exception then stops DoUpdate from returning the document.
        diffTypeAttribute.Value =
            SensorOkCheckParameters.StandardParameterSet.Identifier.ToString("B");

        var allowedDifferenceAttribute =
            sensorOkCheckConfigurationNode.SelectSingleNode(
                                              nameof(SensorOkCheckConfiguration.AllowedDifference))?.Attributes?[
                                              SerializationIdHelper.IdKey];
        if (allowedDifferenceAttribute == null)
        {
            throw new InvalidOperationException(DeveloperMessages.DEV_EXCEPTION_SENSOR_OK_PARAMETER_NOT_FOUND);
        }

        allowedDifferenceAttribute.Value = SerializationIdHelper.Mod3AllowedDifferenceGuid;
    }

    /// <summary>
    /// The element is created through xmlDocument.CreateElement so it is owned by the same document
    /// as parametersNode, because AppendChild rejects nodes from another document. It carries the
    /// fixed offset parameter id, the given value and the unit id as attributes.
    /// </summary>
    private static void AddOutputOffsetValueToParametersNode (XmlDocument xmlDocument, string electricalOffsetValue,
                                                              XmlNode parametersNode)
    {
        var sensorChainParameter = xmlDocument.CreateElement(
            ApplicationParameters.RuntimeParameterSetRuntimeParameterParameterRuntimeParameter);
        sensorChainParameter.SetAttribute(SerializationIdHelper.IdKey,
                                          SerializationIdHelper.SensorParameterCompositionOffsetGuid);
        sensorChainParameter.SetAttribute(KnownXmlStrings.VALUE,
                                          electricalOffsetValue);
        sensorChainParameter.SetAttribute(KnownXmlStrings.UNIT,
                                          SerializationIdHelper.PrimitiveParameterMilliVoltUnitGuid);
        parametersNode.AppendChild(sensorChainParameter);
    }
}
