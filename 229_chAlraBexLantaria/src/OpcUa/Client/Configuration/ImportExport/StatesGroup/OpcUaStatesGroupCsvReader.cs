/*
 * Reads a states-group CSV line by line and exposes the current line's six typed column values
 * through CsvValues, three for the group and three for its state entity. The column names come
 * from the OpcUaStatesGroupCsvDefinition it creates, which it also hands to the base reader
 * through GetDefinition.
 */
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;

public class OpcUaStatesGroupCsvReader : CsvWithDefinitionReader
{
    private readonly OpcUaStatesGroupCsvDefinition _definition;

    public OpcUaStatesGroupCsvValues CsvValues { get; }

    public OpcUaStatesGroupCsvDefinition Definition
    {
        get { return _definition; }
    }

    public OpcUaStatesGroupCsvReader(string filePath, char separator, Encoding encoding)
        : base(filePath, separator, encoding)
    {
        _definition = new OpcUaStatesGroupCsvDefinition();
        CsvValues = new OpcUaStatesGroupCsvValues();
    }

    public override bool Read(ICollection<CsvResultInfo> results)
    {
        var success = base.Read(results);
        if (success)
        {
            // The non-short-circuit &= calls TryGetValue for every column even after one fails, so
            // results collects a problem for each bad column, and any single failure leaves the
            // line invalid.
            IsCurrentLineValid &= TryGetValue(_definition.StatesGroupName.SystemName, out CsvReadValue<string> statesGroupName, results);
            CsvValues.StatesGroupName = statesGroupName;

            IsCurrentLineValid &= TryGetValue(_definition.StatesGroupIsDisable.SystemName, out CsvReadValue<bool> statesGroupIsDisable, results);
            CsvValues.StatesGroupIsDisable = statesGroupIsDisable;

            IsCurrentLineValid &= TryGetValue(_definition.StatesGroupTimestamping.SystemName, out CsvReadValue<OpcUaTimestamping> statesGroupOpcUaTimestamping, results);
            CsvValues.StatesGroupTimestamping = statesGroupOpcUaTimestamping;

            // The entity columns reuse the out variables of matching types declared above.
            IsCurrentLineValid &= TryGetValue(_definition.StateEntityName.SystemName, out statesGroupName, results);
            CsvValues.StateEntityName = statesGroupName;

            IsCurrentLineValid &= TryGetValue(_definition.StateEntityIsDisable.SystemName, out statesGroupIsDisable, results);
            CsvValues.StateEntityIsDisable = statesGroupIsDisable;

            IsCurrentLineValid &= TryGetValue(_definition.StateEntityOpcUaNode.SystemName, out statesGroupName, results);
            CsvValues.StateEntityOpcNode = statesGroupName;
        }
        // After a failed read or on an invalid line, all values are cleared so callers never see
        // the previous line's values; the return value only says whether a line was read, so
        // validity must be checked through IsCurrentLineValid.
        if (!success || !IsCurrentLineValid)
        {
            CsvValues.StatesGroupName = null;
            CsvValues.StatesGroupIsDisable = null;
            CsvValues.StatesGroupTimestamping = null;

            CsvValues.StateEntityName = null;
            CsvValues.StateEntityIsDisable = null;
            CsvValues.StateEntityOpcNode = null;
        }
        return success;
    }

    protected override CsvDefinition GetDefinition()
    {
        return _definition;
    }
}
