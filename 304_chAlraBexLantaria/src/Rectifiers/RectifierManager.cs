/*
 * Keeps process-wide lists of the registered rectifiers and rectifier groups, filled as their
 * constructors call AddGroup and AddRectifier. Lookups search these lists by id, by system name,
 * or by localized display name or abbreviation. The static constructor runs before the class is
 * first used and calls SystemRectifierProvider.Initialize once the lists exist.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Rectifiers {
    internal static class RectifierManager {
        static RectifierManager() {
            // The lists are assigned before the provider call, so any registration reached from
            // that call finds them.
            RectifierManager.m_rectifiers = new List<RectifierDefinition>();
            RectifierManager.m_rectifierGroups = new List<RectifierGroupDefinition>();
            SystemRectifierProvider.Initialize();
        }

        internal static IEnumerable<RectifierGroupDefinition> Groups   {
            get {
                return RectifierManager.m_rectifierGroups;
            }
        }

        internal static IEnumerable<RectifierDefinition> Rectifiers   {
            get {
                return RectifierManager.m_rectifiers;
            }
        }

        /// <summary>
        /// Throws NotSupportedException through Get when no rectifier has the id, rather than
        /// returning null.
        /// </summary>
        internal static RectifierDefinition GetRectifier(System.Guid rectifierId) {
            return RectifierManager.Get<RectifierDefinition>( RectifierManager.m_rectifiers.Where<RectifierDefinition>( (r) => r.Id.Equals( rectifierId ) ) );
        }

        internal static RectifierDefinition GetRectifier(string systemName) {
            // System names match by exact, case-sensitive comparison.
            return RectifierManager.Get<RectifierDefinition>( RectifierManager.m_rectifiers.Where<RectifierDefinition>( (r) => r.SystemName.Equals( systemName ) ) );
        }

        public static IEnumerable<RectifierDefinition> GetRectifiersFromName(string displayName, bool isCaseInsensitive) {
            return RectifierManager.GetQualifierFromText( displayName, isCaseInsensitive, "displayName" );
        }

        public static IEnumerable<RectifierDefinition> GetRectifiersFromAbbreviation(string abbreviation, bool isCaseInsensitive) {
            return RectifierManager.GetQualifierFromText( abbreviation, isCaseInsensitive, "abbreviation" );
        }

        internal static RectifierGroupDefinition GetGroup(System.Guid groupId) {
            return RectifierManager.Get<RectifierGroupDefinition>( RectifierManager.m_rectifierGroups.Where<RectifierGroupDefinition>( (g) => g.Id.Equals( groupId ) ) );
        }

        internal static void AddGroup(RectifierGroupDefinition group) {
            // Group ids must be unique across the process; unlike rectifiers, a repeated group is
            // never accepted without error.
            if (RectifierManager.m_rectifierGroups.Where<RectifierGroupDefinition>( (g) => g.Id.Equals( group.Id ) ).Count<RectifierGroupDefinition>() > 0) {
                throw new System.InvalidOperationException( string.Format( "A rectifier group with the ID {0} already exists." , group.Id ) );
            }
            RectifierManager.m_rectifierGroups.Add( group );
        }

        internal static void AddRectifier(RectifierDefinition rectifier) {
            // Applies the same duplicate rule as the group's AddRectifier but across all groups.
            // An id or system name therefore appears only once program-wide, unless the new
            // definition matches the existing one by IsSame.
            IEnumerable<RectifierDefinition> rectifierDefinitions = RectifierManager.m_rectifiers.Where<RectifierDefinition>( (g) => g.Id.Equals( rectifier.Id ) || g.SystemName.Equals( rectifier.SystemName ) );
            if (rectifierDefinitions.Count<RectifierDefinition>() > 0) {
                if (!rectifierDefinitions.First<RectifierDefinition>().IsSame( rectifier )) {
                    throw new System.InvalidOperationException( $"A rectifier with the same name or ID {rectifier.SystemName} already exists."+" Rectifier definition would be ambiguous." );
                }
            }else {
                RectifierManager.m_rectifiers.Add( rectifier );
            }
        }

        private static IEnumerable<RectifierDefinition> GetQualifierFromText(string text, bool isCaseInsensitive, string resourceType) {
            // Fetches each rectifier's resource string under the rectifier key, its id and the
            // given resource type. It compares that string with the text using the invariant
            // culture, ignoring case on request. ToArray takes a snapshot, and when nothing
            // matches the result is an empty array.
            return RectifierManager.m_rectifiers.Where<RectifierDefinition>( (q) => LantariaResourceHelper.GetString( new LantariaResourceIdentifier( "rect" , q.Id , resourceType ) ).Equals( text , isCaseInsensitive ? System.StringComparison.InvariantCultureIgnoreCase : System.StringComparison.InvariantCulture ) ).ToArray<RectifierDefinition>();
        }
        /// <summary>
        /// Returns the first element, or throws NotSupportedException when the sequence is empty.
        /// </summary>
        private static T Get<T>(IEnumerable<T> enumerable) {
            if (enumerable.Any<T>()) {
                return enumerable.First<T>();
            }
            throw new System.NotSupportedException( "Couldn't find an implementation for " + typeof( T ) + ": " + enumerable );
        }

        private static readonly List<RectifierDefinition> m_rectifiers;
        private static readonly List<RectifierGroupDefinition> m_rectifierGroups;
    }
}
