/*
 * Builds the sensor-OK regions for an MPC4G2 input channel and converts between region indices and
 * state values. The first region, index 0, is the normal-operation range built from the channel's
 * check limits. Any further regions come from a factory picked by the channel's sensor chain. A
 * fixed table links indices 0 to 15 to state values, and the two lookups search it in each
 * direction.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public static class Mpc4g2SensorOkRegionHelper
    {
        /// <summary>
        /// Only indices 0 through 15 are mapped, so any lookup outside that range reports failure
        /// instead of throwing.
        /// </summary>
        private static readonly Dictionary<uint, ILantariaStateValue> _sensorOkRegionsStateValues = new()
        {
            { 0, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region0 },
            { 1, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region1 },
            { 2, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region2 },
            { 3, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region3 },
            { 4, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region4 },
            { 5, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region5 },
            { 6, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region6 },
            { 7, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region7 },
            { 8, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region8 },
            { 9, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region9 },
            { 10, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region10 },
            { 11, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region11 },
            { 12, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region12 },
            { 13, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region13 },
            { 14, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region14 },
            { 15, Mpc4g2StatesDefinitionProvider.SensorOkRegionStatus.Region15 }
        };

        public static IEnumerable<Mpc4g2SensorOkRegion> GetSensorOkRegions(this IMpc4g2InputChannel inputChannel)
        {
            // Both limits are converted to reference units, but the region takes only the lower
            // limit's unit, so both values are assumed to share it.
            var lowerLimit = inputChannel.SensorOkCheckLowerLimit.ConvertToReference();
            var upperLimit = inputChannel.SensorOkCheckUpperLimit.ConvertToReference();

            var globalRegions = new List<Mpc4g2SensorOkRegion>
            {
                new(0, Localization.Packages.Vm600.SensorOk.NormalOperation, lowerLimit.Value, upperLimit.Value,
                    lowerLimit.Unit, true)
            };

            // When no factory is registered for the sensor chain, the result holds only region 0.
            if (Mpc4g2SensorOkRegionsFactoryManager.TryGetFactory(inputChannel.SensorChain, out var factory))
            {
                globalRegions.AddRange(factory.GetSensorOkRegions(inputChannel.SensorChain));
            }

            return globalRegions;
        }

        /// <summary>
        /// For example, an index of 16 returns false and leaves stateValue at its default.
        /// </summary>
        public static bool TryGetRegionStateValue(uint index, out ILantariaStateValue stateValue) =>
            _sensorOkRegionsStateValues.TryGetValue(index, out stateValue);

        public static bool TryGetRegionIndex(ILantariaStateValue stateValue, out uint index)
        {
            // This check lets Single find at least one match. On a miss, index is set to 0, which
            // is also a valid region, so callers must check the return value.
            if (!_sensorOkRegionsStateValues.ContainsValue(stateValue))
            {
                index = 0;
                return false;
            }

            index = _sensorOkRegionsStateValues.Single(p => p.Value.Equals(stateValue)).Key;
            return true;
        }
    }
}
