/*
 * Filter rule settings that expose a read-only source entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

public interface IEntityBasedFilterRuleSettings
{
    ILantariaEntity SourceEntity { get; }
}
