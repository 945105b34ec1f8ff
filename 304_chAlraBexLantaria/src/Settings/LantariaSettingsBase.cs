using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Convert;

namespace ch.AlraBex.Lantaria.Settings
{
    /// <summary>
    /// Provides base functionality for #Lantaria settings containers.
    /// </summary>
    /// <remarks>
    /// To utilize the LANTARIA settings mechanism, derive from this abstract class.
    /// Then decorate each property that should be managed by the LANTARIA settings mechanism with the <see cref="LantariaSettingAttribute"/>.
    /// After loading the settings container instance,
    /// any properties that are decorated with the <see cref="LantariaSettingAttribute"/> will be simply initialized from the currently persisted settings,
    /// as specified through the attributes.
    /// Likewise, when saving an instance of the settings container,
    /// any decorated properties are simply persisted to their respective locations, as defined by using the <see cref="LantariaSettingAttribute"/>.
    /// </remarks>
    public abstract class LantariaSettingsBase : ILantariaSettings
    {
        /// <summary>
        /// The lock is static, so loads and saves of every settings type are serialized against
        /// each other.
        /// </summary>
        private static readonly object m_lock = new object();

        /// <summary>
        /// Initializes a <see cref="LantariaSettingsBase"/> instance.
        /// </summary>
        /// <param name="load"><c>true</c> if the settings should be immediatly loaded; otherwise <c>false</c>.</param>
        /// <remarks>
        /// If lazy loading is acceptable, when a settings container instance promises to exist for a long time in memory,
        /// this way of instantiating enables to delay the loading of the settings.
        /// This saves time on startup and avoids expensive loading of complex settings that are not truly needed.
        /// </remarks>
        protected LantariaSettingsBase(bool load = false)
        {
            // Load with a null application name, as in Reload.
            if (load)
            {
                Load(GetType(), this, null, true);
            }
        }

        /// <summary>
        /// Gets the file name of the application.
        /// </summary>
        public static string GetApplicationName()
        {
            string applicationName = string.Empty;
            // Returns an empty string when there is no entry assembly or its name is empty.
            if (ExecutionContext.Instance.EntryAssembly != null && !string.IsNullOrEmpty(ExecutionContext.Instance.EntryAssemblyName.Name))
            {
                applicationName = ExecutionContext.Instance.EntryAssemblyName.Name;
            }

            return applicationName;
        }

        /// <summary>
        /// Loads the setting values from all defined storage locations.
        /// </summary>
        public void Load(string applicationName, bool buildFileName = true)
        {
            Load(GetType(), this, applicationName, buildFileName);
        }

        /// <summary>
        /// Stores the setting values to all defined storage locations.
        /// </summary>
        /// <param name="applicationName">Application name used in file name.</param>
        /// <param name="buildFileName">When true (default), file name will be built as a function of scope and application, otherwise <paramref name="applicationName"/> is directly used as file name.</param>
        public void Save(string applicationName, bool buildFileName = true)
        {
            Save(GetType(), this, applicationName, buildFileName);
        }

        /// <summary>
        /// Reload the setting from all defined storage location.
        /// </summary>
        public virtual void Reload()
        {
            // Actually, the same as load.
            Load(GetType(), this, null);
        }

        /// <summary>
        /// Store the setting values to all defined storage locations.
        /// </summary>
        public virtual void Save()
        {
            Save(GetType(), this, null);
        }

        /// <summary>
        /// Resets the persisted settings to default values.
        /// </summary>
        public virtual void Reset()
        {
            Reset(GetType(), this);
        }

        private void Load(Type settingsType, object settingsObject, string applicationName, bool buildFileName = true)
        {
            lock (m_lock)
            {
                CheckTypeCompatibility(settingsType);

                var properties = ExtractProperties(settingsType);

                foreach (var userScope in properties.Keys)
                {
                    foreach (var applicationScope in properties[userScope].Keys)
                    {
                        var propertiesInformation = properties[userScope][applicationScope];
                        // One file is used per user and application scope pair. With buildFileName
                        // false, every pair shares the file named by applicationName.
                        var file = buildFileName ? new LantariaSettingsFile(userScope, applicationScope, applicationName) : new LantariaSettingsFile(applicationName);
                        // The names, types and defaults arrays are built in the same order, so
                        // values[i] corresponds to propertiesInformation[i].
                        var values = file.ReadProperties(
                            propertiesInformation.Select(kvp => kvp.Key.Name).ToArray(),
                            propertiesInformation.Select(kvp => kvp.Value.PropertyType).ToArray(),
                            propertiesInformation.Select(kvp => kvp.Key.DefaultValue).ToArray());
                        for (int i = 0; i < propertiesInformation.Count; i++)
                        {
                            object value = values[i];
                            // A missing value falls back to the attribute default converted from
                            // its XML string.
                            if (value == null)
                            {
                                value = XmlConvertExtension.FromXml(propertiesInformation[i].Key.DefaultValue, propertiesInformation[i].Value.PropertyType);
                            }
                            // Static properties are set with a null target.
                            propertiesInformation[i].Value.SetValue(IsStatic(propertiesInformation[i].Value) ? null : settingsObject, value, null);
                        }
                    }
                }
            }
        }

