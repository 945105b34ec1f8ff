/*
 * Sets up a CSV configuration import for one Modbus device. The constructor keeps the device and
 * two callbacks. InitializeImport later builds a ModbusConfigurationCsvToDeviceImporter from them,
 * and it must run before ConfigurationCsvImporter is read, because that property is only assigned
 * there. PulseCurrentNodeChange calls Binder.PulseAll on the device.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    public class ImportToServerActionDescriptor : ImportActionDescriptor
    {
        private readonly ModbusDevice _device;
        /// <summary>
        /// Handed unchanged to the importer in InitializeImport, together with the data entity
        /// callback below.
        /// </summary>
        private readonly Action<ModbusProcessingBlock>  _addProcessingBlockDelegate;
        private readonly Action<ModbusProcessingBlock, ModbusDataEntity>  _addDataEntityDelegate;

        public ImportToServerActionDescriptor(string filename, ModbusDevice device, Action<ModbusProcessingBlock> addProcessingBlockDelegate, Action<ModbusProcessingBlock, ModbusDataEntity>  addDataEntityDelegate)
            : base(filename)
        {
            _device = device;
            _addProcessingBlockDelegate = addProcessingBlockDelegate;
            _addDataEntityDelegate = addDataEntityDelegate;
        }

        public override void InitializeImport(System.Text.Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
        {
            // Base initialization runs first. The importer is then created with the same encoding,
            // delimiter and duplicate flag.
            base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);

            // The importer gets the device's active processing blocks and a new IdProvider. Each
            // call replaces any importer created by an earlier call.
            ConfigurationCsvImporter =
                new ModbusConfigurationCsvToDeviceImporter(
                    Filename,
                    _addProcessingBlockDelegate,
                    _addDataEntityDelegate,
                    _device.ProcessingBlocks.ActiveElements,
                    new Lantaria.Common.Configuration.IdProvider(),
                    delimiter,
                    fileEncoding,
                    duplicatesExistingNodes);
            
        }

        public override void PulseCurrentNodeChange()
        {
            // When no device was given, this method does nothing.
            if (_device != null)
            {
                Binder.PulseAll(_device);
            }
        }
    }
}
