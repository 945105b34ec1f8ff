using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Owns a pole-gap group, which may be replaced through the setter.
    /// </summary>
    public interface IPoleGapGroupOwner : IHydroDataEntityParent
    {
        /// <summary>
        /// Reassigning the group changes which pole entities this owner references.
        /// </summary>
        HydroPoleGapGroup PoleGapGroup { get; set; }

        /// <summary>
        /// Removes the reference, triggered when a datapole dataentity is removed by user
        /// </summary>
        /// <param name="dateEntity">The date entity.</param>
        void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity);
    }
}
