using System.Net;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.MainService
{
  public static class FileNames
  {
    public const string CYMEDOR_FILE = "cymedor.vsc.gz";

    public const string CARD_ACQUISITION_SERVER_CONFIG_FILE = "cardAcquisitionServer.vme.gz";
  }

  public static class GetFile
  {
    public static byte[] Execute(IPEndPoint endPoint, string fileName)
    {
      var response = new ReadFileOperation(fileName).Execute(endPoint);
      switch (response.Status)
      {
        case CommandStatus.Success:
          return response.FileContent;

        case CommandStatus.FileNotFound:
          return new byte[0];

        default:
          throw new ProtocolException(response.Status, response.ReturnedData);
      }
    }
  }

  public static class SetFile
  {
    public static void Execute(IPEndPoint endPoint, string fileName, byte[] fileContent)
    {
      var response = new WriteFileOperation(fileName, fileContent).Execute(endPoint);
      if (response.Status != CommandStatus.Success)
      {
        throw new ProtocolException(response.Status, response.ReturnedData);
      }
    }
  }

  public static class Reconfigure
  {
    public static void Execute(IPEndPoint endPoint)
    {
      var response = new ReconfigureOperation().Execute(endPoint);
      if (response.Status != CommandStatus.Success)
      {
        throw new ProtocolException(response.Status, response.ReturnedData);
      }
    }
  }

  internal class ReadFileOperation : CpuCommunicator<ReadFileResponse>
  {
    private const string COMMAND_NAME_PATTERN = "readFile:{0}";

    private readonly string _fileName;

    protected override string CommandName => string.Format(COMMAND_NAME_PATTERN, _fileName);

    protected override int DataSize => 0;

    public ReadFileOperation(string fileName)
    {
      _fileName = fileName;
    }

    protected override void SendData(Socket connectedSocket)
    {
      connectedSocket.Send(new byte[0]);
    }

    protected override ReadFileResponse CreateResponse(byte[] data, CommandStatus status)
    {
      return new ReadFileResponse(data, status);
    }
  }

  internal class ReadFileResponse : CpuResponse
  {
    public byte[] FileContent { get; }

    public ReadFileResponse(byte[] data, CommandStatus status)
      : base(data, status)
    {
      FileContent = data;
    }
  }

  internal class WriteFileOperation : CpuCommunicator<WriteFileResponse>
  {
    private const string COMMAND_NAME_PATTERN = "writeFile:{0}";

    private readonly string _fileName;

    private readonly byte[] _data;

    protected override string CommandName => string.Format(COMMAND_NAME_PATTERN, _fileName);

    protected override int DataSize => _data.Length;

    public WriteFileOperation(string fileName, byte[] fileContent)
    {
      _fileName = fileName;
      _data = fileContent ?? new byte[0];
    }

    protected override void SendData(Socket connectedSocket)
    {
      connectedSocket.Send(_data);
    }

    protected override WriteFileResponse CreateResponse(byte[] data, CommandStatus status)
    {
      return new WriteFileResponse(data, status);
    }
  }

  internal class WriteFileResponse : CpuResponse
  {
    public WriteFileResponse(byte[] data, CommandStatus status)
      : base(data, status)
    {
    }
  }

  internal class ReconfigureOperation : CpuCommunicator<ReconfigureResponse>
  {
    private const string COMMAND_NAME = "reconfigure";

    protected override string CommandName => COMMAND_NAME;

    protected override int DataSize => 0;

    protected override void SendData(Socket connectedSocket)
    {
      connectedSocket.Send(new byte[0]);
    }

    protected override ReconfigureResponse CreateResponse(byte[] data, CommandStatus status)
    {
      return new ReconfigureResponse(data, status);
    }
  }

  internal class ReconfigureResponse : CpuResponse
  {
    public ReconfigureResponse(byte[] data, CommandStatus status)
      : base(data, status)
    {
    }
  }
}
