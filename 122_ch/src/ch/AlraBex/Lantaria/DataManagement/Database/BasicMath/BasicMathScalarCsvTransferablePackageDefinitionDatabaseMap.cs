/*
 * Holds a single shared instance that tells the CSV transfer code which table to read and which
 * columns to select, in a fixed order.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.BasicMath;

namespace ch.AlraBex.Lantaria.DataManagement.Database.BasicMath
{
    internal sealed class BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;
        private static readonly BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap m_instance = new BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap();

        protected override ITableDefinition TableDefinition
        {
            get
            {
                return BasicMathScalarDataTableDefinition.Instance;
            }
        }

        public static BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap Instance
        {
            get
            {
                return m_instance;
            }
        }

        public override IEnumerable<string> SelectFields
        {
            get
            {
                return m_selectFields;
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap"/> class from being created. 
        /// </summary>
        private BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap()
        {
            // SortedList returns its values in ascending key order, so columns come out Timestamp,
            // Id, Revision, Value, SeverityLevel, Flags; a repeated key would throw during
            // construction.
            var selectFields = new SortedList<int, string>
            {
                { 0, "Timestamp" },
                { 1, "Id" },
                { 2, "Revision" },
                { 3, "Value" },
                { 4, "SeverityLevel" },
                { 5, "Flags" }
            };

            // Values is a view over the local sorted list, which is never changed afterwards, so
            // the order stays fixed.
            this.m_selectFields = selectFields.Values;
        }
    }
}
