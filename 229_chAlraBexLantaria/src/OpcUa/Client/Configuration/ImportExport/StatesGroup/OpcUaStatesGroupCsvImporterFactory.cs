/*
 * Accepts OpcUaStatesGroup targets and builds an importer that loads a CSV file into that group,
 * running the whole import inside a single undo/redo transaction.
 */
using System;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Properties;
using ch.AlraBex.Lantaria.UndoRedo;
using OpcUaStrings = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;

public class OpcUaStatesGroupCsvImporterFactory : IConfigurationCsvImporterFactory
{
    public int Priority
    {
        // Constant value reported to whatever chooses among importer factories.
        get { return 1024; }
    }

    public bool IsApplicable(IConfigurationNode target)
    {
        return target is OpcUaStatesGroup;
    }

    public ConfigurationCsvImporter CreateConfigurationCsvImporter(
        IConfigurationNode target,
        string filePath,
        char delimiter,
        Encoding fileEncoding,
        bool duplicatesExistingNodes,
        Action<Action> addActionDispatcher)
    {
        // The cast holds for every target that IsApplicable accepts.
        var targetStatesGroup = (OpcUaStatesGroup)target;
        return new OpcUaStatesGroupCsvToStatesGroupImporter(
            filePath,
            targetStatesGroup,
            null,
            delimiter,
            fileEncoding,
            duplicatesExistingNodes,
            wholeAction =>
            {
                // Commit is reached only when wholeAction returns normally; if it throws, the
                // transaction is disposed without being committed.
                using (var transaction = UndoRedoManager.Instance.StartTransaction(OpcUaStrings.ImportStatesGroupCsvFile))
                {
                    wholeAction();
                    transaction.Commit();
                }
            },
            addActionDispatcher);
    }
}
