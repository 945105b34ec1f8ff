/*
 * Lists the levels a logging rule can apply to: logging group, which is 0 and the default,
 * processing block, and data entity.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

[SuppressMessage("ReSharper", "CheckNamespace")]
[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1649:File name should match first type name")]
public enum LoggingRuleScope
{
    LoggingGroup = 0,

    ProcessingBlock = 1,

    DataEntity = 2,
}
