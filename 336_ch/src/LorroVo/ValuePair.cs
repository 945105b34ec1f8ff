using System.Net.Sockets;
using LantariaModbusServer.Common;
using LantariaModbusServer.Common.Model;
using LantariaModbusServer.DataAccessLayer;
using LantariaModbusServer.Utils;

namespace LorroVo
{
    /// <summary>
    /// Mutable value type: assignment copies both fields, so changes to a copy don't reach the
    /// original.
    /// </summary>
    internal struct ValuePair
    {
        public int First;
        public int Second;
    }
}
