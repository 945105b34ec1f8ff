using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade.Panes
{
    internal partial class FirmwareUpgradePane : Forms.Wizard.WizardUserControl
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FirmwareUpgradePane));

        private readonly IMpc4g2FirmwareUpgrader _firmwareUpgradeAction;

        public FirmwareUpgradePane([NotNull] IMpc4g2FirmwareUpgrader action)
        {
            InitializeComponent();

            _firmwareUpgradeAction = action;

            AllowNext = false;
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            string firmwareFolder = Path.Combine(LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.Installation).FullName, "Firmware", _firmwareUpgradeAction.FirmwareFolder);

            using (var fileDialog = new OpenFileDialog
            {
                InitialDirectory = PathEx.GetExistingFolderPathPart(firmwareFolder),
                Filter = _firmwareUpgradeAction.FirmwareFileFilter
            })
            {
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    _textBoxFirmwareFile.Text = fileDialog.FileName;
                    AllowNext = LoadFirmware(fileDialog.FileName);
                }
            }
        }

        private bool LoadFirmware(string fileName)
        {
            _listViewModules.Items.Clear();

            try
            {
                _firmwareUpgradeAction.Firmware = new Mpc4g2DeviceFirmware(fileName);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to read firmware file {0}", fileName);
                _firmwareUpgradeAction.Firmware = null;
                LantariaMessageBox.ShowError(this, FirmwareUpgradeResources.InvalidFirmwareFile);
                return false;
            }

            if (!_firmwareUpgradeAction.IsModuleTypeCompatibleWithFirmware(out var errorMessage))
            {
                LantariaMessageBox.ShowError(this, errorMessage);
                return false;
            }

            if (!_firmwareUpgradeAction.TryGetFirmwareVersions(out var deviceVersions, out var modulesWhereGettingFirmwareVersionFailed))
            {
                LantariaMessageBox.ShowError(this, string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformationForModules, string.Join(", ", modulesWhereGettingFirmwareVersionFailed.Select(m => m.Text))));
                return false;
            }

            var compatible = true;
            foreach (var (deviceNode, versions) in deviceVersions)
            {
                var component = versions.Components.FirstOrDefault(c => ModuleVersions.TryGetComponentIdFromXmlId(c.Id, out var id) && id.HasValue && ModuleVersions.CanUpdate(id.Value, _firmwareUpgradeAction.Firmware));
                var item = new ListViewItem(deviceNode.Text);
                item.SubItems.Add(string.Format(FirmwareUpgradeResources.FirmwareUpgradePane_FromVersionToVersion, component?.Version, _firmwareUpgradeAction.Firmware.Pnr));

                if (!_firmwareUpgradeAction.IsModuleVersionCompatibleWithFirmware(versions, out errorMessage))
                {
                    item.SubItems.Add(errorMessage);
                    compatible = false;
                }

                _listViewModules.Items.Add(item);
            }

            return compatible;
        }
    }
}
