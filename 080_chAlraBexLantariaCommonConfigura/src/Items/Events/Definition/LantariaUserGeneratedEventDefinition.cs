/*
 * Defines events that users create; it adds nothing to the base definition except constructors.
 * The string constructor parses the id with new Guid(string), so a malformed id throws
 * FormatException and a null id throws ArgumentNullException before the base constructor runs.
 */
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
    /// <inheritdoc cref="LantariaEventDefinition" />
    /// <inheritdoc cref="ILantariaUserGeneratedEventDefinition" />

    [ProtoContract]
    public class LantariaUserGeneratedEventDefinition : LantariaEventDefinition, ILantariaUserGeneratedEventDefinition
    {
        public LantariaUserGeneratedEventDefinition(Guid id, DataDomain dataDomain)
        : base(id, dataDomain)
        { }

        public LantariaUserGeneratedEventDefinition(string id, DataDomain dataDomain)
            : this(new Guid(id), dataDomain)
        { }

        private LantariaUserGeneratedEventDefinition() { }
    }
}
