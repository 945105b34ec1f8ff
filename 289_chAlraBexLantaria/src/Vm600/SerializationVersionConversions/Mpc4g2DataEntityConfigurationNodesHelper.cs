/*
 * Builds in-memory XML object trees for MPC4G2 scalar data entities, for use by the VM600
 * serialization version conversions. There are two public builders. The domain builder combines
 * ten standard items with state collections and domain parameters. The device builder uses a
 * different standard set that carries the FDR range and trip multiplier settings. Both embed the
 * same fixed-limits alarm subtree and the same sensor component, so a change to either private
 * builder affects both entity kinds. Every limit in the alarm subtree receives the single limit
 * and hysteresis pair passed in by the caller.
 */
using ch.AlraBex.Lantaria.Persistance;
using DataEntityConfigurationNodesHelper = ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper.DataEntityConfigurationNodesHelper;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

/// <summary>
/// Stateless holder of static builders; every call creates new XmlObject and XmlProperty instances,
/// so callers can edit the returned tree without affecting later calls.
/// </summary>
internal class Mpc4g2DataEntityConfigurationNodesHelper
{
    /// <summary>
    /// The Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit type
    /// </summary>
    public const string MPC4G2_FIXED_LIMITS_ALARM_LIMIT_TYPE =
        "Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit";
    /// <summary>
    /// The literals inside CreateMpc4g2AmplitudeFixedLimitsAlarm spell this type name out directly
    /// rather than using this constant, so editing the constant alone does not change the generated
    /// alarm tree.
    /// </summary>
    public const string BOOLEAN_FIXED_LIMITS_ALARMS_LIMIT_TYPE =
        "Lantaria.Mpc4g2.Mpc4g2AlarmBooleanEntity";

    #region Data Entities
    /// <summary>
    /// Produces the domain variant of a scalar entity: the ten standard items below followed by the
    /// three items from CreateMpc4g2ScalarDataEntityXmlItems. The domain parameter strings are
    /// passed through unchanged and are not parsed here.
    /// </summary>
    public static XmlObject CreateMpc4g2ScalarDomainDataEntity(
        string objectName,
        string entityName,
        string limitValue,
        string hysteresisValue,
        string domainParametersPhysicalQuantity,
        string domainParametersResponseTimeValue,
        string domainParametersDecayTimeValue,
        string domainParametersRectifier)
    {

        // The first seven items match CreateMpc4g2ScalarDataEntityStandardXmlItems. This variant
        // then adds the hardware data id and lock properties instead of the FDR range and trip
        // multiplier, and ends with the sensor component.
        IXmlItem[] standardXmlItems =
        [
            new XmlProperty("dynamicObjectName", "m_strType", entityName),
            new XmlProperty("displayName", "m_strType", string.Empty),
            new XmlProperty("logicalDataType", "m_sType", "TYPE_FLOAT"),
            new XmlProperty("accessType", "m_sType", "TYPE_READWRITE"),
            new XmlCollection("finiteStates", []),
            CreateMpc4g2AmplitudeFixedLimitsAlarm(limitValue, hysteresisValue),
            new XmlProperty("alarmSuppressionEnabled", "m_sType", "TYPE_READWRITE"),
            new XmlProperty("hardwareDataId", "usDataObjectSpecifier", "UNDEFINED"),
            new XmlProperty("hardwareDataLock", "ePluginSettingType", "PLUGIN_SETTING_TYPE_WRITABLE"),
            CreateMpc4g2ScalarComponent()
        ];

        // Yields the state collection, the alarm state collection and the domain parameters, in
        // that order, all keyed by the same entity name.
        var domainDataEntityXmlItems = CreateMpc4g2ScalarDataEntityXmlItems(
                entityName,
                domainParametersPhysicalQuantity,
                domainParametersResponseTimeValue,
                domainParametersDecayTimeValue,
                domainParametersRectifier);

        // Concat keeps the standard items first and the domain items after them, giving 13 items
        // in total. ToArray materialises the result because the XmlObject constructor takes an
        // array.
        return new XmlObject(
            generateNewNodeIdentifier: true,
            Mpc4g2DataEntitiesConstants.MPC4G2_SCALAR_DATA_ENTITY_TYPENAME,
            standardXmlItems
                .Concat(domainDataEntityXmlItems)
                .ToArray(),
            name: objectName);
    }

