/*
 * Data contract holding the server's security settings, with one optional member for brute force
 * attack prevention that is stored in a backing field.
 */
using System.Runtime.Serialization;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The security configuration for the server.
    /// </summary>
    [DataContract(Namespace = global::Opc.Ua.Namespaces.OpcUaSdkConfiguration)]
    public class ServerSecurityConfiguration
    {
        /// <summary>
        /// Null until it is set or deserialized; with EmitDefaultValue false, a null value is left
        /// out of serialized output.
        /// </summary>
        BruteForceAttackPrevention m_bruteForceAttackPrevention;

        #region Public Properties
        /// <summary>
        /// Configuration for brute force prevention
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1)]
        public BruteForceAttackPrevention BruteForceAttackPrevention
        {
            get
            {
                return m_bruteForceAttackPrevention;
            }

            set
            {
                m_bruteForceAttackPrevention = value;
            }
        }
        #endregion
    }
}
