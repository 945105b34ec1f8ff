using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms
{
	/// <summary>
	/// Global registry: one editor factory per alarm type, plus any number of rules that forbid
	/// alarms of a type.
	/// </summary>
	public static class AlarmEditorFactoryManager
	{
		private static readonly Dictionary<ConfigurationNodeType, IAlarmEditorFactory> m_factories = new Dictionary<ConfigurationNodeType, IAlarmEditorFactory>();
		private static readonly Dictionary<ConfigurationNodeType, List<Func<IDataEntity, bool>>> m_prohibitedAlarms = new Dictionary<ConfigurationNodeType, List<Func<IDataEntity, bool>>>();

		/// <summary>
		/// Tries to create all the editors for the alarm type.
		/// </summary>
		/// <param name="type">The alarm type.</param>
		/// <param name="controls">The created editors.</param>
		/// <returns></returns>
		public static bool TryCreateControl(ConfigurationNodeType type, out IEnumerable<AlarmEditorControl> controls)
		{
			if (type == null) {
				throw new ArgumentNullException("type");
			}
			// With no factory registered, controls is null and the method returns false.
			if (m_factories.TryGetValue(type, out IAlarmEditorFactory factory)) {
				controls = factory.CreateControls();
				return true;
			}

			controls = null;
			return false;
		}

		/// <summary>
		/// Gets the supported alarm types.
		/// </summary>
		/// <param name="entity">The data entity.</param>
		/// <returns></returns>
		public static ConfigurationNodeType[] GetSupportedTypes(IDataEntity entity)
		{
			// Types that a factory supports are then removed again if any prohibition rule for
			// that type rejects the entity.
			var supportedTypes = m_factories.Where(kvp => kvp.Value.IsSupported(entity)).Select(kvp => kvp.Key).ToList();
			foreach (var supportedType in m_factories.Where(kvp => kvp.Value.IsSupported(entity)).Select(kvp => kvp.Key).ToList())
			{
				if(IsProhibited(supportedType, entity))
				{
					supportedTypes.Remove(supportedType);
				}
			}
			return supportedTypes.ToArray();
		}

		/// <summary>
		/// Checks if the supplied alarm type is supported by the supplied data entity.
		/// </summary>
		/// <param name="type">The alarm type.</param>
		/// <param name="entity">The data entity.</param>
		/// <returns></returns>
		public static bool IsSupportedType(ConfigurationNodeType type, IDataEntity entity)
		{
			if (type == null) {
				throw new ArgumentNullException("type");
			}

			if (IsProhibited(type, entity))
			{
				return false;
			}

			return m_factories.TryGetValue(type, out IAlarmEditorFactory factory) && factory.IsSupported(entity);
		}

		/// <summary>
		/// Tries to create and add the alarm matching to the supplied type.
		/// </summary>
		/// <param name="type">The alarm type.</param>
		/// <param name="entity">The data entity.</param>
		/// <param name="alarm">The created alarm.</param>
		/// <returns></returns>
		public static bool TryCreateAndAddAlarm(ConfigurationNodeType type, IDataEntity entity, out IAlarm alarm)
		{
			if (type == null) {
				throw new ArgumentNullException("type");
			}
			if (m_factories.TryGetValue(type, out IAlarmEditorFactory factory)) {
				// Whatever the factory returns is reported as success, even if no alarm was
				// created.
				alarm = factory.CreateAndAddAlarm(entity);
				return true;
			}

			alarm = null;
			return false;
		}

		/// <summary>
		/// Tries to remove the supplied alarm.
		/// </summary>
		/// <param name="alarm">The alarm to remove.</param>
		/// <param name="entity">The data entity.</param>
		/// <returns></returns>
		public static bool RemoveAlarm(IAlarm alarm, IDataEntity entity)
		{
			if (alarm == null) {
				throw new ArgumentNullException("alarm");
			}
			return m_factories.TryGetValue(alarm.Type, out IAlarmEditorFactory factory) && factory.RemoveAlarm(alarm, entity);
		}

		/// <summary>
		/// Despite what the name suggests, a rule returning false for an entity makes the alarm
		/// type prohibited for it; several rules for the same type are combined, and any single
		/// false is enough.
		/// </summary>
		public static void RegisterProhibitedAlarm(ConfigurationNodeType alarmType, Func<IDataEntity, bool> isSupported)
		{
			if(m_prohibitedAlarms.TryGetValue(alarmType, out List<Func<IDataEntity, bool>> prohibitedAlarm))
			{
				m_prohibitedAlarms[alarmType].Add(isSupported);
			}
			else
			{
				m_prohibitedAlarms.Add(alarmType, new List<Func<IDataEntity, bool>>() { isSupported });
			}
		}

		/// <summary>
		/// Registers the supplied alarm factory.
		/// </summary>
		/// <param name="factory">The factory</param>
		public static void RegisterFactory(IAlarmEditorFactory factory)
		{
			if (factory == null) {
				throw new ArgumentNullException("factory");
			}
			// Dictionary.Add throws if a factory is already registered for the same alarm type;
			// call UnregisterFactory first to replace it.
			m_factories.Add(factory.AlarmType, factory);
		}

		/// <summary>
		/// Unregisters the supplied alarm factory.
		/// </summary>
		/// <param name="factory">The factory</param>
		public static void UnregisterFactory(IAlarmEditorFactory factory)
		{
			if (factory == null) {
				throw new ArgumentNullException("factory");
			}
			UnregisterFactory(factory.AlarmType);
		}

		/// <summary>
		/// Unregisters the factory for the supplied alarm type.
		/// </summary>
		/// <param name="type">The alarm type</param>
		public static void UnregisterFactory(ConfigurationNodeType type)
		{
			if (type == null) {
				throw new ArgumentNullException("type");
			}

			// Removing an unregistered type does nothing; prohibition rules for the type remain in
			// place.
			m_factories.Remove(type);
		}
		private static bool IsProhibited(ConfigurationNodeType alarmType, IDataEntity entity)
		{
			if (m_prohibitedAlarms.TryGetValue(alarmType, out List<Func<IDataEntity, bool>> prohibitedAlarm))
			{
				foreach (var value in prohibitedAlarm)
				{
					if (!value(entity))
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
