using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.UndoRedo;
using System;
using System.Text;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    /// <summary>
    /// Provides the priority and the creation for the factory related to the import of a Modbus states groups from a CSV file.
    /// </summary>
    public class ModbusStatesGroupCsvImporterFactory : IConfigurationCsvImporterFactory
    {
        #region IConfigurationCsvImporterFactory Members

        /// <summary>
        /// Gets a modifier for the priority of creation comparing to other factories.
        /// The fewer the better.
        /// </summary>
        /// <remarks>
        /// It should be in the range of 4 or 5 digits:
        /// 
        /// The 4 first digits correspond to the system specific factories,
        /// The 5th digit is a multiplicater. The higher it is, the lower the factory priority will be.
        /// The additional 6th digit is dedicated to the LANTARIA Client.
        /// </remarks>
        public int Priority
        {
            // 1024 has four digits, so by the scheme above it sits in the system-specific range
            // with no multiplier digit.
            get { return 1024; }
        }

        /// <summary>
        /// Indicates whether or not this factory is applicable onto the specified target.
        /// </summary>
        /// <remarks>
        /// Please note that this method must only indicate whether or no it is applicable and not to check the actual occurences.
        /// </remarks>
        public bool IsApplicable(IConfigurationNode target)
        {
            return target is ModbusStatesGroup;
        }

        /// <summary>
        /// Creates an instance of `<see cref="T:ch.AlraBex.Lantaria.Common.Configuration.ImportExport.ConfigurationCsvImporter" />'.
        /// </summary>
        public ConfigurationCsvImporter CreateConfigurationCsvImporter(IConfigurationNode target, string filePath, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes, Action<Action> addActionDispatcher)
        {
            ModbusStatesGroup modbusStatesGroup = (ModbusStatesGroup)target;

            // The whole import runs inside one undo-redo transaction, so it is undone as a single
            // step; Commit is reached only if the action returns without throwing.
            return new ModbusStatesGroupCsvToStatesGroupImporter(filePath, modbusStatesGroup, null, delimiter, fileEncoding, duplicatesExistingNodes, (wholeAction) =>
            {
                using (Transaction t = UndoRedoManager.Instance.StartTransaction(Localization.Packages.Modbus.Modbus.ImportStatesGroupCsvFile))
                {
                    wholeAction();

                    t.Commit();
                }
            }, addActionDispatcher);
        }

        #endregion // IConfigurationCsvImporterFactory Members
    }
}
