/*
 * Turns the application's client binding and endpoint settings into WCF objects: GetBinding builds
 * a NetTcpBinding from a DMWcfClientBinding and finishes its security through
 * CompleteBindingValues, while GetEndpointIdentity yields a UPN identity or null. Both methods are
 * static and keep no state.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Lantaria.Configuration.Utils;
using Lantaria.DataManagement.Common;

namespace Lantaria.Server.WCF.Client
{
    public class Configurator
    {
        public static Binding GetBinding(DMWcfClientBinding applicationBinding)
        {
            var binding = new NetTcpBinding();
            // Runs on the settings before any of their values are read into the binding.
            EnumUtilities.BindCustomValues(applicationBinding);
            binding.MaxReceivedMessageSize = applicationBinding.MaxReceivedMessageSize;
            binding.MaxConnections = applicationBinding.MaxConnections;
            // All four timeouts are fixed at 30 minutes, whatever the settings hold.
            binding.OpenTimeout = TimeSpan.FromMinutes(30);
            binding.SendTimeout = TimeSpan.FromMinutes(30);
            binding.CloseTimeout = TimeSpan.FromMinutes(30);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(30);
            binding.Name = applicationBinding.Name;
            CompleteBindingValues(binding, applicationBinding);
            return binding;
        }

        private static void CompleteBindingValues(NetTcpBinding binding, DMWcfClientBinding applicationBinding)
        {
            binding.Security.Transport.ClientCredentialType = applicationBinding.TransportProtection;
            binding.Security.Mode = applicationBinding.Security;
            binding.Security.Message.ClientCredentialType = applicationBinding.MessageCredential;
        }

        public static EndpointIdentity GetEndpointIdentity(DMWcfClientEndpoint applicationEndpoint)
        {
            // A null, empty or blank name such as "  " gives no identity, so the address carries
            // none.
            if (string.IsNullOrWhiteSpace(applicationEndpoint.UserPrincipalName)) return null;
            return EndpointIdentity.CreateUpnIdentity(applicationEndpoint.UserPrincipalName);
        }
    }
}
