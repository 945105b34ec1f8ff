/*
 * Reads a device's general station description over an Xnp TCP connection and saves the returned
 * bytes to a file. Execute fetches the description first, from the first responding endpoint of
 * the node's main service. It then writes the bytes to FileName, which the caller must set
 * beforehand. The socket is disposed before the file is written.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.DownloadGsdFile.Xmsi
{
    internal class DownloadGsdFileAction
    {
        private readonly DmsModuleNode _device;

        public string FileName { get; set; }

        public DownloadGsdFileAction(DmsModuleNode device)
        {
            this._device = device;
        }

        public void Execute()
        {
            DownloadFile(this.FileName, GetGeneralStationDescription(this._device));
        }

        protected System.Net.IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // The cast means any node that is not a DmsModuleNode throws InvalidCastException. The
            // caller treats a null endpoint as the node being unreachable.
            return ((DmsModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected IXnpMessageFactory GetMessageFactory()
        {
            return ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService.XmsiMessageFactory.ResponseFactory;
        }

        private byte[] GetGeneralStationDescription(ISystemManagerNode node)
        {
            using (var socket = new XnpTcpSocket(this.GetMessageFactory()))
            {
                var endPoint = this.GetEndPoint(node);

                // The descriptor catches this InvalidOperationException and replaces it with the
                // localized module-inaccessible message.
                if (endPoint == null)
                {
                    throw new System.InvalidOperationException("Node " + node.Text + " is not available on network");
                }

                socket.Connect(endPoint);

                return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetGeneralStationDescription.GetGeneralStationDescription.Execute(socket);
            }
        }

        private static void DownloadFile(string fileName, byte[] fileContent)
        {
            // FileMode.Create replaces an existing file at the chosen path instead of appending to
            // it.
            using (var fs = new SafeFinalizerFileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                fs.Write(fileContent, 0, fileContent.Length);
                fs.Flush();
            }
        }
    }
}
