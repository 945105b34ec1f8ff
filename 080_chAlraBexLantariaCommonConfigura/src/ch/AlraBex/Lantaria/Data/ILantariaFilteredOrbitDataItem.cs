/*
 * Re-declares Configuration with new, typing it as a filtered orbit entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Data
{
    public interface ILantariaFilteredOrbitDataItem : ILantariaOrbitDataItem
    {
        new IFilteredOrbitDataEntity Configuration { get; set; }
    }
}
