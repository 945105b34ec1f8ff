/*
 * Reads the fieldbus configuration from the CPU at an endpoint by running a "readConfig" operation
 * through CpuCommunicator. The operation sends an empty payload, and its response decodes the
 * returned bytes as UTF-8 into FileContent. Execute turns that text back into UTF-8 bytes on
 * success. It returns an empty array when the file is not found and throws ProtocolException for
 * any other status.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.MainService
{
  public static class GetFieldbusConfiguration
  {
    public static byte[] Execute(IPEndPoint endPoint)
    {
      var operation = new ReadFieldbusConfigurationOperation();
      var response = operation.Execute(endPoint);
      switch (response.Status)
      {
        case CommandStatus.Success:
          return Encoding.UTF8.GetBytes(response.FileContent);

        case CommandStatus.FileNotFound:
          // A missing file is not treated as an error, so callers cannot tell it apart from an
          // empty configuration file.
          return new byte[0];

        default:
          throw new ProtocolException(response.Status, response.ReturnedData);
      }
    }
  }

  internal class ReadFieldbusConfigurationOperation : CpuCommunicator<ReadFieldbusConfigurationResponse>
  {
    private const string COMMAND_NAME = "readConfig";

    protected override string CommandName => COMMAND_NAME;

    /// <summary>
    /// Zero matches the empty array that SendData sends.
    /// </summary>
    protected override int DataSize => 0;

    protected override void SendData(Socket connectedSocket)
    {
      connectedSocket.Send(new byte[0]);
    }

    protected override ReadFieldbusConfigurationResponse CreateResponse(byte[] data, CommandStatus status)
    {
      return new ReadFieldbusConfigurationResponse(data, status);
    }
  }

  internal class ReadFieldbusConfigurationResponse : CpuResponse
  {
    public string FileContent { get; }

    public ReadFieldbusConfigurationResponse(byte[] data, CommandStatus status)
      : base(data, status)
    {
      FileContent = Encoding.UTF8.GetString(data);
    }
  }
}
