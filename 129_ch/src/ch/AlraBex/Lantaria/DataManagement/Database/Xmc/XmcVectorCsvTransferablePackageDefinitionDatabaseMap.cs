/*
 * Lists, in a fixed order, the eight columns read when vector data is transferred as CSV:
 * timestamp, Id and revision, then amplitude, phase, severity level, flags and speed value. The
 * list is built once in the private constructor of the single static instance and exposed through
 * SelectFields. TableDefinition points the base map at the vector table.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
   internal sealed class XmcVectorCsvTransferablePackageDefinitionDatabaseMap :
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
            return XmcVectorDataTableDefinition.Instance;
         }
      }

      public static XmcVectorCsvTransferablePackageDefinitionDatabaseMap Instance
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

      private XmcVectorCsvTransferablePackageDefinitionDatabaseMap()
      {
         // Filled with separate Add calls; the keys, not the call order, set the column order, and
         // a repeated key would throw ArgumentException.
         var sortedList = new SortedList<int, string>();
         sortedList.Add(0, "Timestamp");
         sortedList.Add(1, "Id");
         sortedList.Add(2, "Revision");
         sortedList.Add(3, "Amplitude");
         sortedList.Add(4, "Phase");
         sortedList.Add(5, "SeverityLevel");
         sortedList.Add(6, "Flags");
         sortedList.Add(7, "SpeedValue");
         // Values holds the names in key order and is the list's own view; the list is not touched
         // after this.
         m_selectFields = sortedList.Values;
      }

      #endregion

      #region Fields

      private static readonly XmcVectorCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcVectorCsvTransferablePackageDefinitionDatabaseMap();

      #endregion
   }
}
