/*
 * Keeps a list of LoggerPreferences that protobuf serializes as one field and that Get restores,
 * returning an empty set when no saved value exists. Two sets are equal when they have the same
 * count and every preference in this set has an equal one in the other. Order is ignored in that
 * comparison.
 */
using System;

using System.Collections.Generic;
using System.Xml.Convert;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Settings
{
    /// <summary>
    /// A set of logger preferences.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class LoggerPreferencesSet : IEquatable<LoggerPreferencesSet>
    {
        /// <summary>
        /// The list is created once in the constructor and handed out by Preferences, so callers
        /// add and remove entries on this same instance.
        /// </summary>
        [ProtoMember(1)]
        private readonly List<LoggerPreferences> m_preferences;

        public const string CUSTOM_SET_SYSTEM_NAME = "Custom";

        /// <summary>
        /// Ctor.
        /// </summary>
        public LoggerPreferencesSet()
        {
            m_preferences = new List<LoggerPreferences>();
        }

        /// <summary>
        /// Preferences.
        /// </summary>
        public List<LoggerPreferences> Preferences
        {
            get { return m_preferences; }
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(LoggerPreferencesSet other)
        {
            if (other != null)
            {
                // Containment relies on LoggerPreferences.Equals, so entries match by level and
                // file name only; the count check comes first and short-circuits sets of different
                // sizes.
                if (Preferences.Count == other.Preferences.Count)
                {
                    foreach (LoggerPreferences item in Preferences)
                    {
                        if (!other.Preferences.Contains(item))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is LoggerPreferencesSet other)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// GetHashCode.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only the count is hashed, which keeps the hash independent of order and consistent
            // with the order-free Equals.
            return Preferences.Count.GetHashCode();
        }

        /// <summary>
        /// Get the preferences from their saved state.
        /// </summary>
        /// <param name="value"></param>
        public static LoggerPreferencesSet Get(string value)
        {
            // Null or empty input gives a new empty set rather than a deserialized one.
            return string.IsNullOrEmpty(value) ? new LoggerPreferencesSet() : SerializationExtension.DeserializeObject<LoggerPreferencesSet>(value);
        }
    }
}
