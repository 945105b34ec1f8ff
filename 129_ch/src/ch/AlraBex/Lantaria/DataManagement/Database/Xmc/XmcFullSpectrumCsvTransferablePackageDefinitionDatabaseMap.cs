/*
 * Describes how full spectrum rows are read for CSV transfer, where each row refers to two
 * spectrum records, an X and a Y, through two foreign keys. The private constructor lists the
 * columns in three ordered groups and derives SelectFields from them. It also builds, once, the
 * column list, FROM and two inner joins of an unload query, joining the referenced table twice
 * under different aliases. GetUnloadSelectStatement only puts a row limit in front of that stored
 * text. A single instance is created through the static field at the bottom of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.DataManagement.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
   internal sealed class XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap :
      CsvTransferablePackageDefinitionDatabaseMap
   {
      #region Fields
      
      /// <summary>
      /// Lazy LINQ sequence over the three column groups: it yields the CSV name for key columns
      /// and null for every other position, and is evaluated again on each enumeration.
      /// </summary>
      private readonly IEnumerable<string> m_selectFields;
      /// <summary>
      /// Column list plus the FROM and JOIN text of the unload query, built once in the constructor
      /// and reused by every GetUnloadSelectStatement call.
      /// </summary>
      private readonly string m_unloadSelectFields;

      #endregion

      #region Properties

      protected override ITableDefinition TableDefinition
      {
         get
         {
            return XmcSpectrumTableDefinition.Instance;
         }
      }

      public static XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap Instance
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

      private XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap()
      {
         #region Retrieve all fields

         // Each entry maps a position to (CSV column name, database column name, key flag).
         // SortedList keys fix the order, and a repeated key would make Add throw
         // ArgumentException.
         var common = new SortedList<int, Tuple<string, string, bool>>();
         common.Add(0, new Tuple<string, string, bool>("Timestamp", "Timestamp", true));
         common.Add(1, new Tuple<string, string, bool>("Id", "Id", true));
         common.Add(2, new Tuple<string, string, bool>("Revision", "Revision", true));

         // X columns continue the numbering at 3 so positions stay unique across all three groups;
         // XId and XRevision are the CSV names for the X record's Id and Revision.
         var xFields = new SortedList<int, Tuple<string, string, bool>>();
         xFields.Add(3, new Tuple<string, string, bool>("XId", "Id", true));
         xFields.Add(4, new Tuple<string, string, bool>("XRevision", "Revision", true));
         xFields.Add(5, new Tuple<string, string, bool>("Value", "Value", false));
         xFields.Add(6, new Tuple<string, string, bool>("SpectrumSize", "SpectrumSize", false));
         xFields.Add(7, new Tuple<string, string, bool>("SamplingMode", "SamplingMode", false));
         xFields.Add(8, new Tuple<string, string, bool>("Bandwidth", "Bandwidth", false));
         xFields.Add(9, new Tuple<string, string, bool>("HasSpeed", "HasSpeed", false));
         xFields.Add(10, new Tuple<string, string, bool>("StartSpeedValue", "StartSpeedValue", false));
         xFields.Add(11, new Tuple<string, string, bool>("EndSpeedValue", "EndSpeedValue", false));
         xFields.Add(12, new Tuple<string, string, bool>("StartDeltaTime", "StartDeltaTime", false));
         xFields.Add(13, new Tuple<string, string, bool>("EndDeltaTime", "EndDeltaTime", false));
         xFields.Add(14, new Tuple<string, string, bool>("StartSamplingFrequency", "StartSamplingFrequency", false));
         xFields.Add(15, new Tuple<string, string, bool>("EndSamplingFrequency", "EndSamplingFrequency", false));
         xFields.Add(16, new Tuple<string, string, bool>("StartDcValue", "StartDcValue", false));
         xFields.Add(17, new Tuple<string, string, bool>("EndDcValue", "EndDcValue", false));
         xFields.Add(18, new Tuple<string, string, bool>("StartCmvValue", "StartCmvValue", false));
         xFields.Add(19, new Tuple<string, string, bool>("EndCmvValue", "EndCmvValue", false));
         xFields.Add(20, new Tuple<string, string, bool>("PointCountPerRotation", "PointCountPerRotation", false));
         xFields.Add(21, new Tuple<string, string, bool>("Flags", "Flags", false));
         xFields.Add(22, new Tuple<string, string, bool>("SourceWaveformSize", "SourceWaveformSize", false));
         xFields.Add(23, new Tuple<string, string, bool>("HasPhase", "HasPhase", false));

         // Y repeats the X columns at positions 24 to 44 with the same database names, so only the
         // table alias set further down tells the two apart in SQL.
         var yFields = new SortedList<int, Tuple<string, string, bool>>();
         yFields.Add(24, new Tuple<string, string, bool>("YId", "Id", true));
         yFields.Add(25, new Tuple<string, string, bool>("YRevision", "Revision", true));
         yFields.Add(26, new Tuple<string, string, bool>("Value", "Value", false));
         yFields.Add(27, new Tuple<string, string, bool>("SpectrumSize", "SpectrumSize", false));
         yFields.Add(28, new Tuple<string, string, bool>("SamplingMode", "SamplingMode", false));
         yFields.Add(29, new Tuple<string, string, bool>("Bandwidth", "Bandwidth", false));
         yFields.Add(30, new Tuple<string, string, bool>("HasSpeed", "HasSpeed", false));
         yFields.Add(31, new Tuple<string, string, bool>("StartSpeedValue", "StartSpeedValue", false));
         yFields.Add(32, new Tuple<string, string, bool>("EndSpeedValue", "EndSpeedValue", false));
         yFields.Add(33, new Tuple<string, string, bool>("StartDeltaTime", "StartDeltaTime", false));
         yFields.Add(34, new Tuple<string, string, bool>("EndDeltaTime", "EndDeltaTime", false));
         yFields.Add(35, new Tuple<string, string, bool>("StartSamplingFrequency", "StartSamplingFrequency", false));
         yFields.Add(36, new Tuple<string, string, bool>("EndSamplingFrequency", "EndSamplingFrequency", false));
         yFields.Add(37, new Tuple<string, string, bool>("StartDcValue", "StartDcValue", false));
         yFields.Add(38, new Tuple<string, string, bool>("EndDcValue", "EndDcValue", false));
         yFields.Add(39, new Tuple<string, string, bool>("StartCmvValue", "StartCmvValue", false));
         yFields.Add(40, new Tuple<string, string, bool>("EndCmvValue", "EndCmvValue", false));
         yFields.Add(41, new Tuple<string, string, bool>("PointCountPerRotation", "PointCountPerRotation", false));
         yFields.Add(42, new Tuple<string, string, bool>("Flags", "Flags", false));
         yFields.Add(43, new Tuple<string, string, bool>("SourceWaveformSize", "SourceWaveformSize", false));
         yFields.Add(44, new Tuple<string, string, bool>("HasPhase", "HasPhase", false));

         // Concat keeps key order within each group, giving 45 entries: Timestamp, Id, Revision,
         // XId, XRevision, 19 nulls, then YId, YRevision and 19 more nulls.
         m_selectFields =
            common.Concat(xFields).Concat(yFields).
            Select(x =>
            {
               // Item3 marks key columns; only those keep a name, while the rest stay as null so
               // the sequence still has one entry per column of the unload query.
               if (!x.Value.Item3)
               {
                  return null;
               }

               return x.Value.Item1;
            });

         #endregion

         // the X and Y tables are identical in definition, so they must be aliased
         var xConstraint = XmcFullSpectrumTableDefinition.Instance.ForeignKeyConstrainsts.First();
         // First and Last rely on the X constraint being listed first and the Y constraint last.
         // With a single constraint both would be the same, and with none First throws
         // InvalidOperationException.
         var yConstraint = XmcFullSpectrumTableDefinition.Instance.ForeignKeyConstrainsts.Last();
         // Appending X or Y gives each joined copy of the primary table its own alias. A primary
         // table named S becomes SX and SY, so the same column names can be selected from both
         // copies.
         var xPrimaryTableAlias = xConstraint.PrimaryTable.TableName + "X";
         var yPrimaryTableAlias = yConstraint.PrimaryTable.TableName + "Y";

         #region Create unique select fields

         // Common columns are qualified with the full spectrum table name, and the X and Y columns
         // with their aliases, using the database names in Item2, so XId becomes SX.Id.
         var select = string.Join(",", common.Select(x => string.Format("{0}.{1}", XmcFullSpectrumTableDefinition.Instance.TableName, x.Value.Item2)));
         var xx = string.Join(",", xFields.Select(x => string.Format("{0}.{1}", xPrimaryTableAlias, x.Value.Item2)));
         var yy = string.Join(",", yFields.Select(x => string.Format("{0}.{1}", yPrimaryTableAlias, x.Value.Item2)));

         var sb = new StringBuilder();
         // With the full spectrum table named T this yields "
         // T.Timestamp,T.Id,T.Revision,SX.Id,...,SY.HasPhase from T"; the leading space separates
         // it from the prefix added in GetUnloadSelectStatement.
         sb.Append(string.Format(" {0},{1},{2} from {3}", select, xx, yy, XmcFullSpectrumTableDefinition.Instance.TableName));
         // The joins are appended after FROM, X before Y, each tying its alias to the full
         // spectrum table through BuildInnerJoinClause.
         sb.Append(xConstraint.BuildInnerJoinClause(xPrimaryTableAlias, XmcFullSpectrumTableDefinition.Instance.TableName));
         sb.Append(yConstraint.BuildInnerJoinClause(yPrimaryTableAlias, XmcFullSpectrumTableDefinition.Instance.TableName));
         m_unloadSelectFields = sb.ToString();
         
         #endregion
      }
      #endregion

      #region Methods

      /// <summary>
      /// Returns "select top N " in front of the stored text; for topCount 100 this gives "select
      /// top 100  T.Timestamp,... from T" followed by both joins. topCount is formatted as given,
      /// with no range check here.
      /// </summary>
      public override string GetUnloadSelectStatement(int topCount)
      {
         return string.Format("select top {0} {1} ", topCount, m_unloadSelectFields);
      }

      #endregion

      #region Fields

      /// <summary>
      /// Built once during the type's static initialization; the private constructor leaves this
      /// field as the only instance.
      /// </summary>
      private static readonly XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap();

      #endregion
   }
}
