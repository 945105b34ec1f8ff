using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
	/// <summary>
	/// Provides control over OPC items that are related to the same entity (<see cref="IDataEntity"/>).
	/// </summary>
	internal class OpcDataEntityController : IDisposable
	{
		readonly List<OpcTag> _tags = new List<OpcTag>();
		readonly ITagServer _opcInterface;
		/// <summary>
		/// Recursion is allowed so that event handlers running under this lock may reach the
		/// controller again on the same thread.
		/// </summary>
		readonly ReaderWriterLockSlim _tagsLock = new ReaderWriterLockSlim( LockRecursionPolicy.SupportsRecursion );
		static readonly Logger _logger = LoggerProvider.GetLogger( nameof( OpcDataEntityController ) );

		public OpcDataEntityController( Guid dataEntityId, ITagServer opcInterface )
		{
			DataEntityId = dataEntityId;

			_opcInterface = opcInterface ?? throw new ArgumentNullException( nameof( opcInterface ) );
		}

	    /// <summary>
	    /// Raised when a new OPC tag is created.
	    /// </summary>
	    public event EventHandler<OpcDataEntityController, EventArgs<OpcTag>> TagCreated;

	    /// <summary>
	    /// Raised when an existing OPC tag is deleted.
	    /// </summary>
	    public event EventHandler<OpcDataEntityController, EventArgs<int>> TagDeleted;

		/// <summary>
		/// Gets the id of the data entity controlled by the instance.
		/// </summary>
		public Guid DataEntityId { get; }

		/// <summary>
		/// Updates the OPC tags of the controlled data entity according to given OPC tree nodes.
		/// </summary>
		/// <param name="opcTreeNodes">The OPC tree nodes containing the required tag configurations.</param>
		public void UpdateTags( List<OpcTreeNode> opcTreeNodes )
        {
            _tagsLock.EnterWriteLock();

            try
            {
                // Tags whose name no longer appears in the given nodes are removed first, so a
                // name that moved to another node is matched and updated below rather than deleted
                // after being updated. ToArray takes a copy because the list is changed inside the
                // loop.
                foreach ( var tag in _tags.Where( t => opcTreeNodes.All( n => n.FullTagName != t.FullTagName ) ).ToArray() )
                {
                    // The tag is disposed before the deleted event is raised, so listeners see the
                    // OPC side already gone; the id stays readable after dispose.
                    tag.Dispose();
                    _tags.Remove(tag);
                    NotifyTagDeleted(tag.TagId);
                }

                 
                // An empty list leaves this entity with no tags, since every existing tag was
                // removed above.
                foreach ( var opcTreeNode in opcTreeNodes )
                {
                    // Update tags
                    var tag = _tags.FirstOrDefault( t => t.FullTagName == opcTreeNode.FullTagName );

                    if ( tag != null )
                    {
                        tag.UpdateTreeNode( opcTreeNode );
                    }
                    else
                    {
                        // Create new tag
	                    try
	                    {
		                    // A failing OPC call only skips this node; the other nodes are still
		                    // created and the write lock is still released.
		                    tag = new OpcTag(opcTreeNode, _opcInterface);
		                    _tags.Add(tag);
		                    NotifyTagCreated(tag);
	                    }
	                    catch (global::System.Runtime.InteropServices.ExternalException e)
	                    {
		                    _logger.Error(e);
	                    }
                    }
                }
            }
            finally
            {
                _tagsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Sets the values to all tags controlled by the instance matching the name of the given data item.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        public void SetValue( ILantariaDataItem dataItem )
        {
            _tagsLock.EnterReadLock();

            try
            {
                // Every tag of the entity gets the same data item; each tag takes its own value
                // out of it through its tree node.
                foreach ( var tag in _tags )
                {
                    tag.SetValue( dataItem );
                }
            }
            finally
            {
                _tagsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Destroys all the tags of the controlled data entity.
        /// </summary>
        public void Dispose()
        {
            _tagsLock.EnterWriteLock();

            try
            {
                // All tags are deleted from the OPC interface before any deletion is announced,
                // and the list is cleared only after both passes.
                _tags.ForEach( t => t.Dispose() );
                _tags.ForEach( t => NotifyTagDeleted( t.TagId ) );
                _tags.Clear();
            }
            finally
            {
                _tagsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Notifies that a tag was created.
        /// </summary>
        /// <param name="tag">The tag.</param>
        void NotifyTagCreated(OpcTag tag)
        {
	        TagCreated?.Invoke( this, new EventArgs<OpcTag>( tag ) );
        }

	    void NotifyTagDeleted(int tagId)
	    {
		    TagDeleted?.Invoke( this, new EventArgs<int>( tagId ) );
	    }
    }
}
