/*
 * Saves one node's diagnostics to a file chosen by the user. It picks the first suitable node,
 * offers a save dialog with a suggested name, fills the subclass-created action with the chosen
 * path and runs it. Failures are turned into readable ApplicationExceptions where possible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
    public abstract class SaveDiagnosticsInfoActionDescriptor : BaseVmActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger( "!SaveDiagnosticsInfoActionDescriptor" );

        protected SaveDiagnosticsInfoActionDescriptor( string identifier ) : base( identifier )
        {}

        public override void Execute( IWin32Window owner, IEnumerable<ISystemManagerNode> nodes )
        {
            var systemManagerNode = ExtractNode<ISystemManagerNode>( nodes );
            // With no suitable node the command does nothing and shows no message.
            if( systemManagerNode != null )
            {
                try
                {
                    // The extension is appended with no separator, so node text "Card 1" and
                    // extension ".tgz" suggest "Card 1 diagnostics information.tgz".
                    var saveFileDialog = new SaveFileDialog
                                         {
                                             Filter   = FileFilter,
                                             FileName = string.Format("{0} diagnostics information{1}", systemManagerNode.Text, FileExtension)
                                         };

                    // Cancelling the dialog creates no action and writes no file.
                    if( saveFileDialog.ShowDialog( owner ) == DialogResult.OK )
                    {
                        var action = CreateAction(systemManagerNode);
                        action.FileName = saveFileDialog.FileName;

                        action.Execute();

                        // Shown only after the action has written the file without throwing.
                        Lantaria.Forms.LantariaMessageBox.ShowInformation( owner, SaveDiagnosticsInfoResources.SuccessMessageBoxTitle, SaveDiagnosticsInfoResources.SuccessMessage );
                    }
                }
                catch( InvalidOperationException ex )
                {
                    _logger.Error( ex );
                    // Errors from creating the dialog, creating the action or saving are all
                    // covered by these handlers, because they all run inside this try.
                    throw new ApplicationException( Properties.Resources.ErrorMsg_ModuleInnaccessible );
                }
                catch( XnpException ex )
                {
                    _logger.Error( ex );

                    switch( ex.ErrorCode )
                    {
                        case XnpErrorCode.Timeout:
                            throw new ApplicationException( Properties.Resources.ErrorMsg_RequestTimeout );

                        case XnpErrorCode.ConnectionRefused:
                            throw new ApplicationException( Properties.Resources.ErrorMsg_CardRefuseConnection );

                        default:
                            // Error codes other than timeout and refused connection are rethrown
                            // unchanged, with their stack kept.
                            throw;
                    }
                }
            }
        }

        protected abstract SaveDiagnosticsInfoAction CreateAction( ISystemManagerNode node );

        /// <summary>
        /// Appended directly after "diagnostics information" in the suggested file name, so any
        /// leading dot must be part of this value.
        /// </summary>
        protected abstract string FileExtension { get; }

        protected abstract string FileFilter { get; }

        public override string      Text                { get { return SaveDiagnosticsInfoResources.DescriptorText; } }
        public override Image       Icon                { get { return SaveDiagnosticsInfoResources.DescriptorIcon; } }
        public override ICategoryDescriptor Category    { get { return DiagnosticsCategoryDescriptor.Instance; } }

        /// <summary>
        /// Only one node is ever used, even when several are selected.
        /// </summary>
        public override bool IsMultiNodeAction { get { return false; } }
    }
}
