/*
 * Lists, in a fixed order, the eight columns read when scalar data is transferred as CSV:
 * timestamp, Id and revision, then value, severity level, flags, priority and speed value. The
 * list is built once in the private constructor of the single static instance and exposed through
 * SelectFields. TableDefinition points the base map at the scalar table.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
   internal sealed class XmcScalarCsvTransferablePackageDefinitionDatabaseMap :
      CsvTransferablePackageDefinitionDatabaseMap
   {
      #region Fields
      
      private readonly IEnumerable<string> m_selectFields;

      #endregion

      #region Properties

      protected override ITableDefinition TableDefinition
      {
         get
         { 
            return XmcScalarDataTableDefinition.Instance;
         }
      }

      public static XmcScalarCsvTransferablePackageDefinitionDatabaseMap Instance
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
      #endregion

      #region Construction and Destruction

      private XmcScalarCsvTransferablePackageDefinitionDatabaseMap()
      {
         // Keys 0 to 7 set the column order regardless of line order; a duplicate key would make
         // the initializer throw ArgumentException.
         var sortedList = new SortedList<int, string>
         {
            {0, "Timestamp"},
            {1, "Id"},
            {2, "Revision"},
            {3, "Value"},
            {4, "SeverityLevel"},
            {5, "Flags"},
            {6, "Priority"},
            {7, "SpeedValue"},
         };
         // Values is the list's view of the names in key order; the list is not changed
         // afterwards.
         m_selectFields = sortedList.Values;
      }

      #endregion

      #region Fields

      private static readonly XmcScalarCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcScalarCsvTransferablePackageDefinitionDatabaseMap();

      #endregion
   }
}
