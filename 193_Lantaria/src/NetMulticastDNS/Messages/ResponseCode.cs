namespace NetMulticastDNS.Messages
{
    /// <summary>
    /// Numeric values are written as-is into the response code field.
    /// </summary>
    public enum ResponseCode: ushort
    {
        NoErrorCondition = 0,
        NoError = 0,
        FormatError=1,
        ServerFailure=2,
        NameError=3,
        NotImplemented=4,
        Refused=5
    }
}
