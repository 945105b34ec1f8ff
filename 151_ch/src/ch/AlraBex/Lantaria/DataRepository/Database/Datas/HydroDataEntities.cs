/*
 * Turns rows of four data-entity tables into XML elements, one class per table, each deriving from
 * ClassParsingDefinition. Each class supplies an SQL query through GetCommand. The query selects
 * the rows of one revision, left-joined to DataEntities for the shared Name, Description and
 * IsDisabled columns. Each class also overrides GenerateXmlElement to map one reader row to one
 * element, setting the row's Id as the out identifier and registering parent or limit-alarm links
 * with the RelationManager given to the constructor. The column ordinals in each
 * GenerateXmlElement are tied to the column order of the query in the same class.
 */
using System;
using System.Xml;

using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

using IdentifyingNumber = ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Datas
    {
    /// <summary>
    /// Maps rows of HydroScalarDataEntities to HydroScalarDataEntity elements; the string given to
    /// the base constructor is the same text written to the Type attribute of each element.
    /// </summary>
    class ScalarLDataEntityDB : ClassParsingDefinition
    {
        /// <summary>
        /// Selects fourteen columns, ordinals 0 to 13, which GenerateXmlElement reads by position,
        /// so adding, removing or reordering a column here means shifting the indexes there. The
        /// join matches both Id and Revision, so the name columns come from the same revision as
        /// the entity row. Being a LEFT JOIN, an entity row with no DataEntities match is still
        /// returned, with NULL in the last three columns. The single ? placeholder is the revision
        /// to filter on.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT scalarldataentity.Id,scalarldataentity.FixedLimitAlarmId, scalarldataentity.ParentId,scalarldataentity.UseCustomFullDisplayValues,scalarldataentity.CustomMinFullDisplayValue,scalarldataentity.CustomMinFullDisplayUnit,scalarldataentity.CustomMaxFullDisplayValue,scalarldataentity.CustomMaxFullDisplayUnit,scalarldataentity.MeasurementIdentifier,scalarldataentity.UseAutoUserId,scalarldataentity.CustomUserId,dataentity.Name,dataentity.Description " +
                                         ",dataentity.IsDisabled FROM HydroScalarDataEntities as scalarldataentity" +
                                         " LEFT JOIN DataEntities as dataentity ON scalarldataentity.Id = dataentity.Id AND scalarldataentity.Revision = dataentity.Revision " +
                                         "WHERE scalarldataentity.Revision = ?";

        /// <summary>
        /// The relation manager is passed on to the base class and is reached through its
        /// RelationManager member when relations are registered below.
        /// </summary>
        public ScalarLDataEntityDB(RelationManager relationManager)
            : base("ScalarLDataEntity", relationManager)
        { }

        #region ClassParsingDefinition Membres

        /// <summary>
        /// Reads one row of the query into locals, sets id, registers up to two relations, then
        /// builds and returns the element.
        /// </summary>
        protected override System.Xml.Linq.XElement GenerateXmlElement(SADataReader reader, int revision, out IdentifyingNumber id)
        {
            // The Id is read with GetInt32 rather than a Try variant, so the code expects a value
            // in every row; every other column is read with a Try variant.
            var identifyingNumber = reader.GetInt32(0);
            // Column 1 is FixedLimitAlarmId; like ParentId it comes back as a nullable int, which
            // is why both are compared with null and unwrapped with Value below.
            var limitParent = reader.TryGetInt32(1);
            var parentId = reader.TryGetInt32(2);
            var useCustomFullDisplayValues = reader.TryGetBoolean(3);
            var customMinFullDisplayValue = reader.TryGetFloat(4);
            var customMinFullDisplayUnit = reader.TryGetString(5);
            var customMaxFullDisplayValue = reader.TryGetFloat(6);
            var customMaxFullDisplayUnit = reader.TryGetString(7);
            var measurementIdentifier = reader.TryGetGuid(8);
            var useAutoUserId = reader.TryGetBoolean(9);
            var customUserId = reader.TryGetString(10);
            var name = reader.TryGetString(11);
            var description = reader.TryGetString(12);
            var isDisabled = reader.TryGetBoolean(13);

            // id is set before the relations below, which are keyed on it; as an out parameter it
            // must also be assigned before the method returns.
            id = new ConfigurationNodeIdentifier(identifyingNumber);

            // A row without a ParentId registers no parent relation, so this code attaches the
            // element under no parent.
            if (parentId != null)
            {
                // The parent identifier is passed first and this entity second; the callback adds
                // the child element to the parent's SLDataEntity sub-collection.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(parentId.Value), id, (parent, child) => parent.AddElementToSubCollection("SLDataEntity", child));
            }

            if (limitParent != null)
            {
                // Here the order is reversed: this entity's id is the first identifier and the
                // limit alarm the second. The callback puts its second element inside its first
                // under LimitParent, so the alarm nests in the data entity rather than the other
                // way round.
                RelationManager.RegisterRelation(id, new ConfigurationNodeIdentifier(limitParent.Value), (child, parent) => child.AddElementToElement("LimitParent", parent));
            }

            // Each physical value pairs a value column with its unit column: the minimum uses
            // columns 4 and 5, the maximum 6 and 7. The third argument of each
            // GeneratePropertyElement call is the default handed to the helper for that property.
            return new System.Xml.Linq.XElement("HydroScalarDataEntity",
            new System.Xml.Linq.XAttribute("Type", "ScalarLDataEntity"),
                                               new System.Xml.Linq.XAttribute("Id", identifyingNumber.Write()),
                                               XmlPersistanceHelper.GeneratePropertyElement("Name", name, string.Empty),
                                               XmlPersistanceHelper.GeneratePropertyElement("Description", description, string.Empty),
                                               new System.Xml.Linq.XElement("ComponentType", new System.Xml.Linq.XAttribute("Name", "DataEntity")),
                                               XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", useCustomFullDisplayValues, "false"),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", customMinFullDisplayValue, customMinFullDisplayUnit),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", customMaxFullDisplayValue, customMaxFullDisplayUnit),
                                               XmlPersistanceHelper.GeneratePropertyElement("MeasurementIdentifier", measurementIdentifier, System.Guid.Empty.ToString()),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", useAutoUserId, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", customUserId, string.Empty));
        }

        /// <summary>
        /// Returns the fixed query; the class offers no other way to change it.
        /// </summary>
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

        #endregion
    }

    /// <summary>
    /// Same mapping as ScalarLDataEntityDB, column for column, but over HydroVectorDataEntities,
    /// producing HydroVectorDataEntity elements and filing children under VLDataEntity.
    /// </summary>
    class VectorLDataEntityDB : ClassParsingDefinition
    {
        /// <summary>
        /// Same fourteen columns in the same order as the scalar query, so the ordinals in
        /// GenerateXmlElement match those of the scalar class.
        /// </summary>
        private const string SQL_REQUEST =  @"SELECT vectorldataentity.Id,vectorldataentity.FixedLimitAlarmId, vectorldataentity.ParentId,vectorldataentity.UseCustomFullDisplayValues,vectorldataentity.CustomMinFullDisplayValue,vectorldataentity.CustomMinFullDisplayUnit,vectorldataentity.CustomMaxFullDisplayValue,vectorldataentity.CustomMaxFullDisplayUnit,vectorldataentity.MeasurementIdentifier,vectorldataentity.UseAutoUserId,vectorldataentity.CustomUserId,dataentity.Name,dataentity.Description " +
                                          ",dataentity.IsDisabled FROM HydroVectorDataEntities as vectorldataentity" +
                                          " LEFT JOIN DataEntities as dataentity ON vectorldataentity.Id = dataentity.Id AND vectorldataentity.Revision = dataentity.Revision " +
                                          "WHERE vectorldataentity.Revision = ?";

        public VectorLDataEntityDB(RelationManager relationManager)
            : base("VectorLDataEntity", relationManager)
        { }

        #region ClassParsingDefinition Membres

        /// <summary>
        /// Reads the row exactly as the scalar version does; only the element name, the Type
        /// attribute and the sub-collection name differ.
        /// </summary>
        protected override System.Xml.Linq.XElement GenerateXmlElement(SADataReader reader, int revision, out IdentifyingNumber id)
        {
            var identifyingNumber = reader.GetInt32(0);
            var limitParent = reader.TryGetInt32(1);
            var parentId = reader.TryGetInt32(2);
            var useCustomFullDisplayValues = reader.TryGetBoolean(3);
            var customMinFullDisplayValue = reader.TryGetFloat(4);
            var customMinFullDisplayUnit = reader.TryGetString(5);
            var customMaxFullDisplayValue = reader.TryGetFloat(6);
            var customMaxFullDisplayUnit = reader.TryGetString(7);
            var measurementIdentifier = reader.TryGetGuid(8);
            var useAutoUserId = reader.TryGetBoolean(9);
            var customUserId = reader.TryGetString(10);
            var name = reader.TryGetString(11);
            var description = reader.TryGetString(12);
            var isDisabled = reader.TryGetBoolean(13);

            id = new ConfigurationNodeIdentifier(identifyingNumber);

            if (parentId != null)
            {
                // Children of this kind go into the parent's VLDataEntity sub-collection.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(parentId.Value), id, (parent, child) => parent.AddElementToSubCollection("VLDataEntity", child));
            }

            if (limitParent != null)
            {
                // As in the scalar class, this entity is passed first and the alarm element is
                // nested inside it under LimitParent.
                RelationManager.RegisterRelation(id, new ConfigurationNodeIdentifier(limitParent.Value), (child, parent) => child.AddElementToElement("LimitParent", parent));
            }

            // Builds the same child elements, in the same order, as the scalar class.
            return new System.Xml.Linq.XElement("HydroVectorDataEntity",
                                               new System.Xml.Linq.XAttribute("Type", "VectorLDataEntity"),
                                               new System.Xml.Linq.XAttribute("Id", identifyingNumber.Write()),
                                               XmlPersistanceHelper.GeneratePropertyElement("Name", name, string.Empty),
                                               XmlPersistanceHelper.GeneratePropertyElement("Description", description, string.Empty),
                                               new System.Xml.Linq.XElement("ComponentType", new System.Xml.Linq.XAttribute("Name", "DataEntity")),
                                               XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", useCustomFullDisplayValues, "false"),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", customMinFullDisplayValue, customMinFullDisplayUnit),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", customMaxFullDisplayValue, customMaxFullDisplayUnit),
                                               XmlPersistanceHelper.GeneratePropertyElement("MeasurementIdentifier", measurementIdentifier, System.Guid.Empty.ToString()),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", useAutoUserId, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", customUserId, string.Empty));
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

        #endregion
    }

    /// <summary>
    /// Maps HydroWaveformDataEntities rows to HydroWaveformDataEntity elements; unlike the scalar
    /// and vector classes it has no fixed limit alarm column, so it registers at most the parent
    /// relation.
    /// </summary>
    class WaveformDataEntityDb : ClassParsingDefinition
    {
        /// <summary>
        /// Thirteen columns, ordinals 0 to 12. Without FixedLimitAlarmId, every later column sits
        /// one position earlier than in the scalar query: for example, ParentId is 1 rather than 2
        /// and IsDisabled is 12 rather than 13.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT wavedataentity.Id,wavedataentity.ParentId,wavedataentity.UseCustomFullDisplayValues,wavedataentity.CustomMinFullDisplayValue,wavedataentity.CustomMinFullDisplayUnit,wavedataentity.CustomMaxFullDisplayValue,wavedataentity.CustomMaxFullDisplayUnit,wavedataentity.MeasurementIdentifier,wavedataentity.UseAutoUserId,wavedataentity.CustomUserId,dataentity.Name,dataentity.Description " +
                                            ",dataentity.IsDisabled FROM HydroWaveformDataEntities as wavedataentity" +
                                            " LEFT JOIN DataEntities as dataentity ON wavedataentity.Id = dataentity.Id AND wavedataentity.Revision = dataentity.Revision "+
                                            "WHERE wavedataentity.Revision = ?";

        public WaveformDataEntityDb(RelationManager relationManager)
            : base("WaveformDataEntity", relationManager)
        { }

        #region ClassParsingDefinition Membres

        /// <summary>
        /// Reads the row with the shifted ordinals, registers the parent relation if there is one,
        /// and builds the element with the same child elements as the scalar class.
        /// </summary>
        protected override System.Xml.Linq.XElement GenerateXmlElement(SADataReader reader, int revision, out IdentifyingNumber id)
        {
            var identifyingNumber = reader.GetInt32(0);
            // Column 1 is ParentId here, not FixedLimitAlarmId as in the other two hydro classes.
            var parentId = reader.TryGetInt32(1);
            var useCustomFullDisplayValues = reader.TryGetBoolean(2);
            var customMinFullDisplayValue = reader.TryGetFloat(3);
            var customMinFullDisplayUnit = reader.TryGetString(4);
            var customMaxFullDisplayValue = reader.TryGetFloat(5);
            var customMaxFullDisplayUnit = reader.TryGetString(6);
            var measurementIdentifier = reader.TryGetGuid(7);
            var useAutoUserId = reader.TryGetBoolean(8);
            var customUserId = reader.TryGetString(9);
            var name = reader.TryGetString(10);
            var description = reader.TryGetString(11);
            var isDisabled = reader.TryGetBoolean(12);

            id = new ConfigurationNodeIdentifier(identifyingNumber);

            if (parentId != null)
            {
                // Waveform children go into the parent's WFDataEntity sub-collection.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(parentId.Value), id, (parent, child) => parent.AddElementToSubCollection("WFDataEntity", child));
            }


            // With no limit alarm, this element never gets a LimitParent child from this class.
            return new System.Xml.Linq.XElement("HydroWaveformDataEntity",
                                               new System.Xml.Linq.XAttribute("Type", "WaveformDataEntity"),
                                               new System.Xml.Linq.XAttribute("Id", identifyingNumber.Write()),
                                               XmlPersistanceHelper.GeneratePropertyElement("Name", name, string.Empty),
                                               XmlPersistanceHelper.GeneratePropertyElement("Description", description, string.Empty),
                                               new System.Xml.Linq.XElement("ComponentType", new System.Xml.Linq.XAttribute("Name", "DataEntity")),
                                               XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", useCustomFullDisplayValues, "false"),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", customMinFullDisplayValue, customMinFullDisplayUnit),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", customMaxFullDisplayValue, customMaxFullDisplayUnit),
                                               XmlPersistanceHelper.GeneratePropertyElement("MeasurementIdentifier", measurementIdentifier, System.Guid.Empty.ToString()),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", useAutoUserId, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", customUserId, string.Empty));
        }
        
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

        #endregion
    }

    /// <summary>
    /// Maps CmAggregatedFrequencyLineDataEntities rows to CmAggregatedFrequencyLineDataEntity
    /// elements; the query has no parent or alarm column, so no relation is registered and only the
    /// id is set.
    /// </summary>
    class AggregatedFrequencyLineDataEntityDB : ClassParsingDefinition
    {
        /// <summary>
        /// Nine columns, ordinals 0 to 8. Unlike the hydro queries, each unit column is listed
        /// before its value column; the joined table is aliased datarntity.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT agreegatedfldataentity.Id , agreegatedfldataentity.UseCustomFullDisplayValues ,agreegatedfldataentity.CustomMinFullDisplayUnit , agreegatedfldataentity.CustomMinFullDisplayValue, agreegatedfldataentity.CustomMaxFullDisplayUnit , agreegatedfldataentity.CustomMaxFullDisplayValue, datarntity.Name , datarntity.Description , datarntity.IsDisabled " +
                                             "FROM CmAggregatedFrequencyLineDataEntities as agreegatedfldataentity" +
                                             " LEFT JOIN DataEntities as datarntity ON agreegatedfldataentity.Id = datarntity.Id AND agreegatedfldataentity.Revision = datarntity.Revision " +
                                             "WHERE agreegatedfldataentity.Revision = ?";

        public AggregatedFrequencyLineDataEntityDB(RelationManager relationManager)
            : base("AggregatedFrequencyLineDataEntity", relationManager)
        { }

        #region ClassParsingDefinition Membres

        /// <summary>
        /// Builds fewer properties than the hydro classes, with no measurement identifier or user
        /// id fields, and adds the physical values before the name.
        /// </summary>
        protected override System.Xml.Linq.XElement GenerateXmlElement(SADataReader reader, int revision, out IdentifyingNumber id)
        {
            var identifyingNumber = reader.GetInt32(0);
            var useCustomFullDisplayValues = reader.TryGetBoolean(1);
            // Ordinals are read out of sequence to follow the query: the minimum value is column 3
            // with its unit in column 2, and the maximum value is column 5 with its unit in column
            // 4. Swapping them would read a unit column as a float.
            var customMinFullDisplayValue = reader.TryGetFloat(3);
            var customMinFullDisplayUnit = reader.TryGetString(2);
            var customMaxFullDisplayValue = reader.TryGetFloat(5);
            var customMaxFullDisplayUnit = reader.TryGetString(4);
            // Name, Description and IsDisabled come from the joined table at ordinals 6 to 8.
            var name = reader.TryGetString(6);
            var description = reader.TryGetString(7);
            var isDisabled = reader.TryGetBoolean(8);


            // id can be assigned just before the return because no relation here needs it first.
            id = new ConfigurationNodeIdentifier(identifyingNumber);
            // The trailing "Data" + "Entity" is a compile-time concatenation and gives the same
            // DataEntity component name as the other classes.
            return new System.Xml.Linq.XElement("CmAggregatedFrequencyLineDataEntity",
            new System.Xml.Linq.XAttribute("Type", "AggregatedFrequencyLineDataEntity"),
                                               new System.Xml.Linq.XAttribute("Id", identifyingNumber.Write()),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", customMinFullDisplayValue, customMinFullDisplayUnit),
                                               StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", customMaxFullDisplayValue, customMaxFullDisplayUnit),
                                               XmlPersistanceHelper.GeneratePropertyElement("Name", name, string.Empty),
                                               XmlPersistanceHelper.GeneratePropertyElement("Description", description, string.Empty),
                                               XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", isDisabled, "false"),
                                               XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", useCustomFullDisplayValues, "false"),
                                               new System.Xml.Linq.XElement("ComponentType", new System.Xml.Linq.XAttribute("Name", "Data" +
                                                   "Entity")));

        }

        /// <summary>
        /// Returns the fixed query; its single placeholder is the revision.
        /// </summary>
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }

        #endregion
    }
    }