    /// <summary>
    /// Creates an MPC4G2 device scalar data entity.
    /// </summary>
    /// <returns>The fully built Lantaria data entity xml object</returns>
    public static XmlObject CreateMpc4g2DeviceScalarDataEntity(
        string objectName,
        string entityName,
        string limitValue,
        string hysteresisValue,
        string customMinFdrValue,
        string customMaxFdrValue)
    {
        // Unlike the domain variant, the device entity carries no state collections and no domain
        // parameters. All of its items come from the standard list, and only the node type
        // constant differs.
        return new XmlObject(
            generateNewNodeIdentifier: true,
            nodeType: Mpc4g2DataEntitiesConstants.MPC4G2_DEVICE_SCALAR_DATA_ENTITY_TYPENAME,
             xmlItems:
                        CreateMpc4g2ScalarDataEntityStandardXmlItems(
                            entityName,
                            limitValue,
                            hysteresisValue,
                            customMinFdrValue,
                            customMaxFdrValue),
            name: objectName);
    }

    /// <summary>
    /// Creates the standard xml items of an MPC4G2 device scalar data entity.
    /// </summary>
    /// <returns>The xml items of the data entity</returns>
    private static IXmlItem[] CreateMpc4g2ScalarDataEntityStandardXmlItems(
        string entityName,
        string limitValue,
        string hysteresisValue,
        string customMinFdrValue,
        string customMaxFdrValue) =>
        [

            new XmlProperty("dynamicObjectName", "m_strType", entityName),
            new XmlProperty("displayName", "m_strType", string.Empty),
            new XmlProperty("logicalDataType", "m_sType", "TYPE_FLOAT"),
            new XmlProperty("accessType", "m_sType", "TYPE_READWRITE"),
            new XmlCollection("finiteStates", []),
            CreateMpc4g2AmplitudeFixedLimitsAlarm(limitValue, hysteresisValue),
            new XmlProperty("alarmSuppressionEnabled", "m_sType", "TYPE_READWRITE"),
            new XmlProperty("minFdrValue", "fValueInWritableUnit", customMinFdrValue),
            new XmlProperty("maxFdrValue", "fValueInWritableUnit", customMaxFdrValue),
            new XmlProperty("tripMultiplierLock", "eTripMultiplierSettingPolicy", "TRIP_MULTIPLIER_SETTING_POLICY_WRITABLE"),
            new XmlProperty("defaultTripMultiplier", "ulTripMultiplier", "1"),
            CreateMpc4g2ScalarComponent()
        ];

    /// <summary>
    /// Builds the three extra items of the domain variant. The alarm state collection goes through
    /// the local wrapper, which fixes its item type; the other two items come directly from the
    /// shared helper.
    /// </summary>
    private static IXmlItem[] CreateMpc4g2ScalarDataEntityXmlItems(
        string entityName,
        string physicalQuantity,
        string responseTimeValue,
        string decayTimeValue,
        string rectifier)
    {
        // Both collections receive the same entity name, so the state and alarm state entries
        // refer to the same data entity. Reordering this array changes the order of items in the
        // resulting node.
        return [
            DataEntityConfigurationNodesHelper.CreateStateEntitiesCollection("stateObjects", entityName),
            CreateXmMpc4g2AlarmStateEntityCollection("alarmStateObjects",entityName),
            DataEntityConfigurationNodesHelper.CreateDomainParameters(physicalQuantity, responseTimeValue, decayTimeValue, rectifier),];
    }

    /// <summary>
    /// Takes no parameters, so every entity gets an identical component with the same id, ADS id,
    /// sensor type, role and location values. The last argument passes "sensorChannel" to the
    /// XmlObject constructor.
    /// </summary>
    private static XmlObject CreateMpc4g2ScalarComponent() =>
            new XmlObject(true, "component",
                [
                    new XmlProperty("id", "usId", "0x60"),
                    new XmlProperty("adsId", "eADSId", "ADS_ID_MPC4G2"),
                    new XmlProperty("sensorType", "usId", "SENSOR_TYPE_T1"),
                    new XmlProperty("channel", "eADSId", "ADS_ID_MPC4G2"),
                    new XmlProperty("sensorRole", "eSensorRole", "0x60"),
                    new XmlProperty("physicalLocation", "eChannelLayout", "FREE_LOCATION"),
                ], "sensorChannel");

