using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Provides methods in order to access alternative configuration types.
    /// </summary>
    public static class AlternativeConfigurationTypeProvider
    {
        #region Fields

        /// <summary>
        /// One static, process-wide set. A HashSet drops duplicates by the types' own equality, and
        /// it is not synchronized, so registrations should happen before concurrent reads.
        /// </summary>
        private static readonly HashSet<IAlternativeConfigurationType> m_types = new HashSet<IAlternativeConfigurationType>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the known configuration types that are supported by configurator.
        /// </summary>
        /// <value>The types.</value>
        public static IEnumerable<IAlternativeConfigurationType> Types
        {
            get
            {
                // Callers get the live set; enumerating while AddType runs throws.
                return m_types;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        public static void AddType(IAlternativeConfigurationType type)
        {
            // Adding an entry that is already present does nothing.
            m_types.Add(type);
        }

        #endregion

        /// <summary>
        /// Returns the gui helper whose configuration root type matches the given type.
        /// </summary>
        /// <param name="type">Type of the <see cref="IAlternativeConfigurationType.ConfigurationRootType"/>.</param>
        /// <returns>The matching <see cref="IAlternativeConfigurationType"/>. Null if no match was found.</returns>
        public static IAlternativeConfigurationType GetMatchingType(Type type)
        {
            // Exact type equality, so derived root types do not match. When several entries match,
            // enumeration order of the HashSet decides which one is returned, and that order is
            // not defined.
            return m_types.Where(t => t.ConfigurationRootType.Equals(type)).FirstOrDefault();
        }
    }

}
