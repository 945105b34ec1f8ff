namespace ch.AlraBex.Lantaria.Configuration.Opc
{
  internal static class OpcConfigurationResources
  {
    public const string ProcessingBlocksXmlLocalName = "ProcessingBlocks";

    public const string HostNameOrAddressXmlLocalName = "HostNameOrAddress";

    public const string OpcServerNameXmlLocalName = "OpcServerName";

    public const string UseDefaultAuthenticationXmlLocalName = "UseDefaultAuthentication";

    public const string UserNameXmlLocalKey = "UserName";

    public const string UserPasswordXmlLocalKey = "UserPassword";

    public const string UserDomainXmlLocalKey = "UserDomain";

    public const string UseOpcServerDefaultAuthenticationXmlLocalName = "UseOpcServerDefaultAuthentication";

    public const string OpcServerUserNameXmlLocalName = "OpcServerUserName";

    public const string OpcServerUserPasswordXmlLocalName = "OpcServerUserPassword";

    public const string OpcServerUserDomainXmlLocalName = "OpcServerUserDomain";
  }
}
