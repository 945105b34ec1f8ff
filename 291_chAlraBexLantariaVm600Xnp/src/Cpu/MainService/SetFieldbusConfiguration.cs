/*
 * Writes a fieldbus configuration to the CPU at an endpoint with a "writeConfig" operation. The
 * operation keeps the bytes, reports their length as DataSize and sends them in SendData. Any
 * status other than Success raises ProtocolException carrying the returned data. The response type
 * adds nothing beyond CpuResponse.
 */
using System.Net;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.MainService
{
  public static class SetFieldbusConfiguration
  {
    public static void Execute(IPEndPoint endPoint, byte[] fileContent)
    {
      var operation = new WriteFieldbusConfigurationOperation(fileContent);
      var response = operation.Execute(endPoint);
      if (response.Status != CommandStatus.Success)
      {
        throw new ProtocolException(response.Status, response.ReturnedData);
      }
    }
  }

  internal class WriteFieldbusConfigurationOperation : CpuCommunicator<WriteFieldbusConfigurationResponse>
  {
    private const string COMMAND_NAME = "writeConfig";

    protected override string CommandName => COMMAND_NAME;
    private readonly byte[] _fileContent;
    protected override int DataSize => _fileContent.Length;

    public WriteFieldbusConfigurationOperation(byte[] fileContent)
    {
      // A null fileContent becomes an empty array, so DataSize and SendData both see length 0
      // instead of throwing.
      _fileContent = fileContent ?? new byte[0];
    }

    protected override void SendData(Socket socket)
    {
      socket.Send(_fileContent);
    }

    protected override WriteFieldbusConfigurationResponse CreateResponse(byte[] data, CommandStatus status)
    {
      return new WriteFieldbusConfigurationResponse(data, status);
    }
  }

  internal class WriteFieldbusConfigurationResponse : CpuResponse
  {
    public WriteFieldbusConfigurationResponse(byte[] data, CommandStatus status)
      : base(data, status)
    {
    }
  }
}
