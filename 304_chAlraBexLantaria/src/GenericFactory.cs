using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Allows generic registering of factory methods.
    /// </summary>
    /// <typeparam name="T">Type of the factory's dependency.</typeparam>
    /// <typeparam name="TV">Type that will be built by the factory with the dependency <c>T</c>.</typeparam>
    public class GenericFactory<T, TV>
    {
        /// <summary>
        /// One creator per key. The key is handed back to the creator, so one creator can be
        /// registered under several keys and still tell them apart.
        /// </summary>
        private readonly Dictionary<T, Func<T, object[], TV>> m_registeredFactories = new();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericFactory<T, TV>));

        /// <summary>
        /// Registers a factory method.
        /// </summary>
        /// <param name="key">The dependency the factory will use to create the value.</param>
        /// <param name="creator">The factory method.</param>
        public void Register(T key, Func<T, object[], TV> creator)
        {
            // Registering an existing key replaces the old creator and only logs a warning; it
            // never throws.
            if (m_registeredFactories.ContainsKey(key))
            {
                string message;
                // ToString of a user key can throw; the fallback message keeps that from failing
                // the registration.
                try
                {
                    message = "There was already a factory registered for " + key?.ToString() + ". The previous factory will be replaced.";
                }
                catch (Exception)
                {
                    message = "There was already a factory registered. The previous factory will be replaced.";
                }

                _logger.Warning(message);
            }

            m_registeredFactories[key] = creator;
        }

        /// <summary>
        /// Removes the factory method registered for the specified key.
        /// </summary>
        /// <param name="key">The key of the factory method to remove.</param>
        public void Unregister(T key)
        {
            // Removing a key that was never registered does nothing.
            m_registeredFactories.Remove(key);
        }

        /// <summary>
        /// Verifies if there is a factory method registered for the specified key.
        /// </summary>
        /// <param name="key">The key to check.</param>
        /// <returns>True if a factory has been created for the specified key, false otherwise.</returns>
        public bool IsRegistered(T key)
        {
            return m_registeredFactories.ContainsKey(key);
        }

        /// <summary>
        /// Creates a value using the factory method that has been registered for the specified key.
        /// </summary>
        /// <param name="key">The key of the factory method to use.</param>
        /// <param name="parameters">Optional parameters for the factory method.</param>
        /// <returns>The created value.</returns>
        public TV Instantiate(T key, params object[] parameters)
        {
            // An unknown key throws ArgumentException instead of returning a default value.
            if (!m_registeredFactories.TryGetValue(key, out var result))
            {
                throw new ArgumentException("There is no factory method registered for this type.", nameof(key));
            }

            // With no extra arguments, parameters is an empty array.
            return result(key, parameters);
        }

        /// <summary>
        /// Removes all factories that have been created.
        /// </summary>
        public void Clear()
        {
            m_registeredFactories.Clear();
        }
    }
}
