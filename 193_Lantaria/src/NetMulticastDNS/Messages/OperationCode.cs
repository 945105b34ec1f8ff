namespace NetMulticastDNS.Messages
{
    /// <summary>
    /// Values follow the query/response bit of a DNS header.
    /// </summary>
    public enum OperationCode
    {
        Query = 0,
        Response = 1
    }
}
