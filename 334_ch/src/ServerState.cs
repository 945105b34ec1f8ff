internal enum ServerState
{
    /// <summary>
    /// Lists the server's lifecycle states; Initialized, being first, is the default value.
    /// </summary>
    Initialized,
    ConfigurationCheck,
    Configured,
    Started,
    Stopped
}
