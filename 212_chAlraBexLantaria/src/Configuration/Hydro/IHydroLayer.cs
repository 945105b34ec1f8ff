using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// A measurement layer combines several probes into one multi-point node that fits in a slot.
    /// </summary>
    public interface IHydroLayer : IMultiPoint, ISlotElement, IHydroDataEntityParent
    {
        /// <summary>
        /// Gets the probes.
        /// </summary>
        IEnumerable<IHydroProbe> Probes { get; }

        /// <summary>
        /// Gets the processing block.
        /// </summary>
        HydroProcessingBlockBase ProcessingBlock { get; }

        /// <summary>
        /// Gets the layer entities.
        /// </summary>
        IEnumerable<HydroDataEntity> GetLayerEntities();

        /// <summary>
        /// Gets the pole data entities.
        /// </summary>
        IEnumerable<IHydroPoleDataEntity> GetPoleDataEntities();
    }
}
