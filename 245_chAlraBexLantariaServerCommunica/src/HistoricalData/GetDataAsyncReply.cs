/*
 * Carries one packet of data items plus decimation information, tagged with a DataPacketIdentifier
 * and an int packet number, as a protobuf-net message under field tags 1 to 4.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;

[ProtoContract]
public class GetDataAsyncReply
{
    [ProtoMember(1)]
    public IEnumerable<ILantariaDataItem> Data { get; private set; }
    [ProtoMember(2)]
    public IEnumerable<DecimationInformation> DecimationInformation { get; private set; }
    [ProtoMember(3)]
    public DataPacketIdentifier PacketIdentifier { get; private set; }
    [ProtoMember(4)]
    public int PacketNumber { get; private set; }

    private GetDataAsyncReply () { }

    /// <summary>
    /// All four values are stored as given; neither sequence is checked for null, and the packet
    /// number has no range check.
    /// </summary>
    public GetDataAsyncReply (IEnumerable<ILantariaDataItem> data, IEnumerable<DecimationInformation> decimationInformation, DataPacketIdentifier packetIdentifier, int packetNumber)
    {
        Data = data;
        DecimationInformation = decimationInformation;
        PacketIdentifier = packetIdentifier;
        PacketNumber = packetNumber;
    }
}
