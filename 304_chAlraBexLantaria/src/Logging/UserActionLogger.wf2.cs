namespace ch.AlraBex.Lantaria.Logging
{
    public static partial class UserActionLogger
    {
        public const string XMSGUI = "XMSGUI";
    }
}
