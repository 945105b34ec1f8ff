using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context
{
    /// <summary>
    /// Keep the full configuration given as parameter. It is used by the Evaluator to find some information.
    /// This class is a Wrapper around the configuration to find all information for the ConfigurationFilter
    /// </summary>
    public class MeasurementFilterEvaluatorContext
    {
        private readonly ICymeDorConfiguration _cymeDorConfiguration;
        private IEnumerable<MachineTrain> _allMachineTrains;

        /// <summary>
        /// Return all the MachineTrain of the Configuration
        /// </summary>
        public IEnumerable<MachineTrain> AllMachineTrains
        {
            get
            {
                // Computed once and kept for the context's lifetime; a configuration that is not
                // an LantariaConfiguration yields an empty sequence, never null.
                return _allMachineTrains ?? (_allMachineTrains = _cymeDorConfiguration is LantariaConfiguration lantariaConfiguration ? lantariaConfiguration.GetAllMachineTrains() : Enumerable.Empty<MachineTrain>());
            }
        }

        /// <summary>
        /// Keyed by node Id, so two node objects sharing an Id share one cached entry. The cache is
        /// never cleared and the dictionary is not synchronized for concurrent callers.
        /// </summary>
        private readonly Dictionary<Guid, IEnumerable<IDataEntity>> _dataEntitiesByConfigurationNode = new Dictionary<Guid, IEnumerable<IDataEntity>>();

        public MeasurementFilterEvaluatorContext(ICymeDorConfiguration configuration)
        {
            _cymeDorConfiguration = configuration;
        }

        /// <summary>
        /// Return the dataEntity by MachineTrain and cache the result for a faster access
        /// </summary>
        /// <param name="machineTrain"></param>
        /// <returns></returns>
        public IEnumerable<IDataEntity> GetDataEntitiesByMachineTrain(MachineTrain machineTrain)
        {
            return GetDataEntitiesByConfigurationNode(machineTrain);
        }

        /// <summary>
        /// Return the dataEntity by Machine and cache the result for a faster access
        /// </summary>
        /// <param name="machine"></param>
        /// <returns></returns>
        public IEnumerable<IDataEntity> GetDataEntitiesByMachine(Machine machine)
        {
            return GetDataEntitiesByConfigurationNode(machine);
        }

        private IEnumerable<IDataEntity> GetDataEntitiesByConfigurationNode(IConfigurationNode configurationNode)
        {
            IEnumerable<IDataEntity> dataEntities;
            // The first call for a node stores whatever GetDataEntities returns; later calls hand
            // back that same sequence, even if the node has changed since.
            if (!_dataEntitiesByConfigurationNode.TryGetValue(configurationNode.Id, out dataEntities))
            {
                dataEntities = configurationNode.GetDataEntities();
                _dataEntitiesByConfigurationNode.Add(configurationNode.Id, dataEntities);
            }

            return dataEntities;
        }
    }
}
