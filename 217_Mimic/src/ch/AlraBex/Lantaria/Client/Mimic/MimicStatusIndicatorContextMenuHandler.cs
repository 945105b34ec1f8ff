/*
 * A context menu for mimic status indicators with a single open-target command. The menu and its
 * command are built lazily the first time ContextMenu is read. ShowContextMenu records the clicked
 * component and shows the menu only when that component is a MimicStatusIndicator. A click
 * re-reads the current component and triggers its navigation only for the open-target command.
 * Dispose detaches the click handler and disposes the menu only if it was ever built.
 */
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using MimicStatusIndicator = ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator.MimicStatusIndicator;

namespace ch.AlraBex.Lantaria.Client.Mimic {

    public class MimicStatusIndicatorContextMenuHandler : BaseMimicContextMenuHandler {

        private NContextMenu m_ctxStatusIndicator;
        public override NContextMenu ContextMenu {
            get {
                // The menu is built once, and m_cmdOpenTarget stays null until this first access.
                if(m_ctxStatusIndicator==null) {
                    m_ctxStatusIndicator=new NContextMenu { MenuOptions={ColumnOnLeft=false} };
                    m_cmdOpenTarget=new NCommand();
                    // The navigate-target resource text fills the placeholder in the open-target
                    // caption format.
                    m_cmdOpenTarget.Properties.Text=string.Format(Properties.Resources.MimicStatusIndicator_ContextCommandOpenTarget, Properties.Resources.MimicDocument_NavigateTargetText);
                    m_ctxStatusIndicator.Commands.Add(m_cmdOpenTarget);
                    m_ctxStatusIndicator.CommandClick+=OnContextMenuCommandClick;
                }
                return m_ctxStatusIndicator;
            }
        }
        private NCommand m_cmdOpenTarget;

        private MimicStatusIndicator StatusIndicator {
            get { return CurrentComponent as MimicStatusIndicator; }
        }

        public override void ShowContextMenu(IMimicComponent component, System.Drawing.Point location, MimicDocumentArea area) {
            // The component is recorded even when it is not a status indicator, so a later click
            // finds no status indicator and does nothing.
            CurrentComponent=component;
            if(StatusIndicator!=null) {
                ContextMenu.Show(CurrentComponent, location);
            }
        }

        public override void Dispose() {
            if(m_ctxStatusIndicator!=null) {
                m_ctxStatusIndicator.CommandClick-=OnContextMenuCommandClick;
                m_ctxStatusIndicator.Dispose();
            }
            base.Dispose();
        }

        private void OnContextMenuCommandClick(object sender, CommandEventArgs e) {
            var status = StatusIndicator;
            // The comparison is by reference against the single command created when the menu was
            // built.
            if(e.Command!=null && status != null && e.Command==m_cmdOpenTarget) {
                status.InvokeNavigationMessage();
            }
        }

    }

}
