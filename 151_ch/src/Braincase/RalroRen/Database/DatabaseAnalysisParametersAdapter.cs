/*
 * Base for per-type adapters that map one kind of analysis parameter item onto a SQL Anywhere
 * table. The base supplies the shared columns (configuration node, definition id, timestamp) and
 * their parameters. It calls the subclass's AddSpecificColumnNames and AddSpecificParameters to
 * append the type's own columns and values in the same order, so each column list lines up with
 * the parameters bound for it. Subclasses read rows in Parse through the shared helpers for
 * ordinals, physical values, units, rectifiers and float blobs. The reader-writer helpers build
 * INSERT, UPDATE, DELETE and SELECT text from these lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace Braincase.RalroRen.Database
{
    internal abstract class DatabaseAnalysisParametersAdapter
    {
        /// <summary>
        /// These are the ordinals of the shared columns in a row produced from
        /// GetSelectColumnNames, which lists those columns first. Type-specific columns therefore
        /// begin at PARSING_COLUMN_COUNT, ordinal 3.
        /// </summary>
        private const int CFG_NODE_ID_COL_INDEX = 0;
        private const int DEFINITION_ID_COL_INDEX = 1;
        private const int TIMESTAMP_ID_COL_INDEX = 2;
        protected const int PARSING_COLUMN_COUNT = 3;

        public abstract AnalysisParametersTableDefinition TableDefinition { get; }

        public abstract IAnalysisParameterItem Parse(SADataReader reader);

        protected abstract void AddSpecificColumnNames(List<string> columns);
        protected abstract void AddSpecificParameters(SACommand command, IAnalysisParameterItem item);

        public string[] GetInsertColumnNames()
        {
            // These column names are fixed, unlike GetSelectColumnNames, which takes them from
            // TableDefinition. Their order matches the three parameters AddInsertParameters binds
            // first.
            List<string> columns =
                new List<string>
                {
                    "ConfigurationNodeId",
                    "DefinitionID",
                    "PublishTime"
                };
            AddSpecificColumnNames(columns);
            return columns.ToArray();
        }
        public void AddInsertParameters(SACommand command, IAnalysisParameterItem item)
        {
            // Order matters here. The INSERT built from GetInsertColumnNames uses unnamed ?
            // markers, so the node id, definition id and timestamp must come before the subclass's
            // values, just as their columns do.
            command.Parameters.Add(":CfgId", SADbType.Integer).Value = item.ConfigurationNodeId;
            command.Parameters.Add(":DefinitionId", SADbType.UniqueIdentifier).Value = item.DefinitionId;
            command.Parameters.Add(":TSt", SADbType.TimeStamp).Value = item.TimeStamp;
            AddSpecificParameters(command, item);
        }

        public string[] GetUpdateColumnNames()
        {
            // Holds only the type-specific columns. The identifying columns go into the WHERE
            // clause instead and are bound afterwards by AddIdentificationParameters.
            List<string> columns = new List<string>();
            AddSpecificColumnNames(columns);
            return columns.ToArray();
        }

        public void AddUpdateParameters(SACommand command, IAnalysisParameterItem item)
        {
            AddSpecificParameters(command, item);
        }

        public string[] GetIdentificationColums()
        {
            return new[] { "ConfigurationNodeId", "DefinitionID" };
        }
        public void AddIdentificationParameters(SACommand command, IAnalysisParameterItem item)
        {
            command.Parameters.Add(":CfgId", SADbType.Integer).Value = item.ConfigurationNodeId;
            command.Parameters.Add(":DefinitionId", SADbType.UniqueIdentifier).Value = item.DefinitionId;
        }

        public String[] GetSelectColumnNames()
        {
            List<String> columns =
                new List<string>
                {
                    TableDefinition.IdColumnName,
                    TableDefinition.DefinitionIdColumnName,
                    TableDefinition.TimeStampColumnName
                };
            AddSpecificColumnNames(columns);
            return columns.ToArray();
        }
        /// <summary>
        /// When only the configuration id is set, this binds :CfgId, which
        /// AddSelectTimeStampParameters adds. With neither set, it returns an empty
        /// condition.
        /// </summary>
        public String GetSelectCondition(bool hasConfigurationId, bool hasDefinitionId)
        {
            if (hasConfigurationId && hasDefinitionId)
                return "( " + TableDefinition.IdColumnName + " = :CfgId AND " + TableDefinition.DefinitionIdColumnName + " = :DefId)";
            else if (hasConfigurationId)
                return "( " + TableDefinition.IdColumnName + " = :CfgId)";
            else if (hasDefinitionId)
                return "( " + TableDefinition.DefinitionIdColumnName + " = :DefId)";
            else
                return String.Empty;
        }
        public void AddSelectTimeStampParameters(SACommand command, Int32? configurationNodeId, Guid? definitionId)
        {
            // Adds only the parameters whose filters are present, matching the condition
            // GetSelectCondition builds from the same HasValue flags.
            if (configurationNodeId.HasValue)
            {
                command.Parameters.Add(":CfgId", SADbType.Integer).Value = configurationNodeId.Value;
            }
            if (definitionId.HasValue)
            {
                command.Parameters.Add(":DefId", SADbType.UniqueIdentifier).Value = definitionId.Value;
            }
        }
        protected static void AddValueParameters(SACommand command, PhysicalValue value, Rectifier rectifier, String prefix)
        {
            if (value != null)
            {
                // With prefix "Max" this binds Max:V, Max:U and Max:R, in the same order
                // AddValueColumns lists MaxValue, MaxUnit and MaxRectifier. The unit is stored by
                // its SystemName.
                command.Parameters.Add(prefix + ":V", SADbType.Float).Value = value.Value;
                command.Parameters.Add(prefix + ":U", SADbType.VarChar).Value = value.Unit.SystemName;
            }
            else
            {
                // A missing value still binds both parameters, with null values, so the parameter
                // count keeps matching the column list.
                command.Parameters.Add(prefix + ":V", SADbType.Float).Value = null;
                command.Parameters.Add(prefix + ":U", SADbType.VarChar).Value = null;
            }
            // The rectifier is independent of the value: it is stored whenever given, even when
            // the value is null.
            command.Parameters.Add(prefix + ":R", SADbType.VarChar).Value = rectifier != null ? rectifier.SystemName : null;
        }
        protected static void AddValueColumns(List<String> columns, String prefix)
        {
            columns.Add(prefix + "Value");
            columns.Add(prefix + "Unit");
            columns.Add(prefix + "Rectifier");
        }
        /// <summary>
        /// Reads the three shared columns by fixed ordinal, so it only works on rows whose select
        /// list starts the way GetSelectColumnNames builds it.
        /// </summary>
        protected void GetCreationArguments(SADataReader reader, out Int32 configurationNodeId, out Guid definitionId, out DateTime timeStamp)
        {
            configurationNodeId = reader.GetInt32(CFG_NODE_ID_COL_INDEX);
            definitionId = reader.GetGuid(DEFINITION_ID_COL_INDEX);
            timeStamp = reader.GetDateTime(TIMESTAMP_ID_COL_INDEX);
        }

        protected virtual void Parse(SADataReader reader, IAnalysisParameterItem item)
        {
        }

        protected static PhysicalValue ReadPhysicalValue(SADataReader reader, Int32 valueIndex, Int32 unitIndex)
        {
            // Both the number and its unit must be present. A row with only one of them yields
            // null rather than a value without a unit.
            if (!reader.IsDBNull(valueIndex) && !reader.IsDBNull(unitIndex))
            {
                return new PhysicalValue(reader.GetFloat(valueIndex), Unit.Get(reader.GetString(unitIndex)), true);
            }
            return null;
        }

        protected static Unit ReadUnit(SADataReader reader, Int32 unitIndex)
        {
            if (!reader.IsDBNull(unitIndex))
            {
                return Unit.Get(reader.GetString(unitIndex));
            }
            return null;
        }
        protected static Rectifier ReadRectifier(SADataReader reader, Int32 rectifierIndex)
        {
            if (!reader.IsDBNull(rectifierIndex))
            {
                return Rectifier.Get(reader.GetString(rectifierIndex));
            }
            return null;
        }
        protected static Single[] ReadFloatArray(SADataReader reader, Int32 dataIndex, Int32 size)
        {
            // Returns null for a DBNull column, a non-positive size or an empty byte result, so
            // callers see null rather than an empty array. A non-empty blob whose length is not
            // divisible by four is passed on and throws in ConvertToFloatArray.
            if (!reader.IsDBNull(dataIndex) && size > 0)
            {
                Byte[] data = DatabaseAccessUtilities.GetBytes(reader, dataIndex, size);
                if (data != null && data.Length > 0)
                {
                    return ConvertToFloatArray(data);
                }
            }

            return null;
        }

        protected static float[] ConvertToFloatArray(byte[] inBlob)
        {
            if (inBlob == null)
            {
                throw new ArgumentNullException(nameof(inBlob));
            }

            // Each float takes four bytes, so a 12-byte blob yields three floats, while a 10-byte
            // blob is rejected.
            if (inBlob.Length == 0 || inBlob.Length % 4 != 0)
                throw new ArgumentException("inBlob must be a non-empty array of whose length is a multiple of 4");

            float[] output = new float[inBlob.Length / 4];
            using (System.IO.BinaryReader binReader = new System.IO.BinaryReader(new System.IO.MemoryStream(inBlob, false)))
            {
                for (int i = 0; i < output.Length; i++)
                {
                    // BinaryReader reads each single in little-endian byte order, whatever the
                    // machine running the code.
                    output[i] = binReader.ReadSingle();
                }
            }

            return output;
        }


    }
}
