/*
 * Saves a card's serial number and MAC address to a text file chosen by the user. Execute asks for
 * a path, then starts a device info getter and blocks until the getter reports versions containing
 * the MAC address entry or the timeout passes. The event handler stores the MAC in a field and
 * signals the wait handle, which is how the result crosses from the getter's callback back to the
 * waiting call. Errors and success are reported through message boxes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;

internal class SaveDeviceLicensingInfo
{
	/// <summary>
	/// Milliseconds to wait for the MAC address before giving up.
	/// </summary>
	public const Int32 DATA_ACQUISITION_TIMEOUT = 10000;

	public IMpc4g2DeviceNode DeviceNode { get; }

	/// <summary>
	/// Signalled by the event handler once the MAC address has been stored in _macAddress.
	/// </summary>
	private readonly ManualResetEvent _dataAcquisitionWaitEvent = new (false);
	private String _macAddress;

	public SaveDeviceLicensingInfo(IMpc4g2DeviceNode deviceNode)
	{
		this.DeviceNode = deviceNode;
	}

	public void Execute()
	{
		// Cancelling the dialog ends the action without any device access or message.
		if (this.AskForPath(out string fileInfoPath))
		{
			try
			{
				// False means the timeout elapsed without a version report containing the MAC
				// address.
				if (this.RetrieveMacAddress())
				{
					this.SaveInformation(fileInfoPath);
					this.ShowConfirmation();
				}
				else
				{
                    this.ShowError(SaveDeviceLicensingInfoResources.UnableToRetrieveCardInfo);
                }
			}
			catch (Exception ex)
			{
				this.ShowError(ex.Message);
			}
		}
	}

	// Private

	private Boolean RetrieveMacAddress()
	{
        DeviceInfoGetter infoGetter;
		// The getter type depends on the concrete node class; other node types throw
		// NotSupportedException, which Execute shows as an error.
		switch (this.DeviceNode)
		{
			case ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Mpc4g2StandardNode _:
				infoGetter = new Mpc4g2StandardDeviceInfoGetter(this.DeviceNode.NetworkNode.MainService.EndPoints, Mpc4g2MessageFactory.ResponseFactory, this.DeviceNode.NetworkNode.SerialNumber);
				break;
			case ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Sil.VMMon4g2Sil.VMMon4g2SilNode _:
				infoGetter = new Mpc4g2SilDeviceInfoGetter(this.DeviceNode.NetworkNode.MainService.EndPoints, Mpc4g2MessageFactory.ResponseFactory, this.DeviceNode.NetworkNode.SerialNumber);
                break;
            default:
                throw new NotSupportedException();
		}
		// Subscribing before starting ensures a report that arrives immediately is not missed.
		infoGetter.DeviceVersionsReceived += this.OnInfoGetterDeviceVersionsReceived;
		try
		{
			infoGetter.StartGettingInformation();
			// Blocks the calling thread for up to DATA_ACQUISITION_TIMEOUT milliseconds.
			return this._dataAcquisitionWaitEvent.WaitOne(DATA_ACQUISITION_TIMEOUT);
		}
		finally
		{
			// Unsubscribe and dispose in all outcomes, including timeout and exceptions, so the
			// getter stops calling back.
			infoGetter.DeviceVersionsReceived -= this.OnInfoGetterDeviceVersionsReceived;
			infoGetter.Dispose();
		}
	}

	private void OnInfoGetterDeviceVersionsReceived(DeviceInfoGetter sender, EventArgs<XnpDeviceVersions> args)
	{
		// Reports without the MAC address entry are ignored, so the wait continues until one with
		// it arrives or time runs out.
		if (args.Data.Components.Contains(ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2MacAddr)))
		{
			this._macAddress = args.Data.Components[ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2MacAddr)].Version;
			this._dataAcquisitionWaitEvent.Set();
		}
	}

	private void SaveInformation(String fileInformationPath)
	{
		// Writes two lines, e.g. "Snr: 1234" and "MacAddress: ..." from the node's serial number
		// and the stored MAC.
		File.WriteAllLines(fileInformationPath, new String[] {
			$"Snr: {this.DeviceNode.NetworkNode.SerialNumber}",
			$"MacAddress: {this._macAddress}"
		});
	}

	private Boolean AskForPath(out String fileInfoPath)
	{
		var saveFileDialog = new System.Windows.Forms.SaveFileDialog
		{
			Filter = SaveDeviceLicensingInfoResources.InfoFileFilter,
			FileName = String.Format(SaveDeviceLicensingInfoResources.DefaultName, this.DeviceNode.NetworkNode.SerialNumber)
		};
		if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			fileInfoPath = saveFileDialog.FileName;
			return true;
		}
		else
		{
			fileInfoPath = null;
            return false;
        }
	}

	private void ShowError(String error)
	{
		LantariaMessageBox.ShowError(error);
	}

	private void ShowConfirmation()
	{
		LantariaMessageBox.ShowInformation(String.Format(SaveDeviceLicensingInfoResources.Confirmation, this.DeviceNode.Text));
	}
}
