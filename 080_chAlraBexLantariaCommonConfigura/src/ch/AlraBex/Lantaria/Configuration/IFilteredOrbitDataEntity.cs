/*
 * Describes filtered orbit data over two channels, with one vector per axis, and a variant that
 * also carries a single frequency.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;

namespace ch.AlraBex.Lantaria.Configuration
{
    public interface IFilteredOrbitDataEntity : IOrbitDataEntity,IDualChannelDataEntity
    {
        IVectorDataEntity XVector { get; }

        IVectorDataEntity YVector { get; }
    }

    /// <summary>
    /// Adds one Frequency value to the filtered orbit contract.
    /// </summary>
    public interface ISingleFrequencyFilteredOrbitDataEntity : IFilteredOrbitDataEntity
    {
        PhysicalValue Frequency { get; }
    }
}
