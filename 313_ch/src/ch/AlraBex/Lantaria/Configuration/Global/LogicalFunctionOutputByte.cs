/*
 * Pairs a DMS module with a logical function type. The constructor rejects a null module, yet both
 * properties remain publicly settable afterwards.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Global
{
    public class LogicalFunctionOutputByte
    {
        public Dms.DmsModule Module { get; set; }

        public Dms.LogicalFunctionType LogicalFunctionType { get; set; }

        public LogicalFunctionOutputByte(Dms.DmsModule module, Dms.LogicalFunctionType logicalFunctionType)
        {
            if (module == null)
            {
                throw new ArgumentNullException("module");
            }
            Module = module;
            LogicalFunctionType = logicalFunctionType;
        }

    }
}
