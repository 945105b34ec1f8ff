/*
 * Response to the configuration read that exposes the reply payload as UTF-8 text.
 */
using System.Text;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.GetFieldbusConfiguration
{
    //--------------------------------------------------------------------------------
    class GetFieldbusConfigurationResponse : RpcResponse
    {
        readonly string m_fileContent;

        //--------------------------------------------------------------------------------
        public string FileContent => m_fileContent;

        //--------------------------------------------------------------------------------
        public GetFieldbusConfigurationResponse(byte[] data, CommandStatus status) : base(data, status)
        {
            // Decodes the same bytes that the base class decodes into ReturnedData, so FileContent
            // and ReturnedData hold equal text.
            m_fileContent = Encoding.UTF8.GetString(data);
        }
    }
}
