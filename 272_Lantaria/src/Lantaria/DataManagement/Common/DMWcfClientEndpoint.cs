using System;

namespace Lantaria.DataManagement.Common
{
    public class DMWcfClientEndpoint
    {
        public DMWcfClientBinding ClientBinding { get; set; }

        public Uri FullAddress { get; set; }

        public string UserPrincipalName { get; set; }
    }
}
