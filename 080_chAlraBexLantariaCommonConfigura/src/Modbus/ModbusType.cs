namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    /// <summary>
    /// Values are implicit and follow declaration order, so adding or moving a member shifts every
    /// later number. Its numbering differs from DigitalDataType, so convert by member name, never
    /// by number.
    /// </summary>
    public enum ModbusType
    {
        /// <summary>
        /// 1 bit
        /// </summary>
        Bit = 0,

        /// <summary>
        /// 8 bits unsigned integer
        /// </summary>
        Byte,

        /// <summary>
        /// 8 bits signed integer
        /// </summary>
        SByte,

        /// <summary>
        /// 16 bits signed integer
        /// </summary>
        Int16,

        /// <summary>
        /// 16 bits unsigned integer
        /// </summary>
        UInt16,

        /// <summary>
        /// 32 bits signed integer
        /// </summary>
        Int32,

        /// <summary>
        /// 32 bits unsigned integer
        /// </summary>
        UInt32,

        /// <summary>
        /// 64 bits signed integer
        /// </summary>
        Int64,

        /// <summary>
        /// 64 bits unsigned integer
        /// </summary>
        UInt64,

        /// <summary>
        /// 32 bits floating-point
        /// </summary>
        Single,

        /// <summary>
        /// 64 bits floating-point
        /// </summary>
        Double,

        /// <summary>
        /// 16 bits signed integer for CPUM/MPC4
        /// </summary>
        Int16ForCpumMpc4,
    }
}
