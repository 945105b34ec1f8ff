/*
 * Defines byte-backed event levels and an equatable event definition keyed by a Guid.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

    public enum LantariaEventLevel : byte
    {
        /// <summary>
        /// Value zero, so default(LantariaEventLevel) is Error.
        /// </summary>
        Error,
        Warning,
        Information,
        Main
    }

    public interface ILantariaEventDefinition : IEquatable<ILantariaEventDefinition>
    {
        Guid Id { get; }

        String Name { get; }

        DataDomain DataDomain { get; }
    }
