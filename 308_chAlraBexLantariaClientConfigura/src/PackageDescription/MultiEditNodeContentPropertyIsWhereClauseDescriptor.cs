/*
 * A where clause that matches a node when a named property on it holds a value of a given type or
 * one of its subtypes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public class MultiEditNodeContentPropertyIsWhereClauseDescriptor : MultiEditNodeContentWhereClauseDescriptor
    {
        private readonly PropertyInfo m_property;
        private readonly Type m_type;

        /// <summary>
        /// Both argument keys, Property and type, are required as spelled. The property is resolved
        /// once on contentType, public or not, and the type name through Type.GetType, so bad
        /// arguments fail at construction rather than at match time.
        /// </summary>
        public MultiEditNodeContentPropertyIsWhereClauseDescriptor(Type contentType, Dictionary<string, string> args)
        {
            if (contentType == null)
            {
                throw new ArgumentNullException("contentType");
            }

            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            if (!args.ContainsKey("Property"))
            {
                throw new ArgumentException("Property where clause function argument Property is missing");
            }

            if (!args.ContainsKey("type"))
            {
                throw new ArgumentException("Property where clause function argument type is missing");
            }

            m_property = contentType.GetProperty(args["Property"], BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            if (m_property == null || !m_property.CanRead)
            {
                throw new ArgumentException(string.Format("Property {0} is missing or cannot be read", args["Property"]));
            }

            m_type = Type.GetType(args["type"]);
            if (m_type == null)
            {
                throw new ArgumentException(string.Format("Type {0} cannot be resolved", args["type"]));
            }
        }

        public override bool Match(IConfigurationNode configurationNode)
        {
            if (configurationNode != null)
            {
                // The property is read by reflection on each call, so the result follows the
                // node's current value.
                object propertyValue = m_property.GetValue(configurationNode, null);
                // A null value never matches; otherwise a value whose runtime class derives from
                // the named type matches as well as one of exactly that type.
                return propertyValue != null && m_type.IsAssignableFrom(propertyValue.GetType());
            }

            return false;
        }
    }
}
