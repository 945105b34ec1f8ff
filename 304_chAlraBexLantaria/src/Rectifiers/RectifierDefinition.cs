/*
 * Defines rectifiers that convert float values within a group by way of its reference rectifier. A
 * value is first mapped into the reference scale by subtracting the offset and dividing by the
 * ratio. It is then mapped out into the target scale by multiplying by that ratio and adding that
 * offset. The factories either create a reference rectifier, which opens a new group with ratio 1
 * and offset 0, or attach a rectifier to an existing reference's group. Each construction
 * registers the instance with its group and with RectifierManager.
 */
namespace ch.AlraBex.Lantaria.Rectifiers {
    public class RectifierDefinition {
        /// <summary>
        /// True only for the rectifier that anchors its group; such a rectifier skips the
        /// to-reference step in ConvertTo.
        /// </summary>
        private readonly bool m_isReferenceRectifier;
        private readonly bool m_hasOffset;

        public double Ratio   {
            get;
        }

        public double Offset   {
            get;
        }

        public System.Guid Id   {
            get;
        }

        public string SystemName   {
            get;
        }

        public RectifierGroupDefinition Group   {
            get;
        }

        public RectifierFamily Family   {
            get;
        }

        /// <summary>
        /// Registration order matters: the group's duplicate check runs first, then a reference
        /// rectifier claims the group's single ReferenceRectifier slot, which throws if it is
        /// already taken, and finally the manager's check runs across all groups.
        /// </summary>
        protected RectifierDefinition(System.Guid rectifierId, string systemName, RectifierGroupDefinition group, RectifierFamily family, double ratio, double offset, bool isReferenceRectifier) {
            if (family == null) {
                throw new System.ArgumentNullException( "family" );
            }

            this.Id = rectifierId;
            this.SystemName = systemName;
            this.Group = group;
            this.Family = family;
            this.Ratio = ratio;
            this.Offset = offset;
            this.m_isReferenceRectifier = isReferenceRectifier;
            this.m_hasOffset = !(offset == 0.0);
            group.AddRectifier( this );
            if (this.m_isReferenceRectifier) {
                this.Group.ReferenceRectifier = this;
            }

            RectifierManager.AddRectifier( this );
        }

        /// <summary>
        /// Converts one value from this rectifier's scale to the given one's. With a source of
        /// ratio 1000 and no offset, and the reference as target, 2500 becomes 2500 / 1000 = 2.5.
        /// With the reference as source and a target of ratio 1.8 and offset 32, with useOffset
        /// true, 10 becomes 10 * 1.8 + 32 = 50.
        /// </summary>
        public float ConvertTo(RectifierDefinition rectifier, bool useOffset, float value) {
            if (this.Id.Equals( rectifier.Id )) {
                return value;
            }

            if (!rectifier.Group.Equals( this.Group )) {
                throw new System.ArgumentException( "Both rectifiers must be from the same group to be converted.", nameof( rectifier ) );
            }

            if (!this.m_isReferenceRectifier) {
                value = this.m_hasOffset & useOffset ? this.ConvertToReferenceUsingOffset( value ) : this.ConvertToReferenceNotUsingOffset( value );
            }

            // The target's offset is applied whenever useOffset is set; a target with offset 0
            // just adds zero.
            return !useOffset ? rectifier.ConvertFromReferenceNotUsingOffset( value ) : rectifier.ConvertFromReferenceUsingOffset( value );
        }

