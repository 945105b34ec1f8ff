/*
 * Keeps the OPC tags of one data entity in step with a list of tree nodes, matching tags to nodes
 * by full tag name. UpdateTags disposes tags whose name no longer appears, gives still-matching
 * tags their new node and creates tags for new names. It raises TagDeleted and TagCreated so an
 * owner can track tags by id. SetValue pushes a data item to every tag under the read lock, while
 * UpdateTags and Dispose take the write lock on the same list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;


namespace ch.AlraBex.Lantaria.OpcServer
{
    internal class DataEntityController : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.OpcServer.DataEntityController");

        private readonly IOpcInterface _opcInterface;

        private readonly List<OpcTag> _tags = new List<OpcTag>();
        /// <summary>
        /// Recursion is allowed, so a thread that already holds this lock may enter it again
        /// without deadlocking.
        /// </summary>
        private readonly ReaderWriterLockSlim _tagsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);


        public DataEntityController(Guid dataEntityId, IOpcInterface opcInterface)
        {
            DataEntityId = dataEntityId;
            _opcInterface = opcInterface ?? throw new ArgumentNullException(nameof(opcInterface));
        }


        #region Events

        public event EventHandler<DataEntityController, EventArgs<OpcTag>> TagCreated;

        public event EventHandler<DataEntityController, EventArgs<int>> TagDeleted;

        #endregion

        #region Public accessors

        public Guid DataEntityId { get; }

        #endregion


        public void UpdateTags(List<OpcTreeNode> opcTreeNodes)
        {
            _tagsLock.EnterWriteLock();
            try
            {
                // Deleting non existing tags
                foreach (var t in _tags.Where(t => opcTreeNodes.All(n => n.FullTagName != t.FullTagName)).ToArray())
                {
                    // The loop runs over a copy made with ToArray because _tags changes inside it;
                    // each stale tag is disposed, which deletes it from the OPC interface, before
                    // its id is announced.
                    t.Dispose();
                    _tags.Remove(t);
                    NotifyTagDeleted(t.TagId);
                }

                // Creating new tags
                foreach (var opcTreeNode in opcTreeNodes)
                {
                    // Matching uses FullTagName only, so an existing tag keeps its TagId and just
                    // receives the new node.
                    var tag = _tags.FirstOrDefault(t => t.FullTagName == opcTreeNode.FullTagName);
                    if (tag != null)
                    {
                        tag.UpdateTreeNode(opcTreeNode);
                    }
                    else
                    {
                        // The OPC interface can throw ExternalException while creating a tag. The
                        // error is logged and the node is skipped, so the next UpdateTags call
                        // tries it again.
                        try
                        {
                            tag = new OpcTag(opcTreeNode, _opcInterface);
                            _tags.Add(tag);
                            // Raised only after the tag is in the list, and while the write lock
                            // is still held.
                            NotifyTagCreated(tag);
                        }
                        catch (ExternalException e)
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
        /// Every tag of this entity receives the same data item, and each tag derives its own value
        /// from it through its tree node.
        /// </summary>
        public void SetValue(ILantariaDataItem dataItem)
        {
            _tagsLock.EnterReadLock();
            try
            {
                foreach (var opcTag in _tags)
                {
                    opcTag.SetValue(dataItem);
                }
            }
            finally
            {
                _tagsLock.ExitReadLock();
            }
        }


        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public void Dispose()
        {
            _tagsLock.EnterWriteLock();
            try
            {
                // All tags are disposed before any deletion event is raised, and the list is
                // cleared only after both passes.
                _tags.ForEach(t => t.Dispose());
                _tags.ForEach(t => NotifyTagDeleted(t.TagId));
                _tags.Clear();
            }
            finally
            {
                _tagsLock.ExitWriteLock();
            }
        }

        #region Event invocators

        private void NotifyTagCreated(OpcTag tag) => TagCreated?.Invoke(this, new EventArgs<OpcTag>(tag));

        private void NotifyTagDeleted(int tagId) => TagDeleted?.Invoke(this, new EventArgs<int>(tagId));

        #endregion
    }
}
