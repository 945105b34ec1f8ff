/*
 * Wizard progress pane that runs server creation. It accepts only a ServersManagementCreateAction
 * and calls that action's Execute from its activation handler, after the base progress pane has
 * handled the event.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Interfaces.Actions;

#endregion

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementCreate.Panes
{
    public class ServersManagementProgressPane : OldWizardProgressPane
    {
        #region Fields

        private readonly ServersManagementCreateAction m_action;

        #endregion

        #region Public Methods

        public ServersManagementProgressPane(IAction action)
        {
            InitializeComponent();
            // Any other action type is rejected with an ArgumentException, so m_action is never
            // null after construction.
            if (action is ServersManagementCreateAction)
            {
                m_action = (ServersManagementCreateAction) action;
            }
            else
            {
                throw new System.ArgumentException("Don't support this action for System context", "action");
            }
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            // Execute runs each time this handler is called, always after the base handling.
            m_action.Execute();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
