/*
 * Helpers for configuration nodes: one finds the reference direction of the nearest shaft above a
 * data entity's machinery node, the other orders nodes by name.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers
{
    public static class Utils
    {
        public static string ExtractReferenceDirection(IDataEntity entity)
        {
            if (entity.Point == null)
            {
                return string.Empty;
            }

            var referenceDirection = string.Empty;
            // Walks parents in the machinery view, starting from the point's machinery node. The
            // first Shaft found supplies the result, and an empty string is returned if the chain
            // ends without one.
            IConfigurationNode contextNode = entity.Point.AssociatedMachineryNode;
            while (contextNode != null)
            {
                if (contextNode is Shaft shaftNode)
                {
                    referenceDirection = shaftNode.ReferenceDirection;
                    break;
                }

                contextNode = contextNode.GetParent(ConfigurationView.Machinery);
            }

            return referenceDirection;
        }

        public class ConfigurationNodeNameComparer<T> : IComparer<T> where T : IConfigurationNode
        {
            int IComparer<T>.Compare(T x, T y)
            {
                // Ordinal comparison is case-sensitive and culture-independent, so "B" sorts
                // before "a".
                return string.Compare(x.Name, y.Name, System.StringComparison.Ordinal);
            }
        }
    }
}
