/*
 * Generic WCF client proxy built from a DMWcfClientEndpoint: the constructor asks Configurator for
 * the binding and the optional UPN identity, then passes them with the endpoint's full address to
 * ClientBase. Last reads captured XML from the inspectors held in _MessageInspectors.
 */
namespace Lantaria.Server.WCF.Client
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.Text;
    using Lantaria.DataManagement.Common;

    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T"),
    SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class needs many references to wcf, since it's the library")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use Client instead of this class")]
    public class ServiceBaseClient<T> : ClientBase<T> where T: class
    {
        #region Constructors
        
        /// <summary>
        /// The endpoint must not be null, because its members are read before the base constructor
        /// runs.
        /// </summary>
        public ServiceBaseClient(DMWcfClientEndpoint endpoint)
            : base(Configurator.GetBinding(endpoint.ClientBinding), new EndpointAddress(endpoint.FullAddress, Configurator.GetEndpointIdentity(endpoint)))
        {
        }
        
        #endregion
        
        
        #region Fields
        
        /// <summary>
        /// Inspectors whose Xml Last reads; Last skips null entries.
        /// </summary>
        private readonly IList<InspectorBehavior> _MessageInspectors = new List<InspectorBehavior>();
        
        #endregion
        
        
        #region Properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringBuilder Last
        {
            get
            {
                // Returns the Xml of the first non-null inspector; with an empty list or only null
                // entries, Last is null.
                foreach (InspectorBehavior ins in _MessageInspectors)
                {
                    if (ins == null) continue;
                    return ins.Xml;
                }

                return null;
            }
        }
        
        #endregion
        
        
        #region Methods

        [Obsolete("Use CreateSecureServiceBaseClient instead of this class")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors"),
        SuppressMessage("Microsoft.Usage", "CA1062:Validatearguments of public methods"),
        SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This method's only scope is to generate a proxy")]
        public static T CreateClient(DMWcfClientEndpoint endpoint)
        {
            // Always returns null; no proxy is built here.
            return null;
        }
        
        #endregion
    } 
}
