/*
 * Sends a reboot request to each card given to the constructor, one card after another. For each
 * card it first checks that the card's system-config UDP service is reachable, then sends a
 * request carrying the card's serial number to that service's broadcast end point and waits for a
 * typed response. Status 1 counts as success, 2 raises an XnpException naming the card, and any
 * other status raises NotSupportedException. An exception for one card stops the run, so later
 * cards are not contacted.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.RebootCard;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.RebootCard;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.XnpDataProvider.Calls.RebootCard
{
    /// <summary>
    /// RebootCardCall class
    /// </summary>

    internal class RebootCardCall
    {
        /// <summary>
        /// The array passed to the constructor, held as given; with no arguments it is empty and
        /// Execute does nothing.
        /// </summary>
        private readonly TelvodexDeviceNode[] _cards;

        /// <summary>
        /// Create an instance of RebootCardCall using XNP provider with the specified cards.
        /// </summary>
        public RebootCardCall( params TelvodexDeviceNode[] cards )
        {
            _cards = cards;
        }

        /// <summary>
        /// Reboot the supplied Cpu-R cards.
        /// </summary>
        public void Execute()
        {
            RebootCards( _cards );
        }

        private static void RebootCards( IEnumerable<TelvodexDeviceNode> cards )
        {
            foreach ( var card in cards )
            {
                // Cards are handled in order and nothing is caught here, so the first failing card
                // ends the loop.
                RebootCard( card );
            }
        }

        private static void RebootCard( TelvodexDeviceNode card )
        {
            // Check reachability.
            if ( !card.NetworkNode.SysConfigUdpService.IsReachable() )
            {
                throw new InvalidOperationException( $"Card not reachable." );
            }

            // Send execute message.
            using ( var socket = new XnpUdpSocket( TelvodexMessageFactory.TelvoDexResponseFactory ) )
            {
                socket.IgnoreUnexpectedAnswer = true;
                // The card is identified by its serial number inside the message, because the
                // request goes to a broadcast end point rather than to one card's address.
                var response = socket.ExecuteRequest<RebootCardResponseTelvodexMessage>(
                    new RebootCardRequestTelvodexMessage(
                        card.NetworkNode.SerialNumber ),
                    card.NetworkNode.SysConfigUdpService.GetBroadcastEndPoint() );

                // Only status 1 lets the method return normally; each socket is disposed when the
                // using block ends, including when an exception is thrown.
                switch ( response.StatusId )
                {
                    case 1: //OK
                        break;
                    case 2: //Error
                        throw new XnpException( XnpErrorCode.Unknown,
                            $"{string.Format( RebootCardResources.ErrorMsg_Failed, card.Text )}" );
                    default:
                        throw new NotSupportedException( $"StatusId ({response.StatusId}) not supported." );
                }
            }
        }
    }
}
