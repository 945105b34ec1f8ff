namespace ch.AlraBex.Lantaria.Belrevia.Protocol
{
    //--------------------------------------------------------------------------------
    public enum CommandStatus
    {
        Success = 0,
        SocketReadError,
        CmdTooBig,
        InvalidCommand,
        UnexpectedArgument,

        ParsingError = 10,
        SyncError,
        RenameError,
        FileNotFound,
        InvalidFileName,
        CpuLocked,

        TimeOut,
        CardNotFound,
    }
}
