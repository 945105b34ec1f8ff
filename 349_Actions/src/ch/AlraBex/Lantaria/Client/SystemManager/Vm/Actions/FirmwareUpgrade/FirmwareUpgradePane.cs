/*
 * Runs one wizard page of a firmware upgrade. The user picks firmware files, which are checked and
 * handed to the FirmwareUpgradeAction, and a second list shows each card component's current
 * version beside the version it would have after the upgrade. Every add or remove changes both the
 * visible file list and the action's file set, then reruns the compatibility check and rebuilds
 * the versions list. The compatibility result is stored as the error text on the file list's error
 * provider, and AllowFinish and the finish button both read that text. The action must come
 * through the public constructor before any handler runs, since every handler uses it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade
{
    internal partial class FirmwareUpgradePane : WizardContentPaneBaseOld
    {
        #region constants
        /// <summary>
        /// Pixels the file list shifts right and narrows so the error icon, aligned middle-left,
        /// has room beside it.
        /// </summary>
        private const int FILE_LIST_DISPLACEMENT = 20;
        #endregion

        #region fields
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions");
        private readonly FirmwareUpgradeAction m_firmwareUpgradeAction;
        #endregion

        #region constructor

        /// <summary>
        /// Builds the controls only. The public constructor chains here so that m_lstFiles and
        /// m_errorProvider exist before UpdateErrorState touches them.
        /// </summary>
        private FirmwareUpgradePane()
            : base(FirmwareUpgradeResources.ShortDescription, FirmwareUpgradeResources.LongDescription)
        {
            this.InitializeComponent();
        }

        public FirmwareUpgradePane(FirmwareUpgradeAction action)
            : this()
        {
            this.m_firmwareUpgradeAction = action;
            // The page may not be in a wizard dialog yet, so the finish button may not be set
            // here. OnWizardDialogChanged applies it later from the stored error text.
            this.UpdateErrorState();
            this.UpdateCardVersionsList();
        }
        #endregion

        #region eventhandlers

        public override bool Validate()
        {
            // With sensitive components, the user's Yes or No alone decides the result, and
            // base.Validate runs only in the other branch.
            if (this.m_firmwareUpgradeAction.HasSensitiveComponents)
            {
                bool selectionConfirmed = LantariaMessageBox.ShowQuestionYesNo(
                    this,
                    FirmwareUpgradeResources.DescriptorText,
                    FirmwareUpgradeResources.WarnMsg_SensitiveComponent) == DialogResult.Yes;

                return selectionConfirmed;
            }
            else
            {
                return base.Validate();
            }
        }

        public override bool AllowFinish()
        {
            // An empty error text means the last compatibility check passed. Null and "" are both
            // read as no error.
            return string.IsNullOrEmpty(this.m_errorProvider.GetError(this.m_lstFiles));
        }

        protected override void OnWizardDialogChanged()
        {
            if (this.WizardDialog!=null)
            {
                this.WizardDialog.IsFinishButtonEnabled = string.IsNullOrEmpty(this.m_errorProvider.GetError(this.m_lstFiles));
            }
        }

        /// <summary>
        /// Shows or clears the compatibility error next to the file list and enables the finish button accordingly.
        /// </summary>
        private void UpdateErrorState()
        {
            // Read before SetError changes it, so the list is shifted only when the error appears
            // or disappears. For example, Left 16 and Width 654 become 36 and 634 when an error
            // first shows, and return to 16 and 654 when it clears. Repeated calls in the same
            // state leave the geometry alone.
            bool errorDisplayed = !string.IsNullOrEmpty(this.m_errorProvider.GetError(this.m_lstFiles));
            string errorText;
            // errorText is only used when the check fails, as the tooltip of the error icon.
            if (this.m_firmwareUpgradeAction.IsCardVersionsCompatibleWithFiles(out errorText))
            {
                //No error
                this.m_errorProvider.SetError(this.m_lstFiles, null);
                //Move the displayed files to their original position if needed
                if(errorDisplayed)
                {
                    this.m_lstFiles.Left -= FILE_LIST_DISPLACEMENT;
                    this.m_lstFiles.Width += FILE_LIST_DISPLACEMENT;
                }

                if (this.WizardDialog!=null)
                {
                    this.WizardDialog.IsFinishButtonEnabled = true;
                }
            }
            else
            {
                //Display error
                this.m_errorProvider.SetIconAlignment(this.m_lstFiles, ErrorIconAlignment.MiddleLeft);
                this.m_errorProvider.SetError(this.m_lstFiles, errorText);
                //Move the displayed files to leave space for the error icon if needed
                if (!errorDisplayed)
                {
                    this.m_lstFiles.Left += FILE_LIST_DISPLACEMENT;
                    this.m_lstFiles.Width -= FILE_LIST_DISPLACEMENT;
                }
                if (this.WizardDialog!=null)
                {
                    this.WizardDialog.IsFinishButtonEnabled = false;
                }
            }
        }
    

        /// <summary>
        /// Adds (valid) entries from the selected file(s) in the file selection dialog to the local file list.
        /// </summary>
        private void OnAddFileClick(object sender, EventArgs e)
        {
            // The start folder is built as the installation folder, then Firmware/Cards, then the
            // action's FirmwareFolder. If that path does not exist, the dialog opens in its
            // nearest existing parent.
            string selectedFolder = LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.Installation).FullName;
            selectedFolder = PathEx.EnsureFinalDirectorySeparatorChar(selectedFolder);
            //Find nearest existing folder (don't start at the repository root, users can still browse up if needed)
            selectedFolder = Path.GetFullPath(selectedFolder + "Firmware" + Path.DirectorySeparatorChar + "Cards");
            selectedFolder = Path.Combine(selectedFolder, m_firmwareUpgradeAction.FirmwareFolder);
            string existingFolder = PathEx.GetExistingFolderPathPart(selectedFolder);
            if (existingFolder != selectedFolder)
            {
                _logger.Debug("FirmwareFolder {0} not found, using {1} as initial folder", selectedFolder);
            }

            OpenFileDialog fileDialog = new OpenFileDialog
            {
                InitialDirectory = existingFolder,
                Filter = this.m_firmwareUpgradeAction.FirmwareFileFilter,
                Multiselect = true
            };
            // If the dialog is cancelled, neither the lists nor the action change.
            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string fileName in fileDialog.FileNames)
                {
                    FirmwareUpgradeFile file;
                    try
                    {
                        // A file counts as invalid if its constructor throws ArgumentException or
                        // if the action rejects its card type. Throwing here sends both cases to
                        // the same error message.
                        file = new FirmwareUpgradeFile(fileName);
                        if (!m_firmwareUpgradeAction.IsCardTypeValid(file.CardType))
                        {
                            throw new ArgumentException();
                        }
                    }
                    catch (ArgumentException)
                    {
                        LantariaMessageBox.ShowError(
                            this, 
                            FirmwareUpgradeResources.DescriptorText, 
                            string.Format(FirmwareUpgradeResources.ErrorMsg_InvalidUpgradeFile, fileName)
                        );
                        // Skips only this file. The remaining selected files are still processed.
                        continue;
                    }

                    ListViewItem.ListViewSubItem targetItem = new ListViewItem.ListViewSubItem {Text = this.m_firmwareUpgradeAction.GetComponentDisplayName(file.Target)};
                    ListViewItem.ListViewSubItem itemVersion = new ListViewItem.ListViewSubItem{Text = file.Version};

                    // Tag keeps the FirmwareUpgradeFile so that removal can hand the same object
                    // back to the action.
                    ListViewItem fileItem = new ListViewItem { Text = file.FileName, Tag = file };
                    fileItem.SubItems.Add(targetItem);
                    fileItem.SubItems.Add(itemVersion);

                    // The file goes into the action and into the list together, so the two stay in
                    // step.
                    this.m_firmwareUpgradeAction.AddFile(file);
                    this.m_lstFiles.Items.Add(fileItem);
                }
                // Refreshed once after the whole selection rather than once per file.
                this.UpdateErrorState();
                this.UpdateCardVersionsList();
            }
        }
                
        /// <summary>
        /// Removes the selected file(s) from the file list.
        /// </summary>
        private void OnRemoveFileClick(object sender, EventArgs e)
        {
            if (this.m_lstFiles.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.m_lstFiles.SelectedItems)
                {
                    this.m_lstFiles.Items.Remove(item);
                    // The file is removed from the action as well as the list, using the object
                    // stored in Tag when it was added.
                    this.m_firmwareUpgradeAction.RemoveFile(item.Tag as FirmwareUpgradeFile);
                }
                this.UpdateErrorState();
                this.UpdateCardVersionsList();
            }
        }

        private void OnFilesListValidating(object sender, CancelEventArgs e)
        {
            // Reruns the compatibility check when the file list is validated, so the icon and
            // finish button match the action's current files.
            UpdateErrorState();
        }

        private void OnFilesListSelectedIndexChanged(object sender, EventArgs e)
        {
            // Remove is usable only while at least one file is selected. The designer starts it
            // disabled.
            this.m_btnRemoveFile.Enabled = (this.m_lstFiles.SelectedItems.Count > 0) ;
        }

        private void UpdateCardVersionsList()
        {
            this.m_lstCardVersions.Items.Clear();
            // Each row holds three values: display name, current version and upgraded version.
            // With zero components the list stays empty.
            string[,] comVersions = GetComponentVersions();

            for (int comId = 0; comId < comVersions.GetLength(0); comId++)
            {
                ListViewItem item = new ListViewItem
                {
                    Text = comVersions[comId, 0]
                };
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem
                {
                    Text = comVersions[comId, 1]
                };
                item.SubItems.Add(subItem);
                // The third column stays blank when nothing changes. For example, current "1.2"
                // and upgraded "1.2" show blank, while upgraded "1.3" shows "1.3".
                ListViewItem.ListViewSubItem subItem1 = new ListViewItem.ListViewSubItem
                {
                    Text = (comVersions[comId, 1] != comVersions[comId, 2]) ? comVersions[comId, 2] : ""
                };
                item.SubItems.Add(subItem1);
                m_lstCardVersions.Items.Add(item);
            }
        }

        private string[,] GetComponentVersions()
        {
            // One row per component of the action's current versions, sized from Components.Count,
            // so the loop below fills every row.
            string[,] comVersions = new string[m_firmwareUpgradeAction.CurrentVersions.Components.Count, 3];
            int componentIndex = 0;

            foreach (XnpDeviceVersions.Component component in m_firmwareUpgradeAction.CurrentVersions.Components)
            {
                comVersions[componentIndex, 0] = m_firmwareUpgradeAction.GetComponentDisplayName(component.Id);
                comVersions[componentIndex, 1] = component.Version;
                // GetUpgradedVersion is given the component's current version along with its Id,
                // and its result goes into the third column.
                comVersions[componentIndex, 2] = m_firmwareUpgradeAction.GetUpgradedVersion(component.Id, component.Version);
                componentIndex++;
            }
            return comVersions;
        }
        #endregion
    }
}
