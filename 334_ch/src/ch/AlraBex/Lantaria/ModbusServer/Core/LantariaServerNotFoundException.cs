using System;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    public class LantariaServerNotFoundException : Exception
    {
        public LantariaServerNotFoundException(string message)
            : base(message)
        {
        }
    }
}
