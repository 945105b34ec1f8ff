/*
 * Turns an OPC UA authentication configuration into the UserIdentity type of the OPC UA library by
 * handing it to the shared user identity factory manager.
 */
using ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication;
using AuthenticationFactory = ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.AuthenticationFactory;
using Opc.Ua;

#pragma warning disable IDE0130 // Namespace does not match folder structure
namespace ch.AlraBex.Lantaria.Configuration.OpcUa
#pragma warning restore IDE0130 // Namespace does not match folder structure
{
    public static class OpcUaAuthenticationExtension
    {
        /// <summary>
        /// The factory manager singleton decides which identity each authentication setting yields.
        /// </summary>
        public static UserIdentity ToUserIdentity(this OpcUaAuthentication opcUaAuthentication)
            => AuthenticationFactory.UserIdentityFactoryManager.Instance.CreateUserIdentity(opcUaAuthentication);
    }
}
