/*
 * Selects the configuration nodes a multi-edit node covers, by type and an optional where clause,
 * and carries the multi-edit properties to show for them.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public class MultiEditNodeContentDescriptor
    {
        public Type Type { get; private set; }

        public bool IncludeSpecializedTypes { get; private set; }

        public MultiEditNodeContentWhereClauseDescriptor WhereClause { get; private set; }

        public MultiEditPropertyDescriptorSource[] MultiEditProperties { get; private set; }

        public MultiEditNodeContentDescriptor(Type type, bool includeSpecializedTypes,
            MultiEditNodeContentWhereClauseDescriptor whereClause,
            IEnumerable<MultiEditPropertyDescriptorSource> multiEditProperties)
        {
            Type = type;
            IncludeSpecializedTypes = includeSpecializedTypes;
            WhereClause = whereClause;
            // multiEditProperties must not be null; it is copied to an array.
            MultiEditProperties = multiEditProperties.ToArray();
        }

        /// <summary>
        /// A node matches when its runtime type equals Type or, with IncludeSpecializedTypes,
        /// derives from it. The where clause is consulted only after a type match, and a null node
        /// never matches. Example: with Type A and IncludeSpecializedTypes false, a node of
        /// subclass B is rejected before WhereClause runs.
        /// </summary>
        public bool Match(IConfigurationNode configurationNode)
        {
            if (configurationNode != null)
            {
                Type nodeType = configurationNode.GetType();
                bool isTypeMatch = Type.Equals(nodeType) ||
                                   (IncludeSpecializedTypes && Type.IsAssignableFrom(nodeType));

                if (WhereClause == null)
                {
                    return isTypeMatch;
                }

                if (isTypeMatch)
                {
                    return WhereClause.Match(configurationNode);
                }
            }

            return false;
        }
    }
}
