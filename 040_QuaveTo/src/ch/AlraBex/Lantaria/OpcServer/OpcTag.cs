/*
 * Represents one tag registered with the OPC interface: the constructor gets a new id and adds the
 * tag with the node's initial value, and Dispose deletes it. SetValue converts each data item
 * through the current tree node and keeps the item, so property queries and disconnection notices
 * can reuse it. UpdateTreeNode swaps in a new node only when the full tag name is the same, and
 * the tag keeps its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;


namespace ch.AlraBex.Lantaria.OpcServer
{
    internal class OpcTag : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.OpcServer.OpcTag");


        public OpcTag(OpcTreeNode opcTreeNode, IOpcInterface opcInterface)
        {
            _opcInterface = opcInterface ?? throw new ArgumentNullException(nameof(opcInterface));

            _opcTreeNode = opcTreeNode ?? throw new ArgumentNullException(nameof(opcTreeNode));

            // The id is obtained before AddTag registers the tag under it. Failures from either
            // call propagate, and DataEntityController catches ExternalException from here.
            TagId = opcInterface.GetNewTagId();

            _opcInterface.AddTag(TagId, FullTagName, _opcTreeNode.GetInitialValue());
        }


        #region Private fields

        private OpcTreeNode _opcTreeNode;
        private IOpcInterface _opcInterface;

        /// <summary>
        /// Null until the first SetValue; it decides what GetPropertyValue and NotifyDisconnection
        /// report.
        /// </summary>
        private ILantariaDataItem _lastKnownValue;

        #endregion


        #region Public accessors

        public string FullTagName => _opcTreeNode.FullTagName;

        public int TagId { get; }


        public IEnumerable<PropertyInfo> Properties => _opcTreeNode.Properties;

        #endregion


        #region Public methods

        public void UpdateTreeNode(OpcTreeNode opcTreeNode)
        {
            if (opcTreeNode == null)
            {
                throw new ArgumentNullException(nameof(opcTreeNode));
            }
            // DataEntityController matches tags by this name, so a node with a different name is
            // refused.
            if (opcTreeNode.FullTagName != _opcTreeNode.FullTagName)
            {
                throw new ArgumentException("The full tage name is different from the current full tag name.");
            }

            _opcTreeNode = opcTreeNode;
        }


        public void SetValue(ILantariaDataItem dataItem)
        {
            try
            {
                // Stored before the OPC call, so the item is kept even if SetTagValue throws.
                _lastKnownValue = dataItem;
                _opcInterface.SetTagValue(TagId, _opcTreeNode.GetValue(dataItem), dataItem.Quality, dataItem.TimeStamp);
            }
            #region Error Handling
            catch (ExternalException e)
            {
                #region Logging

                _logger.Error(e);

                #endregion
            }
            #endregion
        }


        /// <summary>
        /// Without data, unknown or data-dependent properties yield null and the others are
        /// computed from the node with a null item; once data exists, the last item is passed
        /// instead.
        /// </summary>
        public object GetPropertyValue(int propertyId)
        {
            if (_lastKnownValue == null)
            {
                var property = Properties.FirstOrDefault(p => p.PropertyId == propertyId);
                if (property == null || property.IsDataDependent)
                {
                    return null;
                }

                return _opcTreeNode.GetPropertyValue(propertyId, null);
            }
            else
            {
                return _opcTreeNode.GetPropertyValue(propertyId, _lastKnownValue);
            }
        }


        public void NotifyDisconnection()
        {
            try
            {
                if (_lastKnownValue != null)
                {
                    _opcInterface.NotifyDisconnection(TagId, _opcTreeNode.GetValue(_lastKnownValue), _lastKnownValue.TimeStamp);
                }
                else
                {
                    // With no data yet, the notice carries a null value and the default timestamp.
                    _opcInterface.NotifyDisconnection(TagId, null, default);
                }
            }
            #region Error Handling
            catch (ExternalException e)
            {
                #region Logging

                _logger.Error(e);

                #endregion
            }
            #endregion
        }


        /// <summary>
        /// The tag is deleted only once, because a second Dispose finds the interface null. After
        /// disposal, FullTagName and Properties throw, since the node is null.
        /// </summary>
        public void Dispose()
        {
            if (_opcInterface != null)
            {
                _opcInterface.DeleteTag(TagId);
                _opcInterface = null;
            }
            _opcTreeNode = null;
        }

        #endregion
    }
}