    #endregion DataEntities

    #region Misc
    /// <summary>
    /// Builds the alarm subtree in two parts. First, nine fixedLimitsAlarmLimits objects cover
    /// Mon_1 to Mon_5, and each one receives the same limit and hysteresis values; for example,
    /// limitValue "5" and hysteresisValue "0.5" give all nine limits 5 and 0.5. Second, the
    /// alarmLimitAlarms collection holds nine aAlarmLimits boolean entities. Each of these
    /// references one of the nine limit names, and each limit name is referenced exactly once.
    /// Renaming a limit therefore requires changing both its BuildAlarmLimit entry and the matching
    /// BuildBooleanEntity reference.
    /// </summary>
    private static XmlObject CreateMpc4g2AmplitudeFixedLimitsAlarm(string limitValue, string hysteresisValue)
        => new XmlObject(true, "mpc4g2ScalarDomainParameters",
                [
                    new XmlProperty("type", "m_strType", "Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarm"),
                    new XmlProperty("singleFixedLimitAlarmMode", "m_strType", ""),
                    new XmlProperty("alarmListMode", "eListMode", "Lantaria.Mpc4g2.Mpc4g2AlarmBooleanEntity"),
                    new XmlProperty("ignoreAlarmLimitStateSwitch", "eListMode", "Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_2_Limit_1", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_2_Limit_1"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_2_Limit_2", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_2_Limit_2"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2AlarmBooleanEntity",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_1_Limit_2", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_1_Limit_2"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2AlarmBooleanEntity",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_1_Limit_1", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_1_Limit_1"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_3_Limit_1", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_3_Limit_1"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2AlarmBooleanEntity",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_3_Limit_2", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_3_Limit_2_Ref"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_4_Limit_1", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_4_Limit_1_Ref"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_4_Limit_2", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_4_Limit_2"),
                    new XmlObject("", "fixedLimitsAlarmLimits",  DataEntityConfigurationNodesHelper.BuildAlarmLimit("Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit",
                            "Lantaria.Mpc4g2.MPC4G2_Mon_5_Limit_1", limitValue, hysteresisValue), refId: "Lantaria.Mpc4g2.MPC4G2_Mon_5_Limit_1"),
                    new XmlProperty("currentGroupActivation", "eListMode", "Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit"),
                    new XmlProperty("ignoreCurrentGroupActivationGroupSwitch", "bValue", "FALSE"),
                    new XmlProperty("defaultGroupActivation", "eListMode", "Lantaria.Mpc4g2.Mpc4g2FixedLimitsAlarmLimit"),
                    new XmlCollection("fixedLimitAlarms", []),
                    new XmlCollection("alarmLimitAlarms",
                        [
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_1_ToAlertHigh",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_2_Limit_1")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_2_ToAlertHigh",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_1_Limit_1")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_3_ToAlertHigh",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_3_Limit_2")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_4_ToDangerHigh",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_4_Limit_2")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_2_ToAlertHigh_Switch",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_1_Limit_2")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_1_Switch_to_DangerHigh",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_5_Limit_1")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_1_ToAlertHigh_Switch",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_4_Limit_1")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_2_ToDangerHigh_Switch",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_3_Limit_1")),
                        new XmlObject(true, "aAlarmLimits",
                            DataEntityConfigurationNodesHelper.BuildBooleanEntity("Lantaria.Mpc4g2.MPC4G2_Grouped_Limit_3_ToDangerHigh",
                                "Lantaria.Mpc4g2.MPC4G2_Mon_2_Limit_2"))
                        ])
                    ],"dangerHighAlarmLimit");

    /// <summary>
    /// Wraps the shared helper so that the collection always holds exactly one item, typed as the
    /// MPC4G2 measurement state, for the given data entity name.
    /// </summary>
    private static XmlCollection CreateXmMpc4g2AlarmStateEntityCollection(string collectionName, string dataEntityName)
        => DataEntityConfigurationNodesHelper.CreateEntitiesCollectionWithOneItem(
            collectionName, dataEntityName, "Lantaria.Mpc4g2.MPC4G2_Measurement_State");
    #endregion
}
