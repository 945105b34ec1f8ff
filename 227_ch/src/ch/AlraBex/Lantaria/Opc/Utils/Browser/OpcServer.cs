/*
 * Wraps one server name from OpcBrowser.GetOpcServers with its own credentials. IsAccessible and
 * Branch delegate to the browser, passing the current SecurityInformation. The browser connects on
 * each call and keeps the first root tree it builds.
 */
namespace ch.AlraBex.Lantaria.Opc.Utils.Browser
{
    public class OpcServer
    {
        private readonly OpcBrowser _browser;

        internal OpcBrowser Browser { get; set; }

        public OpcBrowserSecurityInformationConfiguration SecurityInformation { get; set; }

        public bool IsAccessible => _browser.IsOpcServerAccessible(Name, SecurityInformation);

        public string Name { get; }

        public OpcBranch Branch => _browser.GetRootBranch(Name, SecurityInformation, this);

        internal readonly OPCDA.NET.OpcServer Server = new();

        internal OpcServer(string name, OpcBrowser browser, OpcBrowserSecurityInformationConfiguration securityInformation)
        {
            Name = name;
            _browser = browser;
            SecurityInformation = securityInformation;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
