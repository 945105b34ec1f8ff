/*
 * Turns the Belrevia configurator core's rollback-confirmation, rollback-failure and
 * activation-confirmation events into modal results dialogs, and writes the user's choice back
 * into the event arguments. The core is attached through PackageConfiguratorCore, which subscribes
 * the three handlers. Each handler builds a Telvodex2ConfigurationResultsForm from the event's
 * results, adjusts its texts and buttons, and shows it through InvokeIfRequired, owned by
 * ParentControl. ParentControl therefore has to be set before the core raises any of these events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageConfigurator;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia
{
    internal class Telvodex2PackageConfiguratorGui : IPackageConfiguratorGui
    {
        #region Private Members

        private Telvodex2PackageConfiguratorCore m_packageConfiguratorCore;

        #endregion

        #region IPackageConfiguratorGui Members

        public IPackageConfiguratorCore PackageConfiguratorCore
        {
            get { return m_packageConfiguratorCore; }
            set
            {
                // Detaching from the previous core first means that replacing the core never
                // leaves handlers on two cores, or attaches them twice to one.
                if (m_packageConfiguratorCore != null)
                {
                    m_packageConfiguratorCore.RollbackConfirmationRequired -= OnRollbackConfirmationRequired;
                    m_packageConfiguratorCore.RollbackFailed -= OnRollbackFailed;
                    m_packageConfiguratorCore.ConfigurationActivationConfirmationRequired -= OnActivationConfirmationRequired;
                }
                // Only a Telvodex2PackageConfiguratorCore is stored and subscribed, since the
                // handlers take that type as their sender.
                if (value is Telvodex2PackageConfiguratorCore)
                {
                    m_packageConfiguratorCore = (Telvodex2PackageConfiguratorCore)value;
                    m_packageConfiguratorCore.RollbackConfirmationRequired += OnRollbackConfirmationRequired;
                    m_packageConfiguratorCore.RollbackFailed += OnRollbackFailed;
                    m_packageConfiguratorCore.ConfigurationActivationConfirmationRequired += OnActivationConfirmationRequired;
                }
            }
        }

        /// <summary>
        /// This control owns every dialog, and InvokeIfRequired runs the dialog code through it.
        /// </summary>
        public Control ParentControl { get; set; }

        public PackageIdentifier PackageIdentifier
        {
            get
            {
                return Telvodex2GlobalProvider.PackageId;
            }
        }

        #endregion

        #region Events

        private void OnRollbackConfirmationRequired(Telvodex2PackageConfiguratorCore sender, ConfigurationSetErrorEventArgs args)
        {
            // Starting at None means DoRollback ends false whenever no dialog is shown.
            DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
            ParentControl.InvokeIfRequired(() =>
            {
                // The form is built before the branch is chosen, so its tree shows all the results
                // whichever texts are set afterwards.
                Telvodex2ConfigurationResultsForm frm = new Telvodex2ConfigurationResultsForm(args.Data);
                // If no Belrevia card result can be rolled back, the form becomes a failure notice.
                // It has no rollback choice and only one button, labelled OK.
                if (args.Data.Where(r => r.ConfigurationNode is Telvodex2Card && ConfigurationResultRollbackHelper.CanBeRollback(r)).Any() == false)
                {
                    frm.Text = Properties.Resources.ActivationFailed_Title;
                    frm.Message = Properties.Resources.ActivationFailed_Message;
                    frm.RollbackCapabilityVisible = false;
                    frm.ButtonOkVisible = false;
                    frm.ButtonCancelText = "&OK";
                    dialogResult = frm.ShowDialog(ParentControl);
                }
                else if (args.Data.Any())
                {
                    dialogResult = frm.ShowDialog(ParentControl);
                }
            });
            // Rollback is requested only when the dialog answers Yes; any other answer leaves
            // DoRollback false.
            args.DoRollback = dialogResult == System.Windows.Forms.DialogResult.Yes;
        }

        private void OnRollbackFailed(Telvodex2PackageConfiguratorCore sender, EventArgs<List<ConfigurationResult>> args)
        {
            ParentControl.InvokeIfRequired(() =>
            {
                // This form only reports the results: its answer is ignored and nothing is written
                // back to args.
                Telvodex2ConfigurationResultsForm frm = new Telvodex2ConfigurationResultsForm(args.Data);
                frm.Text = Properties.Resources.RollbackFailed_Title;
                frm.Message = Properties.Resources.RollbackFailed_Msg;
                frm.RollbackCapabilityVisible = false;
                frm.ButtonOkVisible = false;
                frm.ButtonCancelText = "&OK";
                frm.ShowDialog(ParentControl);
            });
        }

        private void OnActivationConfirmationRequired(Telvodex2PackageConfiguratorCore sender, ConfigurationActivationConfirmationEventArgs args)
        {
            DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
            ParentControl.InvokeIfRequired(() =>
            {
                Telvodex2ConfigurationResultsForm frm = new Telvodex2ConfigurationResultsForm(args.Data);
                frm.Text = Properties.Resources.ActivationConfirmation_Title;
                frm.Message = Properties.Resources.ActivationConfirmation_Message;
                frm.RollbackCapabilityVisible = false;
                frm.StatusVisibility = false;
                frm.ButtonOkVisible = true;
                frm.ButtonOkText = "&Activate";
                frm.ButtonCancelText = "&Cancel Activation";
                dialogResult = frm.ShowDialog(ParentControl);
            });
            // Abort is the default. Activation goes ahead only when the dialog returns Yes, so
            // closing it or leaving the result at None also cancels.
            args.DoAbort = dialogResult != System.Windows.Forms.DialogResult.Yes;
        }

        #endregion
    }
}
