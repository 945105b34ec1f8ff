/*
 * Filter rule settings that expose a read-only state entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

public interface IStateFilterRuleSettings
{
    ILantariaStateEntity StateEntity { get; }
}
