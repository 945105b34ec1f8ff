/*
 * Response to a file read that keeps the received bytes as file content, next to the base class's
 * UTF-8 text of the same bytes.
 */
namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.GetFile
{
    //--------------------------------------------------------------------------------
    class GetFileResponse : RpcResponse
    {
        readonly byte[] m_fileContent;

        //--------------------------------------------------------------------------------
        public byte[] FileContent => m_fileContent;
        
        //--------------------------------------------------------------------------------
        public GetFileResponse(byte[] data, CommandStatus status) : base(data, status)
        {
            // Stores the array reference it was given, not a copy.
            m_fileContent = data;
        }
    }
}
