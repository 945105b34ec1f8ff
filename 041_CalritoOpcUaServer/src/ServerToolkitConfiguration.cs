/*
 * Data contract for toolkit settings: three obsolete certificate trust list properties whose
 * attributes name their SecurityConfiguration replacements, plus the server certificate lifetime
 * in months. All four members are optional when read, and with EmitDefaultValue false, null lists
 * and a zero lifetime are left out when the object is written. The Order values fix the element
 * sequence when the contract is serialized.
 */
using System;
using System.Runtime.Serialization;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The toolkit configuration for the server.
    /// </summary>
    [DataContract(Namespace = global::Opc.Ua.Namespaces.OpcUaSdkConfiguration)]
    public class ServerToolkitConfiguration
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public ServerToolkitConfiguration()
        {
            // Instances created with new start with the CertificateFactory default lifetime
            // instead of zero.
            ServerCertificateLifeTime = CertificateFactory.DefaultLifeTime;
        }

        /// <summary>
        /// Deprecated
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        [Obsolete("This property is obsolete. Please use UserIssuerCertificates property from Opc.Ua.SecurityConfiguration class.")]
        public CertificateTrustList TrustedIssuerUserCertificateStore { get; set; }

        /// <summary>
        /// Deprecated
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2)]
        [Obsolete("This property is obsolete. Please use TrustedUserCertificates property from Opc.Ua.SecurityConfiguration class.")]
        public CertificateTrustList TrustedUserCertificateStore { get; set; }

        /// <summary>
        /// Deprecated
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3)]
        [Obsolete("This property is obsolete. Please use RejectedCertificateStore property from Opc.Ua.SecurityConfiguration class.")]
        public CertificateTrustList RejectedUserCertificateStore { get; set; }


        /// <summary>
        /// Default server certificate life time in months.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 4)]
        public ushort ServerCertificateLifeTime { get; set; }
    }
}
