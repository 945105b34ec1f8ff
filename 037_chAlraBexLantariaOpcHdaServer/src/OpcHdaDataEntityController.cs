using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    /// <summary>
    /// Represents a LANTARIA data entity with properties required for providing data for OPC HDA.
    /// </summary>
    internal class OpcHdaDataEntityController : IDisposable
    {
        /// <summary>
        /// Gets the id of the data entity.
        /// </summary>
        public Guid DataEntityId { get; }

        /// <summary>
        /// Gets the collection of OPC HDA capable measurement tags that this 
        /// data entity supports.
        /// </summary>
        public IEnumerable<OpcHdaTag> OpcHdaTags
        {
            // The list is exposed through IEnumerable; a caller can still cast it back to List and
            // change it.
            get { return _opcHdaTags; }
        }

        /// <summary>
        /// Contains a collection of OPC HDA capable measurement tags that this 
        /// data entity supports.
        /// </summary>
        private readonly List<OpcHdaTag> _opcHdaTags = new List<OpcHdaTag>();

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public OpcHdaDataEntityController(Guid dataEntityId, OpcTagHandleProvider opcTagHandleProvider, IEnumerable<OpcTreeNode> opcTreeNodes)
        {
            DataEntityId = dataEntityId;
            // Each tree node becomes one tag in input order, all sharing the same handle provider;
            // an empty node sequence gives an entity with no tags, and a null sequence throws.
            _opcHdaTags.AddRange(opcTreeNodes.Select(n => new OpcHdaTag(n, opcTagHandleProvider)));
        }

        /// <summary>
        /// Implements the IDispose interface.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
