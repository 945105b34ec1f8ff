using Lantaria.Telvodex.Modbus;
using LantariaSystem;
using System.IO.Ports;
using System.Net.Sockets;
using LantariaSystem.UtilityClass;
using LantariaSystem.DataModel;
namespace Lantaria.Telvodex.Modbus
{
    /// <summary>
    /// Mutable value type: assigning or passing it copies both fields, not a reference.
    /// </summary>
    internal struct IntPair
    {
        public int First ;
        public int Second ;
    }
}
