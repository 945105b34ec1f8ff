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
    /// Provides a factory for creating alarm instances based on their configuration type.
    /// </summary>
    /// <remarks>The <see cref="AlarmFactoryManager"/> class allows for the registration of alarm factories,
    /// which can then be used to create alarm configuration controls for specific alarm types. Factories can be
    /// registered and unregistered dynamically.</remarks>
    public static class AlarmFactoryManager
    {
        #region Fields

        /// <summary>
        /// Holds at most one factory per alarm type. Both registries are static, so registrations
        /// are shared by every caller in the process.
        /// </summary>
        private static readonly Dictionary<ConfigurationNodeType, IAlarmFactory> m_factories = new Dictionary<ConfigurationNodeType, IAlarmFactory>();

        /// <summary>
        /// Maps an alarm type to predicates that return true when the type is allowed for an
        /// entity. A type is prohibited as soon as any one of them returns false, so every
        /// predicate must hold for the type to stay available.
        /// </summary>
        private static readonly Dictionary<ConfigurationNodeType, List<Func<IDataEntity, bool>>> m_prohibitedAlarms = new Dictionary<ConfigurationNodeType, List<Func<IDataEntity, bool>>>();

        #endregion

        #region Methods

        /// <summary>
        /// Attempts to create an alarm setup control for the specified configuration node type.
        /// </summary>
        /// <param name="type">The type of the configuration node for which to create the alarm setup control. Cannot be <see langword="null"/>.</param>
        /// <param name="control">When this method returns, contains the created <see cref="AlarmSetupControl"/> if the operation succeeds; otherwise, <see
        /// langword="null"/>. This parameter is passed uninitialized.</param>
        /// <returns><see langword="true"/> if the alarm setup control was successfully created; otherwise, <see
        /// langword="false"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="type"/> is <see langword="null"/>.</exception>
        public static bool TryCreateControl(ConfigurationNodeType type, out AlarmSetupControl control)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (m_factories.TryGetValue(type, out IAlarmFactory factory))
            {
                // Each call asks the factory for a new control rather than reusing an earlier one.
                control = factory.CreateControl();
                return true;
            }

            control = null;
            return false;
        }

        /// <summary>
        /// Retrieves the supported <see cref="ConfigurationNodeType"/> values for the specified <see
        /// cref="IDataEntity"/>.
        /// </summary>
        /// <remarks>This method filters the supported configuration node types based on whether the
        /// factories registered for each type confirm support for the provided data entity. Additionally, any node types
        /// that are marked as prohibited for the provided entity are excluded from the result.</remarks>
        /// <param name="entity">The data entity for which to retrieve supported configuration node types.</param>
        /// <returns>An array of <see cref="ConfigurationNodeType"/> values representing the configuration node types supported by
        /// the factories associated with the specified data entity.</returns>
        public static ConfigurationNodeType[] GetSupportedTypes(IDataEntity entity)
        {
            // Starts from every type whose factory accepts the entity; types with no factory can
            // never appear in the result.
            List<ConfigurationNodeType> supportedTypes = m_factories.Where(kvp => kvp.Value.IsSupported(entity)).Select(kvp => kvp.Key).ToList();

            // Enumerates a second, separately built list so that removing from supportedTypes does
            // not change the collection being iterated. IsSupported is therefore called twice per
            // factory and should give the same answer both times.
            foreach (ConfigurationNodeType type in m_factories.Where(kvp => kvp.Value.IsSupported(entity)).Select(kvp => kvp.Key).ToList())
            {
                if (IsProhibited(type, entity))
                {
                    supportedTypes.Remove(type);
                }
            }

            // Returns an empty array when no factory accepts the entity. The order follows the
            // dictionary's enumeration and is not sorted.
            return supportedTypes.ToArray();
        }

        /// <summary>
        /// Determines whether the specified configuration node type is supported for the given data entity.
        /// </summary>
        /// <param name="type">The configuration node type to check for support. Cannot be <see langword="null"/>.</param>
        /// <param name="entity">The data entity to evaluate against the specified configuration node type.</param>
        /// <returns><see langword="true"/> if the specified configuration node type is supported for the given data entity;
        /// otherwise, <see langword="false"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="type"/> is <see langword="null"/>.</exception>
        public static bool IsSupportedType(ConfigurationNodeType type, IDataEntity entity)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Prohibition rules are checked before the factory lookup, so a prohibited type
            // returns false without the factory's IsSupported being called.
            if (IsProhibited(type, entity))
            {
                return false;
            }

            // Returns false for a type with no registered factory, even if it has no prohibition
            // rules.
            return m_factories.TryGetValue(type, out IAlarmFactory factory) && factory.IsSupported(entity);
        }

        /// <summary>
        /// Creates a new alarm of the specified type and adds it to the provided data entity.
        /// </summary>
        /// <param name="type">The type of the alarm to create. Must correspond to a registered alarm type.</param>
        /// <param name="entity">The data entity to which the created alarm will be added.</param>
        /// <param name="alarm">When this method returns, contains the created alarm instance if the operation succeeds; otherwise, <see
        /// langword="null"/>. This parameter is passed uninitialized.</param>
        /// <returns><see langword="true"/> if a factory for the type was found and the alarm was created; otherwise, <see langword="false"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="type"/> is <see langword="null"/>.</exception>
        public static bool TryCreateAndAddAlarm(ConfigurationNodeType type, IDataEntity entity, out IAlarm alarm)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (m_factories.TryGetValue(type, out IAlarmFactory factory))
            {
                // The result is true whenever a factory is registered for the type; the alarm
                // handed back is whatever the factory returns.
                alarm = factory.CreateAndAddAlarm(entity);

                return true;
            }

            alarm = null;
            return false;
        }

        /// <summary>
        /// Attempts to remove the specified alarm from the given data entity.
        /// </summary>
        /// <remarks>This method attempts to locate an alarm factory associated with the alarm's type and
        /// performs the removal operation if a matching factory is found.</remarks>
        /// <param name="alarm">The alarm to be removed. Must not be <see langword="null"/>.</param>
        /// <param name="entity">The data entity from which the alarm is to be removed.</param>
        /// <returns><see langword="true"/> if the alarm was successfully removed; otherwise, <see langword="false"/> if the
        /// alarm type is not supported or the removal operation fails.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="alarm"/> is <see langword="null"/>.</exception>
        public static bool RemoveAlarm(IAlarm alarm, IDataEntity entity)
        {
            if (alarm == null)
            {
                throw new ArgumentNullException(nameof(alarm));
            }

            // The alarm's own Type selects the factory. The result is false both when no factory
            // is registered for that type and when the factory reports that it did not remove the
            // alarm.
            return m_factories.TryGetValue(alarm.Type, out IAlarmFactory factory) && factory.RemoveAlarm(alarm, entity);
        }

        /// <summary>
        /// Registers a prohibition for a specific alarm type based on a condition related to a data entity.
        /// </summary>
        /// <remarks>An alarm type is prohibited for a data entity as soon as one of its registered conditions
        /// returns <see langword="false"/> for that entity. Multiple conditions can be registered for the same alarm type.</remarks>
        /// <param name="alarmType">The type of alarm to prohibit.</param>
        /// <param name="isSupported">A function that determines whether the alarm type is supported for a given data entity. The function takes an
        /// <see cref="IDataEntity"/> and returns <see langword="true"/> if the alarm type is supported; otherwise, <see
        /// langword="false"/>.</param>
        public static void RegisterProhibitedAlarm(ConfigurationNodeType alarmType, Func<IDataEntity, bool> isSupported)
        {
            // Each call appends another predicate, even one already registered, and the list can
            // only grow. Registering a predicate that always returns false prohibits the type for
            // every entity.
            if (m_prohibitedAlarms.TryGetValue(alarmType, out List<Func<IDataEntity, bool>> value))
            {
                m_prohibitedAlarms[alarmType].Add(isSupported);
            }
            else
            {
                m_prohibitedAlarms.Add(alarmType, new List<Func<IDataEntity, bool>> { isSupported });
            }
        }

        /// <summary>
        /// Registers an alarm factory with the manager.
        /// </summary>
        /// <remarks>The registered factory will be associated with its <see cref="IAlarmFactory.AlarmType"/>. If a factory
        /// for the same alarm type is already registered, this method will throw an exception.</remarks>
        /// <param name="factory">The alarm factory to register. Cannot be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="factory"/> is <see langword="null"/>.</exception>
        public static void RegisterFactory(IAlarmFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            // Dictionary.Add throws ArgumentException if a factory for the same AlarmType is
            // already registered, so replacing a factory means unregistering the old one first.
            m_factories.Add(factory.AlarmType, factory);
        }

        /// <summary>
        /// Unregisters the specified alarm factory from the system.
        /// </summary>
        /// <remarks>This method removes the factory associated with the specified alarm type from the
        /// system.</remarks>
        /// <param name="factory">The alarm factory to unregister. This parameter must not be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="factory"/> is <see langword="null"/>.</exception>
        public static void UnregisterFactory(IAlarmFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            // Removal is by alarm type, so this removes whichever factory is registered for that
            // type, even if it is a different instance from the one passed in.
            UnregisterFactory(factory.AlarmType);
        }

        /// <summary>
        /// Removes the registered alarm factory associated with the specified alarm type.
        /// </summary>
        /// <remarks>This method removes the factory associated with the specified alarm type from the
        /// internal registry. If the alarm type is not found, no changes are made to the registry.</remarks>
        /// <param name="type">The type of the alarm for which the factory should be unregistered. This value must not be <see
        /// langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="type"/> is <see langword="null"/>.</exception>
        public static void UnregisterFactory(ConfigurationNodeType type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Dictionary.Remove on a missing key leaves the registry unchanged and does not throw.
            m_factories.Remove(type);
        }

        /// <summary>
        /// Determines whether the specified alarm type is prohibited for the given data entity based on configured
        /// prohibition rules.
        /// </summary>
        /// <param name="alarmType">The type of the alarm to check for prohibition.</param>
        /// <param name="entity">The data entity to evaluate against the prohibition rules.</param>
        /// <returns><see langword="true"/> if any registered condition for the alarm type returns <see langword="false"/>
        /// for the provided data entity; otherwise, <see langword="false"/>.</returns>
        private static bool IsProhibited(ConfigurationNodeType alarmType, IDataEntity entity)
        {
            if (m_prohibitedAlarms.TryGetValue(alarmType, out List<Func<IDataEntity, bool>> prohibitions))
            {
                // Predicates run in registration order and evaluation stops at the first one that
                // returns false, so later predicates are not invoked for that entity.
                foreach (Func<IDataEntity, bool> pred in prohibitions)
                {
                    if (!pred(entity))
                    {
                        return true;
                    }
                }
            }

            // A type with no prohibition rules registered is never prohibited.
            return false;
        }

        #endregion
    }
}
