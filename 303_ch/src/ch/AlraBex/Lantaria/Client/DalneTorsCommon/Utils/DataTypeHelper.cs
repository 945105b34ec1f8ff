/*
 * Loads a DataTypeConfig once, in the static constructor, by deserializing an embedded XML
 * resource, then answers lookups on it: group type, group name, category type and the data types
 * that share a group. Classify uses the group type to bucket a list of data types. Every public
 * method reads the shared static m_dataTypeConfig, so all of them rely on that load having
 * succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
    public class DataTypeHelper
    {
        static DataTypeHelper()
        {
            m_log = LoggerProvider.GetLogger(StringTable.Get(8233));

            try
            {
                // The resource name comes from the string table, and the manifest stream is
                // disposed as soon as deserialization ends.
                var resourceName = StringTable.Get(9841);
                using (var reader = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    var serializer = new XmlSerializer(typeof(DataTypeConfig));
                    m_dataTypeConfig = serializer.Deserialize(reader) as DataTypeConfig;
                }
            }
            catch (IOException)
            {
                // Only IOException is caught, and it leaves m_dataTypeConfig null. Any other
                // exception escapes the static constructor and surfaces as
                // TypeInitializationException on first use of the class.
                m_log.Error(StringTable.Get(9740));
            }
        }

        /// <summary>
        /// Classify input dataTypes List into Dictionary
        /// eg. "Amplitude" type as Key, "Amplitude", "Alert&Danger", "AmplitudeSlow", "AmplitudeFast" DataTypes as Value
        /// </summary>
        /// <param name="dataTypes">To be classified DataType List</param>
        /// <returns></returns>
        public static Dictionary<string, List<DataType>> Classify(IList<DataType> dataTypes)
        {
            var typeDictionary = new Dictionary<string, List<DataType>>();
            foreach(var type in dataTypes)
            {
                if (type == DataType.Undefined || type == DataType.State)
                {
                    //UndefinedType and State datatype shouldn't be classified
                    continue;
                }

                var groupType = m_dataTypeConfig.GetGroupType(type);
                if (!typeDictionary.ContainsKey(groupType))
                {
                    typeDictionary.Add(groupType, new List<DataType>());
                }
                // Types keep their input order within each group list, and duplicates are added
                // twice. For [A, B, State] with A and B in group "X", the result is {"X": [A, B]}.
                typeDictionary[groupType].Add(type);
            }
            return typeDictionary;
        }


        /// <summary>
        /// Get the system name, its value is specified in DataTypeConfig.xml
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static string GetSystemName(DataType dataType)
        {
            return m_dataTypeConfig.GetGroupName(dataType);
        }

        public static string GetGroupType(DataType dataType)
        {
            return m_dataTypeConfig.GetGroupType(dataType);
        }

        public static string GetCategoryType(DataType dataType)
        {
            return m_dataTypeConfig.GetCategoryType(dataType);
        }

        public static List<DataType> GetDataTypesSameGroup(DataType dataType)
        {
            var group = m_dataTypeConfig.Groups.FirstOrDefault(g => g.DataTypes.Contains(dataType));
            // Returns a new list that callers may change freely, and a type found in no group
            // yields a list holding only that type.
            return group != null ? new List<DataType>(group.DataTypes) : new List<DataType> { dataType };
        }

        private DataTypeHelper()
        {
        }
        private static readonly Logger m_log;
        private static readonly DataTypeConfig m_dataTypeConfig;
    }
}
