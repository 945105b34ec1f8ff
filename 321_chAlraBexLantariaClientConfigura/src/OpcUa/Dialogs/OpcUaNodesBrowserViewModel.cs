/*
 * Wraps a server node browser for a dialog, handing each child-node request to it and turning any
 * browse failure into a logged error and an empty sequence, so callers never see the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Common;
using ch.AlraBex.Lantaria.OpcUa.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs
{
    public class OpcUaNodesBrowserViewModel
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaNodesBrowserViewModel));
        private readonly OpcUaServerNodesBrowser                _nodesBrowser;

        public OpcUaNodeInfo SelectedNodeInfo { get; set; }

        public OpcUaNodesBrowserViewModel(OpcUaServerNodesBrowser nodesBrowser)
        {
            _nodesBrowser = nodesBrowser;
        }

        /// <summary>
        /// The argument, including its default null, goes to BrowseNodes unchanged.
        /// </summary>
        public IEnumerable<OpcUaNodeInfo> GetChildrenNodes(OpcUaNodeInfo opcUaNodeInfo = null)
        {
            try
            {
                return _nodesBrowser.BrowseNodes(opcUaNodeInfo);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to get children nodes of '{Parent}'. '{message}'", Array.Empty<object>());
                // An empty sequence instead of null lets callers enumerate the result without
                // checking it first.
                return Enumerable.Empty<OpcUaNodeInfo>();
            }
        }
    }
}
