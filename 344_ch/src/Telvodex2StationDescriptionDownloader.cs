/*
 * Downloads a card's general station description over its main TCP service and writes the bytes to
 * FileName. FileName must be set before Execute. The socket is opened and disposed inside
 * GetGeneralStationDescription, and the file is opened only after the download has returned, so a
 * failed download leaves any existing file untouched.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.Belrevia;
using ch.AlraBex.Lantaria.Xnp.Belrevia.V2;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties;
using ch.AlraBex.Lantaria.Xnp.V2;

internal class Telvodex2StationDescriptionDownloader
{
	private readonly Telvodex2DeviceNode _device;

	public string FileName { get; set; }

	public Telvodex2StationDescriptionDownloader(Telvodex2DeviceNode device)
	{
		_device = device;
	}

	public void Execute()
	{
		DownloadFile(FileName, GetGeneralStationDescription(_device));
	}

	protected System.Net.IPEndPoint? GetEndPoint(ISystemManagerNode node)
	{
		// The node is cast without a check, so passing a node that is not a Telvodex2DeviceNode throws
		// InvalidCastException.
		return ((Telvodex2DeviceNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
	}

	protected IXnpMessageFactory GetMessageFactory()
	{
		return Telvodex2MessageFactory.ResponseFactory;
	}

	protected byte[] GetGeneralStationDescription(ISystemManagerNode node)
	{
		using XnpTcpSocket xnpTcpSocket = new XnpTcpSocket(GetMessageFactory());
		System.Net.IPEndPoint? endPoint = GetEndPoint(node);
		// A null end point means no end point of the main service answered. The message names the
		// node by its Text.
		if (endPoint == null)
		{
			throw new InvalidOperationException(KKRUKGYQPI.SEQUGERPPM(14129) + node.Text + KKRUKGYQPI.SEQUGERPPM(14155));
		}
		xnpTcpSocket.Connect(endPoint);
		return global::ch.AlraBex.Lantaria.Xnp.Belrevia.V2.GetGeneralStationDescription.GetGeneralStationDescription.Execute(xnpTcpSocket);
	}

	private static void DownloadFile(string fileName, byte[] fileContent)
	{
		using SafeFinalizerFileStream safeFinalizerFileStream = new SafeFinalizerFileStream(fileName, FileMode.Create, FileAccess.Write);
		safeFinalizerFileStream.Write(fileContent, 0, fileContent.Length);
		safeFinalizerFileStream.Flush();
	}
}
