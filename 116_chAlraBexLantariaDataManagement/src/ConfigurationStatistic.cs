/*
 * Takes a snapshot of a configuration along with two counts that the caller supplies. The
 * constructor reads the configuration once. It copies the identity, revision, dates and status
 * into a ConfigurationInformation, keeps the name, and derives the active flag from the status.
 */
#region

using System;
using ch.AlraBex.Lantaria.Common.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement;

public class ConfigurationStatistic
{
    public ConfigurationInformation Configuration { get; }
    public string ConfigurationName { get; }
    public bool IsActiveConfiguration { get; }
    public int TotalCount { get; }
    public int CurrentCount { get; }

    public ConfigurationStatistic(LantariaConfiguration configuration, int totalCount, int currentCount)
    {
        if (configuration == null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        Configuration = new ConfigurationInformation(configuration.Id, configuration.Revision,
            configuration.ActivationDate, configuration.DeactivationDate,
            configuration.LastModification, configuration.Status);
        ConfigurationName = configuration.Name;
        // This is true only when the status is exactly Active, and false for every other status.
        IsActiveConfiguration = configuration.Status == ConfigurationStatus.Active;
        TotalCount = totalCount;
        CurrentCount = currentCount;
    }
}
