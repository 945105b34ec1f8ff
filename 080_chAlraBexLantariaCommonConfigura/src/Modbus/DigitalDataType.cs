namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    /// <summary>
    /// The numbers do not follow the order of the members, so never renumber a member; the numbers
    /// are the stored values.
    /// </summary>
    public enum DigitalDataType
    {
        /// <summary>
        /// 8 bits signed integer
        /// </summary>
        SByte = 8,

        /// <summary>
        /// 8 bits unsigned integer
        /// </summary>
        Byte = 4,

        /// <summary>
        /// 16 bits signed integer
        /// </summary>
        Int16 = 7,

        /// <summary>
        /// 16 bits unsigned integer
        /// </summary>
        UInt16 = 3,

        /// <summary>
        /// 32 bits signed integer
        /// </summary>
        Int32 = 6,

        /// <summary>
        /// 32 bits unsigned integer
        /// </summary>
        UInt32 = 2,

        /// <summary>
        /// 32 bits floating-point
        /// </summary>
        Single = 0,

        /// <summary>
        /// 64 bits signed integer
        /// </summary>
        Int64 = 5,

        /// <summary>
        /// 64 bits unsigned integer
        /// </summary>
        UInt64 = 1,

        /// <summary>
        /// 64 bits floating-point
        /// </summary>
        Double = 9,

        /// <summary>
        /// 1 bit
        /// </summary>
        Bit = 10,

        /// <summary>
        /// 16 bits signed integer for CPUM/MPC4
        /// </summary>
        Int16Mpc4 = 11,

        DigitalMask16 = 12,

        Int24 = 13,

        Half = 14,

        AsciiString = 15,

        Real32MilStd1750A = 16,

        FixedPoint32 = 17,

        FixedPoint24_8 = 18,

        FixedPoint16 = 19,

        FixedPoint8_24 = 20,

        Counter16SignedAnd15Bits = 21,

        UInt24 = 22
    }
}
