using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetDebugInfo
{
    /// <summary>
    /// Message to request the debug data from the cpu-R
    /// 
    /// By Host to TelvoDex Command: GET_DEBUG_INFO
    /// </summary>
    public class GetDebugInfoRequestTelvodexMessage : TelvodexMessage
    {
        /// <summary>
        /// Create the request.
        /// </summary>
        public GetDebugInfoRequestTelvodexMessage()
        {
            // No sections are added; the command id alone makes the request.
            CommandResponseId = (ushort)TelvodexCommandId.GetDebugInfo;
            StatusId = 0;
            
        }
    }
}
