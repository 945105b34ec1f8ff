/*
 * Holds a group of rectifiers that share one reference rectifier, identified by a Guid that alone
 * drives equality and hashing. The internal constructor registers the group with RectifierManager,
 * and RectifierDefinition's constructor adds each member and sets the reference once.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Rectifiers {
    public class RectifierGroupDefinition : System.IEquatable<RectifierGroupDefinition> {
        public const string GLOBAL_RESOURCES_KEY = "rectGroup";
        public const string NAME_RESOURCE_KEY = "name";

        public string Name   {
            get {
                // Looks up the localized name under the group resource key, the group id and the
                // name key, using literals equal to the constants above.
                return LantariaResourceHelper.GetString( new LantariaResourceIdentifier( "rectGroup", this._groupId, "name" ) );
            }
        }

        public System.Guid Id   {
            get {
                return this._groupId;
            }
        }

        public IEnumerable<RectifierDefinition> Rectifiers   {
            get {
                return this._rectifiers;
            }
        }

        public RectifierDefinition ReferenceRectifier   {
            get {
                return this._referenceRectifier;
            }
            // Write-once: a second assignment throws, so a group has at most one reference
            // rectifier.
            internal set {
                if (this._referenceRectifier == null) {
                    this._referenceRectifier = value;
                }else {
                    throw new System.InvalidOperationException( "The reference rectifier can only be set once." );
                }
            }
        }

        internal RectifierGroupDefinition(System.Guid groupId) {
            this._groupId = groupId;
            this._rectifiers = new List<RectifierDefinition>();
            RectifierManager.AddGroup( this );
        }

        /// <summary>
        /// Groups compare equal by id alone, so a separately constructed instance with the same id
        /// would match; the manager refuses to register such a duplicate.
        /// </summary>
        public bool Equals(RectifierGroupDefinition other) {
            return other != null && this._groupId.Equals( other._groupId );
        }

        public override bool Equals(object obj) {
            return obj is RectifierGroupDefinition && this.Equals( (RectifierGroupDefinition)obj );
        }

        public override int GetHashCode() {
            return this._groupId.GetHashCode();
        }

        /// <summary>
        /// A rectifier that matches a member by id or system name is dropped without error if
        /// IsSame holds against the first match, and otherwise throws; only unmatched rectifiers
        /// are appended.
        /// </summary>
        internal void AddRectifier(RectifierDefinition rectifier) {
            IEnumerable<RectifierDefinition> rectifierDefinitions = this._rectifiers.Where<RectifierDefinition>( (u) => u.Id.Equals( rectifier.Id ) || u.SystemName.Equals( rectifier.SystemName ) );
            if (rectifierDefinitions.Any<RectifierDefinition>()) {
                if (!rectifierDefinitions.First<RectifierDefinition>().IsSame( rectifier )) {
                    throw new System.InvalidOperationException( $"The rectifier {rectifier.SystemName} or its Id is already contained in group {this._groupId}."+" Two rectifiers cannot have the same SystemName or Id within a single rectifier group." );
                }
            } else {
                this._rectifiers.Add( rectifier );
            }
        }

        private readonly System.Guid _groupId;
        private readonly List<RectifierDefinition> _rectifiers;
        private RectifierDefinition _referenceRectifier;
    }
}
