/*
 * Finds every input channel in the open project's configuration whose sensor chain equals the
 * given one, showing where a sensor chain is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Client.Core.Services.SensorChainUsage;

public class SensorChainUsageService : ISensorChainUsageService
{
    private readonly IProjectService _projectService;

    public SensorChainUsageService(IProjectService projectService)
    {
        _projectService = projectService;
    }

    public IEnumerable<IInputChannel> GetSensorChainUsages(ISensorChain sensorChain)
    {
        if (sensorChain == null)
        {
            throw new ArgumentNullException(nameof(sensorChain));
        }

        // A missing project service, project or configuration gives null here, which the return
        // turns into an empty sequence; a null channel passes null to Equals.
        var inputChannels = _projectService?.Project?.Configuration
            ?.FindAllChildrenOfType<IInputChannel>()
            .Where(inputChannel => sensorChain.Equals(inputChannel?.SensorChain))
            .ToArray();

        return inputChannels ?? Enumerable.Empty<IInputChannel>();
    }
}
