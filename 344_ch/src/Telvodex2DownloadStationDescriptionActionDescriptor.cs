using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

internal class Telvodex2DownloadStationDescriptionActionDescriptor : BaseVmActionDescriptor
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Telvodex2DownloadStationDescriptionActionDescriptor));

	public override string Text => Telvodex2StationDescriptionResources.DescriptorText;

	public override Image Icon => Telvodex2StationDescriptionResources.DescriptorIcon;

	public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;

	public override bool IsMultiNodeAction => false;

	public override int SortIndex => 2;

	public static int MinimumCommandSetVersion => 2;

	public Telvodex2DownloadStationDescriptionActionDescriptor()
		: base("DownloadStationDescriptionTelvodex2")
	{
	}

	public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
	{
		Telvodex2DeviceNode node = BaseActionDescriptorOld.ExtractNode<Telvodex2DeviceNode>(nodes);
		if (node == null)
		{
			return;
		}
		try
		{
			string fileExtension = Telvodex2StationDescriptionResources.FileExtension;
			SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				Filter = string.Format(Telvodex2StationDescriptionResources.FileFilter, fileExtension, fileExtension),
				FileName = Telvodex2StationDescriptionResources.FileName
			};
			if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
			{
				Telvodex2StationDescriptionDownloader downloader = new Telvodex2StationDescriptionDownloader(node);
				downloader.FileName = saveFileDialog.FileName;
				downloader.Execute();
				LantariaMessageBox.ShowInformation(owner, Telvodex2StationDescriptionResources.SuccessMessageBoxTitle, Telvodex2StationDescriptionResources.SuccessMessage);
			}
		}
		catch (InvalidOperationException exception)
		{
			_logger.Error(exception);
			throw new ApplicationException(Telvodex2StationDescriptionResources.ErrorMsg_CardInaccessible);
		}
		catch (XnpException exception)
		{
			_logger.Error(exception);
			switch (exception.ErrorCode)
			{
			case XnpErrorCode.RequestReceiveTimeout:
				throw new ApplicationException(Telvodex2StationDescriptionResources.ErrorMsg_RequestTimeout);
			case XnpErrorCode.ConnectionRefused:
				throw new ApplicationException(Telvodex2StationDescriptionResources.ErrorMsg_CardRefuseConnection);
			default:
				throw;
			}
		}
	}
}
