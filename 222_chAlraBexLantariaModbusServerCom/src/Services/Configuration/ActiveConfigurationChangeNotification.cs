/*
 * Declares an empty protobuf contract, so the serialized message carries no data fields.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

[ProtoContract]
public class ActiveConfigurationChangeNotification
{
}