        /// <summary>
        /// Same conversion for an array; returns the input array itself when both ids match,
        /// otherwise a new array, leaving the input unchanged.
        /// </summary>
        public float[] ConvertTo(RectifierDefinition rectifier, bool useOffset, float[] values) {
            if (this.Id.Equals( rectifier.Id )) {
                return values;
            }

            if (!rectifier.Group.Equals( this.Group )) {
                throw new System.ArgumentException( "Both rectifiers must be from the same group to be converted.", nameof( rectifier ) );
            }

            // The copy supplies the starting values when this is the reference rectifier and the
            // to-reference loops are skipped.
            float[] singleArray = new float[values.Length];
            values.CopyTo( singleArray, 0 );
            if (!this.m_isReferenceRectifier) {
                if (this.m_hasOffset & useOffset) {
                    for (int i = 0; i < values.Length; i++) {
                        singleArray[i] = this.ConvertToReferenceUsingOffset( values[i] );
                    }
                } else {
                    for (int j = 0; j < values.Length; j++) {
                        singleArray[j] = this.ConvertToReferenceNotUsingOffset( values[j] );
                    }
                }
            }

            if (useOffset) {
                for (int k = 0; k < singleArray.Length; k++) {
                    singleArray[k] = rectifier.ConvertFromReferenceUsingOffset( singleArray[k] );
                }
            } else {
                for (int l = 0; l < singleArray.Length; l++) {
                    singleArray[l] = rectifier.ConvertFromReferenceNotUsingOffset( singleArray[l] );
                }
            }

            return singleArray;
        }

        public static RectifierDefinition CreateReferenceRectifier(string rectifierId, string systemName, RectifierFamily family) {
            return RectifierDefinition.CreateReferenceRectifier( new System.Guid( rectifierId ), systemName, family );
        }

        public static RectifierDefinition CreateReferenceRectifier(System.Guid rectifierId, string systemName, RectifierFamily family) {
            // The new group takes the rectifier's own id; creating it throws if RectifierManager
            // already holds a group with that id.
            return new RectifierDefinition( rectifierId, systemName, new RectifierGroupDefinition( rectifierId ), family, 1, 0, true );
        }

        public static RectifierDefinition CreateRectifier(string rectifierId, string systemName, RectifierFamily family, double ratio, RectifierDefinition referenceRectifier) {
            return RectifierDefinition.CreateRectifier( new System.Guid( rectifierId ), systemName, family, ratio, referenceRectifier );
        }

        public static RectifierDefinition CreateRectifier(System.Guid rectifierId, string systemName, RectifierFamily family, double ratio, RectifierDefinition referenceRectifier) {
            return RectifierDefinition.CreateRectifier( rectifierId, systemName, family, ratio, 0, referenceRectifier );
        }

        public static RectifierDefinition CreateRectifier(string rectifierId, string systemName, RectifierFamily family, double ratio, double offset, RectifierDefinition referenceRectifier) {
            return RectifierDefinition.CreateRectifier( new System.Guid( rectifierId ), systemName, family, ratio, offset, referenceRectifier );
        }

        public static RectifierDefinition CreateRectifier(System.Guid rectifierId, string systemName, RectifierFamily family, double ratio, double offset, RectifierDefinition referenceRectifier) {
            if (referenceRectifier == null) {
                throw new System.ArgumentNullException( "referenceRectifier" );
            }

            // Joins the reference rectifier's group, so ConvertTo can pair it with any rectifier
            // created from the same reference.
            return new RectifierDefinition( rectifierId, systemName, referenceRectifier.Group, family, ratio, offset, false );
        }

        /// <summary>
        /// Inverse of ConvertFromReferenceUsingOffset: with ratio 1.8 and offset 32, the value 50
        /// maps back to (50 - 32) / 1.8 = 10; the arithmetic runs in double before the cast to
        /// float.
        /// </summary>
        protected virtual float ConvertToReferenceUsingOffset(float value) {
            return (float)((value - this.Offset) / this.Ratio);
        }

        protected virtual float ConvertToReferenceNotUsingOffset(float value) {
            return (float)(value / this.Ratio);
        }

        protected virtual float ConvertFromReferenceUsingOffset(float value) {
            return (float)(value * this.Ratio + this.Offset);
        }

        protected virtual float ConvertFromReferenceNotUsingOffset(float value) {
            return (float)(value * this.Ratio);
        }

        /// <summary>
        /// Compares id, system name, ratio and offset but not group or family; the registries use
        /// it to accept an exact repeat without error.
        /// </summary>
        internal virtual bool IsSame(RectifierDefinition rectifier) {
            if (this.Id.Equals( rectifier.Id ) && this.SystemName.Equals( rectifier.SystemName ) && this.Ratio.Equals( rectifier.Ratio )) {
                return this.Offset.Equals( rectifier.Offset );
            }

            return false;
        }
    }
}
