namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;

    /// <summary>
    /// Obsolete: superceding design done by <see cref="IDefinitionCapableObject"/>.
    /// </summary>
    public interface IIntegrablePhysicalQuantityOwner : INotifyPropertyChanged
    {
        /// <summary>
        /// Obsolete: superceding design done by <see cref="ItemDefinition.AllowedUnits"/>.
        /// </summary>
        PhysicalQuantity IntegratedPhysicalQuantity { get; set; }
    }
}
