/*
 * Lists, in a fixed order, the 22 columns read when spectrum data is transferred as CSV:
 * timestamp, Id and revision, then the value, size, sampling, speed, delta time, frequency, DC,
 * CMV, flag and phase columns. These are the same names the full spectrum map uses for each of its
 * X and Y groups after their Id and Revision. The list is built once in the private constructor of
 * the single static instance and exposed through SelectFields.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
   internal sealed class XmcSpectrumCsvTransferablePackageDefinitionDatabaseMap :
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
            return XmcSpectrumTableDefinition.Instance;
         }
      }

      public static XmcSpectrumCsvTransferablePackageDefinitionDatabaseMap Instance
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

      private XmcSpectrumCsvTransferablePackageDefinitionDatabaseMap()
      {
         // Keys 0 to 21 fix the order; a new column needs an unused key, since a repeated key
         // makes the initializer throw ArgumentException.
         var sortedList = new SortedList<int, string>
         {
            {0, "TimeStamp"},
            {1, "Id"},
            {2, "Revision"},
            {3, "Value"},
            {4, "SpectrumSize"},
            {5, "SamplingMode"},
            {6, "Bandwidth"},
            {7, "HasSpeed"},
            {8, "StartSpeedValue"},
            {9, "EndSpeedValue"},
            {10, "StartDeltaTime"},
            {11, "EndDeltaTime"},
            {12, "StartSamplingFrequency"},
            {13, "EndSamplingFrequency"},
            {14, "StartDcValue"},
            {15, "EndDcValue"},
            {16, "StartCmvValue"},
            {17, "EndCmvValue"},
            {18, "PointCountPerRotation"},
            {19, "Flags"},
            {20, "SourceWaveformSize"},
            {21, "HasPhase"},
         };
         // Values returns the names in key order as the list's own view; nothing modifies the list
         // afterwards.
         m_selectFields = sortedList.Values;
      }

      #endregion

      #region Fields

      private static readonly XmcSpectrumCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcSpectrumCsvTransferablePackageDefinitionDatabaseMap();

      #endregion
   }
}
