#region using

using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Persistance.Definitions;

#endregion

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters
{
    /// <summary>
    /// Averaging configuration
    /// </summary>
    [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Common.Measurements),
        nameof(Localization.Packages.Common.Measurements.Averaging))]
    public class Averaging : Bindable, IDefinedObject, IDefinitionCapableObject
    {
        #region Constants

        /// <summary>
        /// The MIN_AVERAGES
        /// </summary>
        public const int MIN_AVERAGES = 1;
        /// <summary>
        /// The MAX_AVERAGES
        /// </summary>
        public const int MAX_AVERAGES = 100;

        #endregion

        /// <summary>
        /// Defines the Persitance properties of this class.
        /// </summary>
        public static readonly PersistedElementDefinition<Averaging> PersistanceDefinition = new(
            nameof(Averaging),
            new ObjectDefinition<Averaging, bool>(
                nameof(IsEnabled),
                averaging => averaging.IsEnabled,
                (averaging, isEnabled) => averaging.IsEnabled = isEnabled,
                true),
            new ObjectDefinition<Averaging, int>(
                nameof(Averages),
                parameters => parameters.Averages,
                (averaging, averages) => averaging.Averages = averages,
                true));

        /// <summary>
        /// Gets the element definition used for persistance.
        /// </summary>
        public IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="Averaging"/>> class.
        /// </summary>
        public Averaging()
        {
            // Defaults to disabled with the smallest allowed count, so a new instance holds a
            // valid value.
            IsEnabled = false;
            // MIN_AVERAGES and MAX_AVERAGES are not enforced by the setter below; any int,
            // including 0 or negative, is stored and persisted.
            Averages = MIN_AVERAGES;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///    <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the averages.
        /// </summary>
        /// <value>
        /// The averages.
        /// </value>
        [LocalizedDisplayNameAttribute(typeof(Localization.Packages.Common.Measurements),
            nameof(Localization.Packages.Common.Measurements.Averages))]
        public int Averages
        {
            // Backed by the Bindable value store, so changes go through SetValue.
            get => GetValue<int>();
            set => SetValue(value);
        }

        #endregion;
    }
}
