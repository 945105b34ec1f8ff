/*
 * Exports a DMS module's configuration to a file the user picks, then checks what was written.
 * Execute takes the module from the selected tree node and asks for a target file. It refuses to
 * export if the in-memory configuration has blocking errors. Otherwise the subclass writes the
 * file through WriteForDevice, and Execute reads it back as UTF-8 XML for the subclass's Validate.
 * Each validation message is logged as a warning, and one error box is shown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms;

using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;


namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.TreeNodeActions
{
    /// <summary>
    /// D is the concrete DmsModule type, and the subclass supplies both the device-specific writer
    /// and the matching schema check.
    /// </summary>
    abstract class ExportDeviceConfigurationTreeNodeAction<D>: BaseConfiguratorTreeNodeAction where D: DmsModule
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(47043));

        #region BaseConfiguratorTreeNodeAction Properties

        public override string Text{get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ExportDeviceConfigurationTreeNodeAction_Text; }}

        #endregion


        #region Abstract

        /// <summary>
        /// The output must load as UTF-8 XML, because Execute re-reads the file and parses it right
        /// after this returns.
        /// </summary>
        protected abstract void WriteForDevice(D module, Stream stream);

        /// <summary>
        /// Execute calls Any on result, so it must be assigned a non-null sequence. An empty
        /// sequence means the file passed.
        /// </summary>
        protected abstract void Validate(XDocument document, out IEnumerable<string> result);

        #endregion


        #region Construction

        protected ExportDeviceConfigurationTreeNodeAction(string guid): base(guid, false)
        {
        }

        #endregion


        #region BaseConfiguratorTreeNodeAction Methods

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node) {
            Helper.Execute(owner, () => {
                // Both casts assume a HierarchicalTreeNode holding a D, and any other node throws
                // InvalidCastException.
                var moduleNode = (HierarchicalTreeNode)node;
                var module = (D)moduleNode.GraphNode.ConfigurationObject;

                var dialog = new SaveFileDialog();
                dialog.Filter = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ExportDeviceConfigurationTreeNodeAction_Filter + StringTable.Get(45122);
                dialog.FileName = moduleNode.Name + StringTable.Get(45241);
                // Cancelling the dialog writes nothing and shows no message.
                if (dialog.ShowDialog(owner) == DialogResult.OK) {
                    var validationResult = moduleNode.GraphNode.ConfigurationObject.Validate();
                    // An error that blocks either saving or activation stops the export before any
                    // file is created.
                    if (!validationResult.ContainsBlockingErrorForSaving() && !validationResult.ContainsBlockingErrorForActivation()) {
                        IEnumerable<string> result;

                        // FileMode.Create overwrites an existing file. The using block must close
                        // the stream before the read below, so that the written bytes are on disk.
                        using (var stream = new SafeFinalizerFileStream(dialog.FileName, FileMode.Create, FileAccess.Write))
                        {
                            this.WriteForDevice(module, stream);
                        }

                        // The file is read back from disk so that validation sees exactly what was
                        // written.
                        using (StreamReader reader = new StreamReader(dialog.FileName, Encoding.UTF8))
                        {
                            var document = XDocument.Load(reader);
                            this.Validate(document, out result);
                        }

                        // The exported file is kept on disk even when validation reports problems.
                        if(result.Any()) {
                            result.ForEach(r => {
                                _logger.Warning(StringTable.Get(45153), r);
                            });

                            LantariaMessageBox.ShowError(owner, this.Text, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ExportDeviceConfigurationTreeNodeAction_ValidationError);
                        }
                    } else {
                        LantariaMessageBox.ShowError(owner, Text, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ExportDeviceConfigurationTreeNodeAction_ConsistencyError);
                    }
                }
            }, _logger);
        }

        #endregion
    }
}
