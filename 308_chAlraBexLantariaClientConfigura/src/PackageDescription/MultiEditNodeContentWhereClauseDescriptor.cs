/*
 * An abstract predicate over configuration nodes, with a factory that builds a concrete clause
 * from a function name and its named arguments.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public abstract class MultiEditNodeContentWhereClauseDescriptor
    {
        public abstract bool Match(IConfigurationNode configurationNode);

        public static MultiEditNodeContentWhereClauseDescriptor Build(Type contentType, string function,
            Dictionary<string, string> args)
        {
            // PropertyIs is the only supported function name and is compared case-sensitively; any
            // other value throws NotSupportedException.
            if (function == "PropertyIs")
            {
                return new MultiEditNodeContentPropertyIsWhereClauseDescriptor(contentType, args);
            }

            throw new NotSupportedException();
        }
    }
}
