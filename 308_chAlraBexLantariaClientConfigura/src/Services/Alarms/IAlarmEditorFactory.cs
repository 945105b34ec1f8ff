using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms
{
	/// <summary>
	/// Defines the contract for an alarm editor factory.
	/// </summary>
	public interface IAlarmEditorFactory
	{
		#region public properties

		/// <summary>
		/// Gets the alarm type the factory supports.
		/// </summary>
		ConfigurationNodeType AlarmType { get; }

		#endregion public properties

		#region public methods

		/// <summary>
		/// Checks if the supplied data entity is supported by the editors.
		/// </summary>
		/// <param name="entity">The data entity.</param>
		/// <returns>True if supported, false otherwise.</returns>
		bool IsSupported(IDataEntity entity);

		/// <summary>
		/// Creates an <see cref="AlarmEditorControl" />.
		/// </summary>
		/// <returns>All the created editors.</returns>
		IEnumerable<AlarmEditorControl> CreateControls();

		/// <summary>
		/// Creates an <see cref="IAlarm" />.
		/// </summary>
		/// <param name="entity">The data entity.</param>
		/// <returns>The created alarm.</returns>
		IAlarm CreateAndAddAlarm(IDataEntity entity);

		/// <summary>
		/// Removes the supplied alarm.
		/// </summary>
		/// <param name="alarm">The alarm to remove.</param>
		/// <param name="entity">The data entity.</param>
		/// <returns>True if succeess, false otherwise.</returns>
		bool RemoveAlarm(IAlarm alarm, IDataEntity entity);

		#endregion public methods
	}
}
