using System.Collections.Generic;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms
{
    /// <summary>
    /// A pattern for an alarm editor factory that can create a set for alarm editor controls.
    /// </summary>
    public interface IAlarmEditorFactory
    {
        /// <summary>
        /// Type of the alarm created with this factory.
        /// </summary>
        ConfigurationNodeType AlarmType { get; }

        /// <summary>
        /// Builds controls to setup the alarm, which will be returned.
        /// </summary>
        /// <returns>An enumeration of the created controls.</returns>
        [NotNull]
        IEnumerable<AlarmEditorControl> CreateControls();

        /// <summary>
        /// Determines if the alarms of this factory are supported by the given configuration entity.
        /// </summary>
        /// <param name="entity">Configuration entity to check.</param>
        /// <returns><see langword="true"/> if this factory is supported by the provided entity; otherwise, <see langword="false"/>.</returns>
        [Pure]
        bool IsSupported(IDataEntity entity);

        /// <summary>
        /// Builds an alarm of this factory's type and attaches it to the given entity.
        /// </summary>
        /// <param name="entity">Configuration that is supposed to have the alarm attached.</param>
        /// <returns>The alarm that was created.</returns>
        IAlarm CreateAndAddAlarm(IDataEntity entity);

        /// <summary>
        /// Removes the alarm of this factory's type from the provided entity.
        /// </summary>
        /// <param name="alarm">The instance of the alarm to search for and remove.</param>
        /// <param name="entity">The configuration to remove the alarm of this factory's type from.</param>
        /// <returns><see langword="true"/> if the alarm was successfully removed; otherwise, <see langword="false"/>.</returns>
        bool RemoveAlarm(IAlarm alarm, IDataEntity entity);
    }
}
