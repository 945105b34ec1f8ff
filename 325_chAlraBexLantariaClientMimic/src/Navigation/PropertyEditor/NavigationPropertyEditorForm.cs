/*
 * Dialog that lets the user pick a navigation target: a mimic document from a list or an external
 * file by path. Of the existing targets passed in, only the first is cloned for editing. The
 * caller must subscribe to NavigationListNeeded before the form loads, since that supplies the
 * document list. OK reads the selected tab's tag to build a new target into ResultValue, Cancel
 * leaves it as passed in, and Remove Links sets it to null with an OK result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor
{
    public partial class NavigationPropertyEditorForm : ch.AlraBex.Lantaria.Old.LantariaForm
    {
        public NavigationPropertyEditorForm()
        {
            InitializeComponent();
        }

        public NavigationPropertyEditorForm(IEnumerable<IMimicNavigationTarget> values) : this()
        {
            // An empty sequence leaves the edited value null. The clone means the caller's own
            // object is never handed back as ResultValue.
            var firstOrDefault = values.FirstOrDefault();
            m_editedValue = firstOrDefault != null ? (IMimicNavigationTarget)firstOrDefault.Clone() : null;
        }

        public IMimicNavigationTarget ResultValue
        {
            get { return m_editedValue; }
            set { m_editedValue = value; }
        }

        #region *** Private implementation ***

        #region *** Event handlers ***

        private void OnNavigationPropertyEditorFormLoad(object sender, EventArgs e)
        {
            // The tags tie each tab to a target type; HandleOkClick casts and switches on them.
            m_tabPageDocs.Tag = MimicNavigationTargetType.Document;
            m_tabPageExternalFiles.Tag = MimicNavigationTargetType.ExternalDocument;

            PrepareDocuments();
            PrepareFileExplorer();
            // Remove Links is enabled only when there is an existing target to remove.
            m_btnRemoveLinks.Enabled = m_editedValue != null;
        }

        private void PrepareDocuments()
        {
            // The event is invoked without a null check, so a handler must be attached before the
            // form loads.
            var navigationTargets = NavigationListNeeded(this,
                new ch.AlraBex.Lantaria.EventArgs<MimicNavigationTargetType>(MimicNavigationTargetType.Document));

            foreach (var item in navigationTargets)
            {
                m_listDocs.Items.Add(item);
            }
        }

        private void PrepareFileExplorer()
        {
            // Only an existing external-file target prefills the path box; a document target does
            // not preselect a list entry.
            if (m_editedValue != null && m_editedValue.TargetType == MimicNavigationTargetType.ExternalDocument)
            {
                var mimicExternalFileNavigationTarget = (MimicExternalFileNavigationTarget)m_editedValue;
                m_fileLookup.Text = mimicExternalFileNavigationTarget.FullFilePath;
            }
        }

        private void HandleOkClick(object sender, EventArgs e)
        {
            var actionSuccessful = false;
            // Document needs a selected list entry whose Tag is a MimicConfiguration, and
            // ExternalDocument needs a path to an existing file. Either one replaces the edited
            // value with a new target.
            switch ((MimicNavigationTargetType)(m_tabControl.SelectedTab.Tag))
            {
                case MimicNavigationTargetType.Document:
                    if (m_listDocs.SelectedItem != null)
                    {
                        // The cast relies on the list holding NListBoxItems as supplied through
                        // NavigationListNeeded.
                        var mimicConfiguration = ((NListBoxItem)m_listDocs.SelectedItem).Tag as MimicConfiguration;
                        if (mimicConfiguration != null)
                        {
                            m_editedValue = new MimicDocumentNavigationTarget()
                                            {
                                                MimicConfigurationId = mimicConfiguration.Id
                                            };

                            actionSuccessful = true;
                        }
                    }

                    break;

                case MimicNavigationTargetType.ExternalDocument:
                    // File.Exists returns false for empty or invalid paths, so those fall through
                    // to the error message.
                    if (File.Exists(m_fileLookup.Text))
                    {
                        m_editedValue = new MimicExternalFileNavigationTarget()
                                        {
                                            FullFilePath = m_fileLookup.Text
                                        };

                        actionSuccessful = true;
                    }

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // On failure the error is shown and the dialog stays open so the user can choose
            // again.
            if (actionSuccessful)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                LantariaMessageBox.ShowError(Properties.Resources.YouMustSelectATarget);
            }
        }

        private void HandleCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void HandleRemoveLinksClick(object sender, EventArgs e)
        {
            // A null result with DialogResult.OK lets the caller tell link removal apart from
            // Cancel.
            ResultValue = null;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #endregion

        #region *** Custom events ***

        /// <summary>
        /// Raised once per load with Document as the requested type, and the items it returns fill
        /// the documents list.
        /// </summary>
        public event NavigationPropertyEditor.NavigationListNeededHandler NavigationListNeeded;

        #endregion
    }
}
