/*
 * Event data for one packet of results from a historical request. It is generic over the item
 * type, which must be a reference type implementing ILantariaItem. Each packet carries the request
 * id, the items, decimation information, a packet identifier and a packet number, all stored as
 * passed and read-only.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class HistoricalItemReceivedEventArgs<T>:EventArgs where T:class, Common.Configuration.Items.ILantariaItem
    {
        public Guid RequestId { get;}
        public IEnumerable<T> Items { get;}
        public IEnumerable<DecimationInformation> DecimationInformation { get;}
        public DataPacketIdentifier PacketId { get;}
        public int PacketNumber { get;}

        public HistoricalItemReceivedEventArgs(Guid requestId, IEnumerable<T> items, IEnumerable<DecimationInformation> decimationInformation,DataPacketIdentifier packetId, int packetNumber)
        {
            RequestId = requestId;
            Items = items;
            DecimationInformation = decimationInformation;
            PacketId = packetId;
            PacketNumber = packetNumber;
        }
    }
}
