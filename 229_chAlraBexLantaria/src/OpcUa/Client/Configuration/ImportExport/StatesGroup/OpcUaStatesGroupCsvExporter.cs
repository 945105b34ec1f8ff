/*
 * Writes a states-group configuration to a CSV file. Project information goes into header
 * comments, followed by a header line and then one row per state entity, with the columns of that
 * entity's group repeated on each of its rows. Run writes everything in a single pass, and
 * disposing the exporter disposes the writer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup
{
  public class OpcUaStatesGroupCsvExporter : IDisposable
  {
    #region Fields

    private readonly OpcUaStatesGroupCsvWriter _writer;

    #endregion

    public OpcUaStatesGroupCsvExporter(string filePath, Encoding encoding = null)
    {
      // The delimiter follows the current culture's list separator, so a culture using ';' yields
      // semicolon-separated rows; a null encoding is passed on to the writer unchanged.
      _writer = new OpcUaStatesGroupCsvWriter(filePath, CultureInfo.CurrentCulture.TextInfo.ListSeparator, encoding);
    }

    public void Dispose()
    {
      _writer?.Dispose();
    }

    public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<OpcUaStatesGroup> statesGroups)
    {
      #region Write states groups' configuration

      // Header values are assigned before the header comments are written.
      _writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
      _writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
      _writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
      _writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);

      _writer.WriteHeaderComments();
      _writer.WriteHeaderLine();

      foreach (var opcUaStatesGroup in statesGroups)
      {
        // Group values stay in CsvValues across all of that group's entity rows; a group without
        // entities produces no row at all.
        _writer.CsvValues.StatesGroupName = new CsvWriteValue<string>(opcUaStatesGroup.Name);
        _writer.CsvValues.StatesGroupIsDisable = new CsvWriteValue<bool>(opcUaStatesGroup.IsDisabled);
        _writer.CsvValues.StatesGroupTimestamping = new CsvWriteValue<OpcUaTimestamping>(opcUaStatesGroup.Timestamping);
        foreach (var opcUaStateEntity in opcUaStatesGroup.OpcUaStateEntities)
        {
          _writer.CsvValues.StateEntityName = new CsvWriteValue<string>(opcUaStateEntity.Name);
          _writer.CsvValues.StateEntityIsDisable = new CsvWriteValue<bool>(opcUaStateEntity.IsDisabled);
          _writer.CsvValues.StateEntityOpcNode = new CsvWriteValue<string>(opcUaStateEntity.OpcUaNode);
          // Each Write emits one row built from the current group and entity values.
          _writer.Write();
        }
      }

      #endregion
    }
  }
}
