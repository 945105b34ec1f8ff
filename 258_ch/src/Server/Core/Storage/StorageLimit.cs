namespace Server.Core.Storage
{
    /// <summary>
    /// Value type, so assigning or passing it copies both fields.
    /// </summary>
    internal struct StorageLimit
    {
        public int StorageID;
        public int MaxRecord;
    }
}
