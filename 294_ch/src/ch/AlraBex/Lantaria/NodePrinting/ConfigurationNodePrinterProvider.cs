/*
 * Keeps a static, ordered list of node printer providers and hands out the first one that reports
 * support for a given node, so registration order decides which provider wins when several match.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.NodePrinting
{
    public static class ConfigurationNodePrinterProvider
    {
        #region Fields
        private static readonly List<IConfigurationNodePrinterProvider> m_nodePrinters = new();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ConfigurationNodePrinterProvider));
        #endregion

        #region Methods
        /// <summary>
        /// Rejects null; the same provider may be added more than once and is kept in call order.
        /// </summary>
        public static void Register(IConfigurationNodePrinterProvider nodePrinterProvider)
        {
            if (nodePrinterProvider == null)
                throw new System.NotSupportedException("A node printer provider should not be null.");

            _logger.Debug("Registering {0}", nodePrinterProvider.GetType().ToString());

            m_nodePrinters.Add(nodePrinterProvider);

            _logger.Trace("{0} registered", nodePrinterProvider.GetType().ToString());
        }

        /// <summary>
        /// Returns the first registered provider whose IsSupported is true, or null when none
        /// matches; a null node throws NotSupportedException.
        /// </summary>
        public static IConfigurationNodePrinterProvider GetNodePrinter(IConfigurationNode node)
        {
            if (node == null)
                throw new System.NotSupportedException(@"The node should not be null.");

            foreach (var nodePrinterProvider in m_nodePrinters)
            {
                if (nodePrinterProvider.IsSupported(node))
                {
                    _logger.Trace("{0} is supporting printing of node {1} of type {2}", nodePrinterProvider.GetType(), node.Name, node.GetType());
                    return nodePrinterProvider;
                }
            }
            //no valid pairs found, return null so the caller can activate the default type provider.
            return null;
        }
        #endregion
    }
}
