/*
 * Converts the rows of the hydro configuration tables for one revision into XML elements and links
 * between those elements. HydroRelationsParsing builds a fixed list of ClassParsingDefinition
 * subclasses, and every one of them shares a single RelationManager. Each subclass gives its
 * revision-filtered SQL query through GetCommand and turns one SADataReader row into an element in
 * GenerateXmlElement, which also reports the row's node identifier through its out parameter.
 * Where a row points at another node, the subclass registers a relation whose callback inserts the
 * child element into the parent element, so the hierarchy comes from these registered links rather
 * than being nested inline. The reader column indices in each method must match the column order
 * of that class's query.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Hydro relations parsing
    /// </summary>
    class HydroRelationsParsing
    {
        /// <summary>
        /// The definitions in the order the constructor lists them. Only the constructor sets this
        /// property, and the list holds fifteen entries.
        /// </summary>
        public IEnumerable<ClassParsingDefinition> ParsingDefinitions { get; private set; }

        /// <summary>
        /// Every definition receives the same relationManager. Links registered while reading one
        /// table can therefore name nodes that another table produces, such as a HydroLayers row
        /// naming its block from HydroProcessingBlocks.
        /// </summary>
        public HydroRelationsParsing(RelationManager relationManager)
        {
            // The array is not ordered parent before child: layers come before processing blocks,
            // and turbine bearing data entities come before their settings. If the definitions run
            // in this order, a child row can register a link to a parent node whose row has not
            // been read yet.
            ParsingDefinitions = new ClassParsingDefinition[]
            {
                new HydroMachineryMeasurementLocationsRelationParsing(relationManager),
new HydroGeneratorSetupDataParsing(relationManager),
new HydroGeneratorsRelationParsing(relationManager),
new HydroLayersParsing(relationManager),
new HydroLayerSetupDataParsing(relationManager),
 new HydroPoleDataEntityParsing(relationManager),
 new HydroPoleGapGroupFixedLimitAlarmsParsing(relationManager),
 new HydroPoleGapGroupParsing(relationManager),
new HydroPoleGapGroupPolesRelationParsing(relationManager),
 new HydroProcessingBlocksParsing(relationManager),
 new HydroThresholdSettingsDataParsing(relationManager),
 new HydroTurbineBearingDataEntityParsing(relationManager),
 new HydroTurbineBearingDataEntitySettingsParsing(relationManager),
 new HydroTurbineBearingDataEntityTurbineBearingsRelationParsing(relationManager),
new HydroTurbineBearingsParsing(relationManager),
            };
        }
    }

    /// <summary>
    /// HydroGenerators table parsing
    /// </summary>
    class HydroGeneratorsRelationParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Joins generators to ShaftChildren on both Id and Revision, so a shaft link from another
        /// revision is never matched. The LEFT JOIN keeps generators that have no shaft row; their
        /// ShaftId comes back NULL. Columns 0 to 3 are Id, Name, ProcessingBlockId and ShaftId,
        /// matching the reader indices below.
        /// </summary>
        private const string SQL_REQUEST = "SELECT generators.Id " +
            ", generators.Name" +
            ", generators.ProcessingBlockId" +
            ", shaft.ShaftId FROM HydroGenerators as generators LEFT JOIN ShaftChildren as shaft ON shaft.Id = generators.Id " +
            "AND shaft.Revision = generators.Revision " +
            "WHERE generators.Revision = ?";
        #endregion

        /// <summary>
        /// Like every definition here, passes the base class the table name from
        /// Strings.CopySharedConfigurationTableName together with the common relation manager.
        /// </summary>
        public HydroGeneratorsRelationParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Produces one HydroGenerators element per row, or no element for a generator without a
        /// shaft. The id is assigned before the early return, so the node identifier is reported in
        /// both cases.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            // The Try readers return nullable values, so a NULL column, such as ShaftId from an
            // unmatched LEFT JOIN, can be tested with HasValue below.
            string name = reader.TryGetString(1);
            int? processingBlockId = reader.TryGetInt32(2);
            int? shaftChildId = reader.TryGetInt32(3);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // A generator with no shaft gets neither an element nor a relation. For example, row
            // Id 7 with ShaftId NULL returns null here.
            if (!shaftChildId.HasValue)
            {
                return null;
            }

            // The shaft node is the parent and this generator is the child. With ShaftId 3 and Id
            // 7, the callback receives node 3's element and node 7's element and appends the
            // generator under node 3's ShaftChildren sub-collection.
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(shaftChildId.Value), id, (parent, child) =>
            {
                Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "ShaftChildren", child);
            });

            // Description is always written empty and IsDisabled always as False, whatever the row
            // holds. ProcessingBlockId is still passed to GenerateReference when its column is
            // NULL.
            return new XElement("HydroGenerators",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", "", "Max"),
                    new XElement("IsDisabled", new XAttribute("Name", "False")),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("ProcessingBlockId", processingBlockId)
                );

        }

        /// <summary>
        /// Returns the query. Its single ? placeholder is compared to Revision, so whatever
        /// executes the query must bind the revision being read.
        /// </summary>
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroLayerSetupData table parsing
    /// </summary>
    class HydroLayerSetupDataParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Eleven columns with Id first. The reader indices 0 to 10 below follow this exact order,
        /// so inserting a column here shifts every later index.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id,HydroLayerId,RPM,WaterTemperature,SpeedOfSound,ForceUseConstantSpeed,SignalEnergyThreshold,CutOffFrequency,EnableHighPassFilter,EnableAllPass,EnablePeakToPeak  FROM HydroLayerSetupData WHERE Revision = ?";
        #endregion

        public HydroLayerSetupDataParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Builds a HydroLayerSetupData element from one row without registering any relation. The
        /// layer it belongs to appears only as a HydroLayerId reference.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);

            // database columns
            int? hydroLayerId = reader.TryGetInt32(1);
            // The RPM column is read into rotationSpeed and written back under the RPM element
            // with the UxMechanicalTorsionalSpeed unit.
            float? rotationSpeed = reader.TryGetFloat(2);
            float? waterTemp = reader.TryGetFloat(3);
            float? speedOfSound = reader.TryGetFloat(4);
            bool? forceUseConstantSpeed = reader.TryGetBoolean(5);
            float? signalEnergyThreshold = reader.TryGetFloat(6);
            float? cutOffFrequency = reader.TryGetFloat(7);
            bool? enableHighPassFilter = reader.TryGetBoolean(8);
            bool? enableAllPass = reader.TryGetBoolean(9);
            bool? enablePeakToPeak = reader.TryGetBoolean(10);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // Each float measurement becomes an element with a fixed PhysicalUnit name and a Value
            // attribute, while the boolean switches go through GeneratePropertyElement with the
            // Boolean type tag. A NULL column still yields its element, with the empty value
            // handed to Write or to the helper.
            return new XElement("HydroLayerSetupData",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("HydroLayerId", hydroLayerId),
                    new XElement("RPM",
                            new XAttribute("PhysicalUnit", "UxMechanicalTorsionalSpeed"),
                            new XAttribute("Value", rotationSpeed.Write())
                    ),
                    new XElement(
                        "WaterTemperature",
                            new XAttribute("PhysicalUnit", "UxTemperature"),
                            new XAttribute("Value", waterTemp.Write())
                    ),
                    new XElement(
                        "SpeedOfSound",
                            new XAttribute("PhysicalUnit", "UxSpeed"),
                            new XAttribute("Value", speedOfSound.Write())
                    ),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("ForceUseConstantSpeed", forceUseConstantSpeed, "Boolean"),
                    new XElement(
                        "SignalEnergyThreshold",
                            new XAttribute("PhysicalUnit", "UxHydroSelectorSignal"),
                            new XAttribute("Value", signalEnergyThreshold.Write())
                    ),
                    new XElement(
                        "CutOffFrequency",
                            new XAttribute("PhysicalUnit", "UxFrequency"),
                            new XAttribute("Value", cutOffFrequency.Write())
                    ),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("EnableHighPassFilter", enableHighPassFilter, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("EnableAllPass", enableAllPass, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("EnablePeakToPeak", enablePeakToPeak, "Boolean")
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroLayers table parsing
    /// </summary>
    class HydroLayersParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Selects six columns. ProcessingBlockId and MachineryLayerId drive the two relations
        /// registered below.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id,ProcessingBlockId ,Name ,IsDisabled,SortIndex,MachineryLayerId FROM HydroLayers WHERE Revision = ?";
        #endregion

        public HydroLayersParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);

            int? processingBlockId = reader.TryGetInt32(1);
            string name = reader.TryGetString(2);
            bool? isDisabled = reader.TryGetBoolean(3);
            int? sortIndex = reader.TryGetInt32(4);
            int? machineryLayerId = reader.TryGetInt32(5);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // With ProcessingBlockId 4 and Id 9, node 4 is the parent and this layer is appended
            // to its HydroLayers sub-collection. A NULL processing block leaves the layer
            // unlinked, but it is still emitted.
            if (processingBlockId.HasValue)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(processingBlockId.Value), id, (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "HydroLayers", child);
                });
            }

            // Here the direction flips: this layer is the parent and the machinery layer node is
            // the child. The child is placed as a single MachineryLayer element through
            // AddElementToElement.
            if (machineryLayerId.HasValue)
            {
                RelationManager.RegisterRelation(id, new ConfigurationNodeIdentifier(machineryLayerId.Value), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "MachineryLayer", child);
                });
            }

            // ProcessingBlockId is also written as a reference, besides the relation above that
            // nests the layer under that block.
            return new XElement("HydroLayer",
                    new XAttribute("Version", "5.0.0.0"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", "", "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("SortIndex", sortIndex, "Int"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("ProcessingBlockId", processingBlockId),
                    // Useless but kept here to keep compatibility with old format
                    new XElement("SubCollection", new XAttribute("Name", "HydroPoleGapGroups")),
                    new XElement("SubCollection", new XAttribute("Name", "HydroTurbineBearingDataEntities"))
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroMachineryMeasurementLocations table parsing
    /// </summary>
    class HydroMachineryMeasurementLocationsRelationParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Joins measurement locations to MachineryMeasurementLocationData on Id and Revision. The
        /// LEFT JOIN keeps locations that have no data row, leaving ShaftId and the
        /// ProcessingBlockHas columns NULL. Column 8 is the joined ShaftId and column 9 is Name, so
        /// the reader indices below depend on this mixed order.
        /// </summary>
        private const string SQL_REQUEST = "SELECT machineryLoc.Id," +
                                               "machineryLoc.HydroMachineryMeasurementTimeStamp" +
        Keywords.COMMA + "machineryLoc.RPM" +
        Keywords.COMMA + "machineryLoc.Description" +
        Keywords.COMMA + "machineryLoc.MachineryMeasurementLocationBladeCount" +
        Keywords.COMMA + "machineryLoc.MachineryMeasurementLocation1LastBladePassageActive" +
        Keywords.COMMA + "machineryLoc.MachineryMeasurementLocation1PulseSignalNoise" +
        Keywords.COMMA + "machineryLoc.MachineryMeasurementLocation1UseHighPrecisionMode" +
        Keywords.COMMA + "MachineryMeasurementLocationData.ShaftId " +
        Keywords.COMMA + "machineryLoc.Name," +
        "MachineryMeasurementLocationData.ProcessingBlockHasHydroPoleDataEntity" +
        Keywords.COMMA + "MachineryMeasurementLocationData.ProcessingBlockHasCross808V" +
        Keywords.COMMA + "MachineryMeasurementLocationData.ProcessingBlockHasCross424I" +
        Keywords.COMMA + "MachineryMeasurementLocationData.ProcessingBlockHasOrbits1XTP" +
        Keywords.COMMA + "MachineryMeasurementLocationData.ProcessingBlockHasOrbits2XTP FROM HydroMachineryMeasurementLocations as machineryLoc LEFT JOIN MachineryMeasurementLocationData ON machineryLoc.Id = MachineryMeasurementLocationData.Id  AND machineryLoc.Revision = MachineryMeasurementLocationData.Revision WHERE machineryLoc.Revision = ? ";
        #endregion

        public HydroMachineryMeasurementLocationsRelationParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Produces an LTSMachineryMeasurementLocation element and, when a shaft is known,
        /// registers the location under that shaft.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);

            // Data
            DateTime hydroMachineryMeasurementTimeStamp = reader.GetDateTime(1);
            float? rpm = reader.TryGetFloat(2);
            string description = reader.TryGetString(3);
            int? machineryMeasurementLocationBladeCount = reader.TryGetInt32(4);
            bool? machineryMeasurementLocation1LastBladePassageActive = reader.TryGetBoolean(5);
            bool? machineryMeasurementLocation1PulseSignalNoise = reader.TryGetBoolean(6);
            bool? machineryMeasurementLocation1UseHighPrecisionMode = reader.TryGetBoolean(7);
            int? shaftId = reader.TryGetInt32(8);
            string name = reader.TryGetString(9);
            bool? processingBlockHasHydroPoleDataEntity = reader.TryGetBoolean(10);
            bool? processingBlockHasCrossEntity808V = reader.TryGetBoolean(11);
            bool? processingBlockHasCrossEntity424I = reader.TryGetBoolean(12);
            bool? processingBlockHasOrbits1XTP = reader.TryGetBoolean(13);
            bool? processingBlockHasOrbits2XTP = reader.TryGetBoolean(14);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // With ShaftId 2 and Id 15, node 2 receives this location in its
            // LTSMachineryMeasurementLocations sub-collection. A location without a joined data
            // row has no ShaftId and is emitted unlinked.
            if (shaftId.HasValue)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(shaftId.Value), id, (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "LTSMachineryMeasurementLocations", child);
                });
            }

            // Several properties are fixed rather than read: LayerCount 0, IsDisabled False,
            // WarnOverloadCrossEntityInputs false and ProcessingBlockId 0. The rpm column is
            // written as RpmSensitivity in the mechanical torsional speed unit.
            return new XElement("LTSMachineryMeasurementLocation",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", description, "Max"),
                    new XElement("LayerCount",
                        new XAttribute("Value", "0")
                        ),
                    new XElement("IsDisabled",
                        new XAttribute("Name", "False")
                        ),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("WarnOverloadCrossEntityInputs", false, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("MachineryMeasurementLocationBladeCount", machineryMeasurementLocationBladeCount, "Int"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("MachineryMeasurementLocation1LastBladePassageActive", machineryMeasurementLocation1LastBladePassageActive, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("MachineryMeasurementLocation1PulseSignalNoise", machineryMeasurementLocation1PulseSignalNoise, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("MachineryMeasurementLocation1UseHighPrecisionMode", machineryMeasurementLocation1UseHighPrecisionMode, "Boolean"),
                    new XElement("ProcessingBlockId",
        new XAttribute("Value", 0.Write())
                            ),
                    new XElement(
                           "RpmSensitivity",
                           new XAttribute("PhysicalUnit", "UxMechanicalTorsionalSpeed"),
                           new XAttribute("Value", rpm.Write()))
                );
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }

    /// <summary>
    /// HydroTurbineBearings table parsing
    /// </summary>
    class HydroTurbineBearingsParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// TurbineBearingDataEntityId and GapGroupId become references in the element.
        /// MachineryMeasurementLocationId becomes the parent link.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id " +
            Keywords.COMMA + "TurbineBearingDataEntityId" +
            Keywords.COMMA + "GapGroupId" +
            Keywords.COMMA + "MachineryMeasurementLocationId FROM HydroTurbineBearings WHERE Revision = ?";
        #endregion

        public HydroTurbineBearingsParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Emits a TurbineBearing element. The relation is registered before id is assigned, so a
        /// separate identifier built from the same key serves as the child side.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            int? turbineBearingDataEntityId = reader.TryGetInt32(1);
            int? gapGroupId = reader.TryGetInt32(2);
            int? machineryMeasurementLocationId = reader.TryGetInt32(3);

            // For MachineryMeasurementLocationId 15 and Id 30, node 15 gains this bearing in its
            // MeasurementLocations sub-collection. A NULL location leaves the bearing unattached.
            if (machineryMeasurementLocationId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(machineryMeasurementLocationId.Value), new ConfigurationNodeIdentifier(configurationNodeId), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "MeasurementLocations", child);
                });
            }

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            return new XElement("TurbineBearing",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("TurbineBearingDataEntityId", turbineBearingDataEntityId),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("GapGroupId", gapGroupId)
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroPoleGapGroupFixedLimitAlarms table parsing
    /// </summary>
    class HydroPoleGapGroupFixedLimitAlarmsParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Only the key is read, because every other field of the alarm element is fixed.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id FROM HydroPoleGapGroupFixedLimitAlarms WHERE Revision = ?";
        #endregion

        public HydroPoleGapGroupFixedLimitAlarmsParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Builds a fixed-content alarm element keyed by the row Id, with
        /// TypeDefinitionPersistanceName FullLimitAlarm and an empty AlarmOutputId. The pole gap
        /// group and pole data entity parsers attach these elements by registering relations to
        /// this Id.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            return new XElement("HydroPoleGapGroupFixedLimitAlarm",
                    new XAttribute("Version", "5.1.0.0"),
                    new XAttribute("TypeDefinitionPersistanceName", "FullLimitAlarm"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("AlarmOutputId", "", "Max")
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroPoleGapGroupPoles table parsing
    /// </summary>
    class HydroPoleGapGroupPolesRelationParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Each row of this table pairs a gap group (ParentId) with a pole data entity (the
        /// HydroPoleDataEntity column).
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id "+
            Keywords.COMMA + "ParentId" +
            Keywords.COMMA + "HydroPoleDataEntity FROM HydroPoleGapGroupPoles WHERE Revision = ?";
        #endregion

        public HydroPoleGapGroupPolesRelationParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Registers the link from the gap group to the pole data entity and returns a bare element
        /// holding only the version and the Id.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            int? parentId = reader.TryGetInt32(1);
            int? hydroPoleDataEntity = reader.TryGetInt32(2);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // The child of this relation is the pole data entity's node, not this row's Id. With
            // ParentId 5 and HydroPoleDataEntity 21, node 21's element goes into node 5's Poles
            // sub-collection.
            if (parentId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(parentId.Value), new ConfigurationNodeIdentifier(hydroPoleDataEntity.Value), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "Poles", child);
                });
            }

            // The element carries nothing beyond its Id; what the row expresses is carried by the
            // relation above.
            return new XElement("HydroPoleGapGroupPole",
                    new XAttribute("Version", "5.1.0.0"),
                    new XAttribute("Id", configurationNodeId.Write())
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroPoleGapGroup table parsing
    /// </summary>
    class HydroPoleGapGroupParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Thirteen columns. The min and max display values each come with a unit column, and the
        /// two are paired when the physical values are written.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id" +
            ",ParentId" +
            ",Name" +
            ",Description" +
            ",UseAutoUserId" +
            ",CustomUserId" +
            ",IsDisabled" +
            ",FixedLimitAlarmId" +
            ",UseCustomFullDisplayValues" +
            ",CustomMinFullDisplayValue" +
            ",CustomMinFullDisplayUnit" +
            ",CustomMaxFullDisplayValue" +
            ",CustomMaxFullDisplayUnit " +
            "FROM HydroPoleGapGroups " +
            "WHERE Revision = ?";
        #endregion

        public HydroPoleGapGroupParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Produces a HydroPoleGapGroup element, nests it into its parent and nests its fixed limit
        /// alarm into it.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            int? parentId = reader.TryGetInt32(1);
            string name = reader.TryGetString(2);
            string description = reader.TryGetString(3);
            bool? useAutoUserId = reader.TryGetBoolean(4);
            string customUserId = reader.TryGetString(5);
            bool? isDisabled = reader.TryGetBoolean(6);
            int? fixedLimitAlarmId = reader.TryGetInt32(7);
            bool? useCustomFullDisplayValues = reader.TryGetBoolean(8);
            float? customMinFullDisplayValue = reader.TryGetFloat(9);
            string customMinFullDisplayUnit = reader.TryGetString(10);
            float? customMaxFullDisplayValue = reader.TryGetFloat(11);
            string customMaxFullDisplayUnit = reader.TryGetString(12);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // The parent receives the group through AddElementToElement under the name
            // HydroGapGroups, not through a sub-collection. For ParentId 3 and Id 40, node 40's
            // element is added to node 3's element.
            if (parentId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(parentId.Value), new ConfigurationNodeIdentifier(configurationNodeId), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "HydroGapGroups", child);
                });
            }

            // The group is the parent of its alarm. FixedLimitAlarmId 60 makes node 60's
            // HydroPoleGapGroupFixedLimitAlarm element a FixedLimitAlarm child of this group.
            if (fixedLimitAlarmId != null)
            {
                RelationManager.RegisterRelation(id, new ConfigurationNodeIdentifier(fixedLimitAlarmId.Value), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "FixedLimitAlarm", child);
                });
            }

            // The FixedLimitAlarmId property is always written as 0, while the alarm itself
            // arrives as the nested element from the relation above. The display values take their
            // unit from the row's unit columns, not from a fixed unit name.
            return new XElement("HydroPoleGapGroup",
                    new XAttribute("Version", "5.1.0.0"),
                    new XAttribute("TypeDefinitionPersistanceName", "PoleDataEntity"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", description, "Max"),
                    StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", customMinFullDisplayValue, customMinFullDisplayUnit, null),
                    StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", customMaxFullDisplayValue, customMaxFullDisplayUnit, null),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", useCustomFullDisplayValues, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", useAutoUserId, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", customUserId, "Max"),
                    new XElement("FixedLimitAlarmId",
            new XAttribute("Value", "0"))
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroPoleDataEntities table parsing
    /// </summary>
    class HydroPoleDataEntityParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// LEFT JOINs DataEntities on Id and Revision to fetch the shared Name, Description and
        /// IsDisabled. A pole without a DataEntities row keeps its own columns and gets NULL for
        /// these three, which are read at indices 12 to 14.
        /// </summary>
        private const string SQL_REQUEST = "SELECT poldataentity.Id" +
            ",poldataentity.PoleNumber" +
            ",poldataentity.FixedLimitAlarmId" +
            ", poldataentity.ParentId" +
            ",poldataentity.UseCustomFullDisplayValues" +
            ",poldataentity.CustomMinFullDisplayValue" +
            ", poldataentity.CustomMinFullDisplayUnit" +
            ",poldataentity.CustomMaxFullDisplayValue" +
            ",poldataentity.CustomMaxFullDisplayUnit" +
            ",poldataentity.MeasurementIdentifier" +
            ",poldataentity.UseAutoUserId" +
            ",poldataentity.CustomUserId" +
            ",dataentity.Name" +
            ",dataentity.Description " +
            ",dataentity.IsDisabled FROM HydroPoleDataEntities as poldataentity LEFT JOIN DataEntities as dataentity ON poldataentity.Id = dataentity.Id " +
            "AND poldataentity.Revision = dataentity.Revision WHERE poldataentity.Revision = ? ";
        #endregion

        public HydroPoleDataEntityParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Emits a HydroPoleDataEntity element and registers up to two relations: one into its
        /// parent's Poles sub-collection and one as the parent of its fixed limit alarm.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);

            // data
            int? poleNumber = reader.TryGetInt32(1);
            int? fixedLimitAlarmId = reader.TryGetInt32(2);
            int? parentId = reader.TryGetInt32(3);
            bool? useCustomFullDisplayValues = reader.TryGetBoolean(4);
            float? customMinFullDisplayValue = reader.TryGetFloat(5);
            string customMinFullDisplayUnit = reader.TryGetString(6);
            float? customMaxFullDisplayValue = reader.TryGetFloat(7);
            string customMaxFullDisplayUnit = reader.TryGetString(8);
            Guid? measurementIdentifier = reader.TryGetGuid(9);
            bool? useAutoUserId = reader.TryGetBoolean(10);
            string customUserId = reader.TryGetString(11);
            string name = reader.TryGetString(12);
            string description = reader.TryGetString(13);
            bool? isDisabled = reader.TryGetBoolean(14);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // Node ParentId receives this entity in its Poles sub-collection, the same collection
            // that the HydroPoleGapGroupPoles rows fill with pole data entities.
            if (parentId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(parentId.Value), new ConfigurationNodeIdentifier(configurationNodeId), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "Poles", child);
                });
            }

            // Same pattern as the gap group: this entity is the parent, and the alarm node is
            // placed as its FixedLimitAlarm element.
            if (fixedLimitAlarmId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(configurationNodeId), new ConfigurationNodeIdentifier(fixedLimitAlarmId.Value), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "FixedLimitAlarm", child);
                });
            }

            // DirtyBitVariable is always False. MeasurementIdentifier is written with the Guid
            // type tag, and PoleNumber comes last as an Int.
            return new XElement("HydroPoleDataEntity",
                    new XAttribute("Version", "5.1.0.0"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", description, "Max"),
                    new XElement("DirtyBitVariable",
                        new XAttribute("Value", "False")
                    ),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", useCustomFullDisplayValues, "Boolean"),
                    StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", customMinFullDisplayValue, customMinFullDisplayUnit, null),
                    StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", customMaxFullDisplayValue, customMaxFullDisplayUnit, null),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("MeasurementIdentifier", measurementIdentifier, "Guid"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", useAutoUserId, "Boolean"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", customUserId, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("PoleNumber", poleNumber, "Int")
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroTurbineBearingDataEntities table parsing
    /// </summary>
    class HydroTurbineBearingDataEntityParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Columns 5 to 7 come from the joined DataEntities row in the order IsDisabled,
        /// Description, Name. That is the reverse of how they are written, and the reader indices
        /// 5, 6 and 7 follow it.
        /// </summary>
        private const string SQL_REQUEST = "SELECT tbiddatae.Id " +
            Keywords.COMMA + "tbiddatae.TurbineBearingDataEntitySettingsId" +
            Keywords.COMMA + "tbiddatae.BearingType" +
            Keywords.COMMA + "tbiddatae.ObserveType" +
            Keywords.COMMA + "tbiddatae.SensorType" +
            Keywords.COMMA + "dataentity.IsDisabled" +
            Keywords.COMMA + "dataentity.Description" +
            Keywords.COMMA + "dataentity.Name" +
            Keywords.FROM_ + "HydroTurbineBearingDataEntities as tbiddatae " +
            Keywords.LEFT_JOIN + "DataEntities as dataentity ON tbiddatae.Id = dataentity.Id " +
            Keywords.AND + "tbiddatae.Revision = dataentity.Revision " +
            Keywords.WHERE + "tbiddatae.Revision = ?";
        #endregion

        public HydroTurbineBearingDataEntityParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Emits the bearing data entity element and nests its settings node under it.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            int? bearingSettingsId = reader.TryGetInt32(1);
            int? bearingType = reader.TryGetInt32(2);
            int? observeType = reader.TryGetInt32(3);
            int? sensorType = reader.TryGetInt32(4);
            bool? isDisabled = reader.TryGetBoolean(5);
            string description = reader.TryGetString(6);
            string name = reader.TryGetString(7);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // This entity is the parent, and the settings node becomes its
            // TurbineBearingDataEntitySettings element. For Id 70 with settings 71, node 71's
            // element is added into node 70's.
            if (bearingSettingsId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(configurationNodeId), new ConfigurationNodeIdentifier(bearingSettingsId.Value), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "TurbineBearingDataEntitySettings", child);
                });
            }

            // BearingType, ObserveType and SensorType are stored as plain Int properties. The
            // settings id is also kept as a reference alongside the nested element.
            return new XElement("HydroTurbineBearingDataEntity",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("TypeDefinitionPersistanceName", "HydroTurbineBearingDataEntity"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", description, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "Boolean"),
                    // Useless
                    new XElement("TurbineBearings"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("TurbineBearingDataEntitySettingsId", bearingSettingsId),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("BearingType", bearingType, "Int"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("ObserveType", observeType, "Int"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("SensorType", sensorType, "Int")
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroProcessingBlocks table parsing
    /// </summary>
    class HydroProcessingBlocksParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Processing blocks provide only an Id and a Name.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id,Name FROM HydroProcessingBlocks WHERE Revision = ?";
        #endregion

        public HydroProcessingBlocksParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Builds the element for a processing block, the node that HydroLayers and HydroGenerators
        /// rows name through ProcessingBlockId. Its element name is FrontRightProcessingBlockId
        /// with TypeDefinitionPersistanceName HydroProcessingBlock, and Description and IsDisabled
        /// are fixed.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            string name = reader.TryGetString(1);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            return new XElement("FrontRightProcessingBlockId",
                    new XAttribute("Version", "8.0.0.0"),
                    new XAttribute("TypeDefinitionPersistanceName", "HydroProcessingBlock"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Name", name, "Max"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("Description", "", "Max"),
                    new XElement("IsDisabled", new XAttribute("Name", "False"))
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroThresholdSettingsData table parsing
    /// </summary>
    class HydroThresholdSettingsDataParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Only Id is read, because the element content is fixed.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id FROM HydroThresholdSettingsData WHERE Revision = ?";
        #endregion

        public HydroThresholdSettingsDataParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Emits a ThresholdSettingsData element with an empty IncreasingGapThreshold.
        /// HydroTurbineBearingDataEntitySettings rows nest it through their ThresholdSettingsId
        /// relation.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            return new XElement("ThresholdSettingsData",
                    new XAttribute("Version", "5.0.0.0"),
                    new XAttribute("TypeDefinitionPersistanceName", "ThresholdSettingsData"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("IncreasingGapThreshold", "", "Max")
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroTurbineBearingDataEntitySettings table parsing
    /// </summary>
    class HydroTurbineBearingDataEntitySettingsParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// The last four column names share one literal, so that literal's own commas separate them
        /// rather than Keywords.COMMA. ThresholdSettingsId is column 6 and UsePresetSetting is
        /// column 9.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id " +
            Keywords.COMMA + "Friction" +
            Keywords.COMMA + "LubricantDensity" +
            Keywords.COMMA + "Viscosity" +
            Keywords.COMMA + "CapacitiveSlope" +
            Keywords.COMMA + "CapacitiveOffset" +
            Keywords.COMMA + "ThresholdSettingsId ,ReliabilityPmMonths,ReliabilityTempTimeAverage,UsePresetSetting FROM HydroTurbineBearingDataEntitySettings WHERE Revision = ? ";
        #endregion

        public HydroTurbineBearingDataEntitySettingsParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Builds the bearing settings element and nests the threshold settings node into it.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            float? friction = reader.TryGetFloat(1);
            float? lubricantDensity = reader.TryGetFloat(2);
            float? viscosity = reader.TryGetFloat(3);
            float? capacitiveSlope = reader.TryGetFloat(4);
            float? capacitiveOffset = reader.TryGetFloat(5);
            int? thresholdSettingsId = reader.TryGetInt32(6);
            int? reliabilityPmModeMonths = reader.TryGetInt32(7);
            int? reliabilityPmModeTempTimeAverage = reader.TryGetInt32(8);
            // UsePresetSetting is read as an integer and written as the PresetType property.
            int? presetType = reader.TryGetInt32(9);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // The settings node is the parent here. ThresholdSettingsId 80 makes node 80's
            // ThresholdSettingsData element a ThresholdSettings child of this node.
            if (thresholdSettingsId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(configurationNodeId), new ConfigurationNodeIdentifier(thresholdSettingsId.Value), (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "ThresholdSettings", child);
                });
            }

            // Density, friction and viscosity carry fixed unit names. The capacitive slope and
            // offset are written as SlopeTemp and OffsetTemp with an empty unit, and
            // NumberOfAveragesForCalculation is always 0.
            return new XElement("HydroTurbineBearingDataEntitySettings",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("TypeDefinitionPersistanceName", "HydroTurbineBearingDataEntitySettings"),
                    new XAttribute("Id", configurationNodeId.Write()),
                    StandardParsingHelper.GeneratePhysicalValueElement("LubricantDensity", lubricantDensity, "UxDensity", null),
                    StandardParsingHelper.GeneratePhysicalValueElement("Friction", friction, "UxFriction", null),
                    StandardParsingHelper.GeneratePhysicalValueElement("Viscosity", viscosity, "UxViscosity", null),
                    StandardParsingHelper.GeneratePhysicalValueElement("SlopeTemp", capacitiveSlope, "", null),
                    StandardParsingHelper.GeneratePhysicalValueElement("OffsetTemp", capacitiveOffset, "", null),
                    new XElement("NumberOfAveragesForCalculation", new XAttribute("Value", "0")),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("ReliabilityPMModeMonths", reliabilityPmModeMonths, "Int"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("ReliabilityPMModeTempTimeAverage", reliabilityPmModeTempTimeAverage, "Int"),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference("ThresholdSettingsId", thresholdSettingsId),
                    Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement("PresetType", presetType, "Int")
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroGeneratorSetupData table parsing
    /// </summary>
    class HydroGeneratorSetupDataParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Version is selected as column 1 and read with the non-nullable GetInt32, so every row
        /// needs a value there.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id" +
            Keywords.COMMA + "Version" +
            Keywords.COMMA + "HydroGeneratorId" +
            Keywords.COMMA + "NominalLineFrequency" +
            Keywords.COMMA + "RpmOrientationFactor FROM HydroGeneratorSetupData WHERE Revision = ?";
        #endregion

        public HydroGeneratorSetupDataParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Reads one setup data row, nests it under its generator when HydroGeneratorId is set, and
        /// returns the element.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            // Data
            int version = reader.GetInt32(1);
            int? hydroGeneratorId = reader.TryGetInt32(2);
            float? nominalLineFrequency = reader.TryGetFloat(3);
            int? rpmOrientation = reader.TryGetInt32(4);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            if (hydroGeneratorId != null)
            {
                // The generator node is the parent and the setup data node is the child, placed as
                // "GeneratorSetupData". HydroLayerSetupDataParsing, by contrast, only writes a
                // reference.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(hydroGeneratorId.Value),
                    new ConfigurationNodeIdentifier(configurationNodeId),
                    (parent, child) =>
                    {
                        Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToElement(parent, "GeneratorSetupData", child);
                    });
            }

            // The HydroGeneratorId attribute is filled from this row's own Id. RPM is always the
            // number zero formatted with G9 in XmlConverter.DefaultCulture, giving "0"; only the
            // line frequency and the orientation factor come from the row.
            return new XElement("HydroGeneratorSetupData",
                    new XAttribute("Version", "4.0.0.0"),
                    new XAttribute("HydroGeneratorId", configurationNodeId.Write()),
                    new XElement("RPM",
                        new XAttribute("PhysicalUnit", "UxMechanicalTorsionalSpeed"),
                        new XAttribute("Value", 0.ToString("G9", XmlConverter.DefaultCulture))
                    ),
                    new XElement("NominalLineFrequency",
                        new XAttribute("PhysicalUnit", "UxFrequency"),
                        new XAttribute("Value", nominalLineFrequency.Write())
                    ),
                    new XElement("RpmOrientationFactor",
                        new XAttribute("Value", rpmOrientation.Write())
                    )
                );

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

    /// <summary>
    /// HydroTurbineBearingsDataEntityTurbineBearings relation table parsing
    /// </summary>
    class HydroTurbineBearingDataEntityTurbineBearingsRelationParsing : ClassParsingDefinition
    {
        #region SQL Request
        /// <summary>
        /// Only the link columns are needed: the bearing row's Id and the data entity it belongs
        /// to.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id" +
            Keywords.COMMA + "HydroTurbineBearingDataEntityId" +
            Keywords.FROM_ + "HydroTurbineBearingDataEntityTurbineBearings " +
            Keywords.WHERE + "Revision = ?";
        #endregion

        public HydroTurbineBearingDataEntityTurbineBearingsRelationParsing(RelationManager relationManager) :
            base(Strings.CopySharedConfigurationTableName, relationManager)
        {

        }

        /// <summary>
        /// Registers a link and always returns null, so this table contributes no element of its
        /// own.
        /// </summary>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            // Primary key
            int configurationNodeId = reader.GetInt32(0);
            int? hydroTurbineBearingDataEntityId = reader.TryGetInt32(1);

            id = new ConfigurationNodeIdentifier(configurationNodeId);

            // With data entity 70 and Id 30, node 30's element is added to node 70's
            // TurbineBearings sub-collection. A NULL data entity id registers nothing.
            if (hydroTurbineBearingDataEntityId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(hydroTurbineBearingDataEntityId.Value), id, (parent, child) =>
                {
                    Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, "TurbineBearings", child);
                });
            }

            return null;

        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

    }

}
