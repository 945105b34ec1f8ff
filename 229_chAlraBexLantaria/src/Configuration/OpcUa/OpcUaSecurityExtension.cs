using System;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;

    public static class OpcUaSecurityExtension
    {
        public static string ToLocalizedString(this OpcUaSecurityPolicy value)
        {
            switch (value)
            {
                case OpcUaSecurityPolicy.None:
                    return Resources.SecurityPolicy_None;
                case OpcUaSecurityPolicy.Basic256:
                    return Resources.SecurityPolicy_Basic256;
                case OpcUaSecurityPolicy.Basic128Rsa15:
                    return Resources.SecurityPolicy_Basic128Rsa15;
                case OpcUaSecurityPolicy.Basic256Sha256:
                    return Resources.SecurityPolicy_Basic256Sha256;
                case OpcUaSecurityPolicy.Aes128Sha256RsaOaep:
                    return Resources.SecurityPolicy_Aes128Sha256RsaOaep;
                case OpcUaSecurityPolicy.Aes256Sha256RsaPss:
                    return Resources.SecurityPolicy_Aes256Sha256RsaPss;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string ToLocalizedString(this OpcUaMessageSecurityMode value)
        {
            switch (value)
            {
                case OpcUaMessageSecurityMode.None:
                    return Resources.MessageSecurityMode_None;
                case OpcUaMessageSecurityMode.Sign:
                    return Resources.MessageSecurityMode_Sign;
                case OpcUaMessageSecurityMode.SignAndEncrypt:
                    return Resources.MessageSecurityMode_SignAndEncrypt;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
