namespace ch.AlraBex.Lantaria.Server.Communication.Common
{
    public static partial class GrpcConstants
    {
        public const string SERVER_CERTIFICATE_DISTINGUISHED_NAME = CERTIFICATE_CN;
    }
}
