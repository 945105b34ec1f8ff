/*
 * Fetches the device's full debug information as a compressed file, returned as bytes for the base
 * save-diagnostics action. It sends one request over a socket connected to the device's main
 * network service. The response status then decides between returning the file bytes and throwing
 * an XnpException. The node is checked to be a TelvodexDeviceNode before any connection is made.
 */
using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetDebugInfo;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDiagnosticsInfo
{
    /// <summary>
    ///     Save whole device debug information to file.
    /// </summary>
    internal class TelvodexSaveDiagnosticsInfoAction : SaveDiagnosticsInfoAction
    {
        /// <summary>
        /// Response status codes: 1 returns the file, 2 becomes an InvalidArgument error, and every
        /// other value becomes UnexpectedAnswer.
        /// </summary>
        private const int StatusCompleted = 1;
        private const int StatusInvalidParameter = 2;

        /// <summary>
        ///     Constructor of <see cref="TelvodexSaveDiagnosticsInfoAction" />.
        /// </summary>
        public TelvodexSaveDiagnosticsInfoAction(ISystemManagerNode node) : base(node)
        {
        }

        /// <summary>
        ///     Retrieves device debug information as a compressed file.
        /// </summary>
        /// <param name="node">
        ///     The node.
        /// </param>
        /// <returns>
        ///     byte[] array of the compress file.
        /// </returns>
        protected override byte[] GetDiagnosticsInformation(ISystemManagerNode node)
        {
            // Create output array
            byte[] file;

            // The using block disposes the socket on return and also when the switch throws.
            using (var socket = TelvodexCardNetworkNodeServiceExtensions.GetConnectedSocket(CheckAndCastNode(node).NetworkNode.MainService))
            {
                // default(TimeSpan) passes TimeSpan.Zero as the timeout argument.
                var response =
                    socket.ExecuteRequest<GetDebugInfoResponseTelvodexMessage>(
                        new GetDebugInfoRequestTelvodexMessage(), default(TimeSpan));

                switch (response.StatusId)
                {
                    case StatusCompleted:
                        file = response.TagGzFile;
                        break;

                    case StatusInvalidParameter:
                        throw new XnpException(XnpErrorCode.InvalidArgument, "Invalid command parameter.");

                    default:
                        throw new XnpException(XnpErrorCode.UnexpectedAnswer, "Unknown Error.");
                }
            }
            // Only reached through the StatusCompleted case, so file is always assigned here.
            return file;
        }

        private static TelvodexDeviceNode CheckAndCastNode(ISystemManagerNode node)
        {
            // A null node throws ArgumentNullException and any other node type throws
            // NotSupportedException, so the cast below never yields null.
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            if (!(node is TelvodexDeviceNode))
            {
                throw new NotSupportedException();
            }

            return node as TelvodexDeviceNode;
        }
    }
}