        private void Save(Type settingsType, object settingsObject, string applicationName, bool buildFileName = true)
        {
            lock (m_lock)
            {
                CheckTypeCompatibility(settingsType);

                var properties = ExtractProperties(settingsType);

                foreach (var userScope in properties.Keys)
                {
                    foreach (var applicationScope in properties[userScope].Keys)
                    {
                        var propertiesInformation = properties[userScope][applicationScope];
                        var names = new string[propertiesInformation.Count];
                        var values = new object[propertiesInformation.Count];
                        for (int i = 0; i < propertiesInformation.Count; i++)
                        {
                            names[i] = propertiesInformation[i].Key.Name;
                            if (IsStatic(propertiesInformation[i].Value))
                            {
                                values[i] = propertiesInformation[i].Value.GetValue(null, null);
                            }
                            else
                            {
                                values[i] = propertiesInformation[i].Value.GetValue(settingsObject, null);
                            }
                        }

                        var file = buildFileName ? new LantariaSettingsFile(userScope, applicationScope, applicationName) : new LantariaSettingsFile(applicationName);
                        file.WriteProperties(names, values);
                    }
                }
            }
        }

        /// <summary>
        /// Reset works only on the in-memory properties, writes nothing and takes no lock. Call
        /// Save to persist the defaults.
        /// </summary>
        private void Reset(Type type, object settingsObject)
        {
            var properties = ExtractProperties(type);

            foreach (var userScope in properties.Keys)
            {
                foreach (var applicationScope in properties[userScope].Keys)
                {
                    var propertiesInformation = properties[userScope][applicationScope];
                    for (int i = 0; i < propertiesInformation.Count; i++)
                    {
                        var value = XmlConvertExtension.FromXml(propertiesInformation[i].Key.DefaultValue, propertiesInformation[i].Value.PropertyType);
                        propertiesInformation[i].Value.SetValue(IsStatic(propertiesInformation[i].Value) ? null : settingsObject, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Groups decorated properties by user scope, then by application scope. Within a group
        /// they keep the order in which reflection returns them, and Load and Save pair values by
        /// that order.
        /// </summary>
        private Dictionary<LantariaSettingUserScope, Dictionary<LantariaSettingApplicationScope, List<KeyValuePair<LantariaSettingAttribute, PropertyInfo>>>> ExtractProperties(Type type)
        {
            var result = new Dictionary<LantariaSettingUserScope, Dictionary<LantariaSettingApplicationScope, List<KeyValuePair<LantariaSettingAttribute, PropertyInfo>>>>();

            // Non-public and static properties are included, which is why a private property such
            // as SelectedSetName is persisted.
            foreach (var propertyInformation in type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var attributes = propertyInformation.GetCustomAttributes(typeof(LantariaSettingAttribute), true).Cast<LantariaSettingAttribute>().ToArray();
                if (attributes.Length <= 0)
                {
                    continue;
                }

                // AllowMultiple is false, so the first attribute is the only one.
                var userScope = attributes[0].UserScope;
                var applicationScope = attributes[0].ApplicationScope;

                if (!result.ContainsKey(userScope))
                {
                    result.Add(userScope, new Dictionary<LantariaSettingApplicationScope, List<KeyValuePair<LantariaSettingAttribute, PropertyInfo>>>());
                }

                if (!result[userScope].ContainsKey(applicationScope))
                {
                    result[userScope].Add(applicationScope, new List<KeyValuePair<LantariaSettingAttribute, PropertyInfo>>());
                }

                result[userScope][applicationScope].Add(new KeyValuePair<LantariaSettingAttribute, PropertyInfo>(attributes[0], propertyInformation));
            }
            
            return result;
        }

        /// <summary>
        /// Treats a property as static when either its getter or its setter is static, including
        /// non-public accessors.
        /// </summary>
        private bool IsStatic(PropertyInfo property)
        {
            // A static property has only one 'Mode' ie. 'Static' or 'Instance', whatever that could mean.
            return (property.CanRead && property.GetGetMethod(true).IsStatic) || (property.CanWrite && property.GetSetMethod(true).IsStatic);
        }

        private void CheckTypeCompatibility(Type type)
        {
        }
    }
}
