/*
 * Lists, in a fixed order, the nine columns read when phasor data is transferred as CSV:
 * timestamp, Id and revision, then amplitude, phase, frequency, severity level, flags and speed
 * value. The list is built once in the private constructor of the single static instance and
 * exposed through SelectFields. TableDefinition points the base map at the phasor table.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
   internal sealed class XmcPhasorCsvTransferablePackageDefinitionDatabaseMap :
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
            return XmcPhasorDataTableDefinition.Instance;
         }
      }

      public static XmcPhasorCsvTransferablePackageDefinitionDatabaseMap Instance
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

      private XmcPhasorCsvTransferablePackageDefinitionDatabaseMap()
      {
         // SortedList orders by key, so the integers, not the order of the initializer lines, set
         // the column order; a duplicate key would throw ArgumentException.
         var sortedList = new SortedList<int, string>
         {
            {0, "Timestamp"},
            {1, "Id"},
            {2, "Revision"},
            {3, "Amplitude"},
            {4, "Phase"},
            {5, "Frequency"},
            {6, "SeverityLevel"},
            {7, "Flags"},
            {8, "SpeedValue"}
         };
         // Values is the list's own view of the names in key order; nothing changes the list after
         // this line.
         m_selectFields = sortedList.Values;
      }

      #endregion

      #region Fields

      private static readonly XmcPhasorCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcPhasorCsvTransferablePackageDefinitionDatabaseMap();

      #endregion
   }
}
