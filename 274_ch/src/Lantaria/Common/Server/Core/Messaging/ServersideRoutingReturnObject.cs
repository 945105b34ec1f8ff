/*
 * Defines four routing criteria and a mutable value type pairing priority with severity.
 */
namespace Lantaria.Common.Server.Core.Messaging
{
    using System;

    /// <summary>
    /// Numbering starts at 1, so default(RoutingCriterion) is 0 and matches no named member.
    /// </summary>
    internal enum RoutingCriterion
    {
        DataDomain = 1,
        Type = 2,
        Level = 3,
        Severity = 4
    }

    internal struct RoutingPriority
    {
        public int Priority;

        public int Severity;
    }
}
