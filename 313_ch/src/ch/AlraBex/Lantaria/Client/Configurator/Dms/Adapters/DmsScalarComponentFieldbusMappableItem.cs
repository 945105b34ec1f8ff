/*
 * Adapts a DMS scalar component so it can be listed as a fieldbus-mappable item, exposing the
 * component's name and its data entity's type as text. Identity rests wholly on the wrapped
 * component: adapters compare equal when their components are equal by object.Equals, and the hash
 * code is the component's, so adapters used as set members or dictionary keys match by component.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{

    /// <summary>
    /// Implements <see cref="IScalarIFieldbusMappableItem"/> to wrap an DmsScalarComponent
    /// </summary>
    public class DmsScalarComponentFieldbusMappableItem : IScalarIFieldbusMappableItem
    {
        /// <summary>
        /// The DmsScalarComponent that is mappable
        /// </summary>
        public IDmsScalarComponent ScalarComponent { get; }

        /// <inheritdoc />
        IScalarComponent IScalarIFieldbusMappableItem.ScalarComponent => ScalarComponent;

        /// <inheritdoc />
        public string TypeDescription
        {
            get
            {
                return ScalarComponent.DataEntity.Type.ToString();
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return ScalarComponent.Name;
            }
        }

        /// <summary>
        /// Initializes a new instance of the DmsScalarComponentFieldbusMappableItem class.
        /// </summary>
        /// <param name="scalarComponent">The scalar value component</param>
        public DmsScalarComponentFieldbusMappableItem(IDmsScalarComponent scalarComponent)
        {
            // No null check is made, so a null component only fails later, when a getter or
            // GetHashCode reads it.
            ScalarComponent = scalarComponent;
        }


        #region IEquatable<IFieldbusMappableItem> implementation


        /// <inheritdoc />
        public bool Equals(DmsScalarComponentFieldbusMappableItem other)
        {
            // Checking other for null first makes Equals(null) return false; object.Equals then
            // treats two null components as equal and otherwise defers to the component's own
            // Equals.
            return !(other is null) && Equals(ScalarComponent, other.ScalarComponent);
        }

        /// <inheritdoc />
        public bool Equals(IFieldbusMappableItem other)
        {
            // Any item that is not this adapter type becomes null through the cast and so compares
            // unequal.
            return Equals(other as DmsScalarComponentFieldbusMappableItem);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as DmsScalarComponentFieldbusMappableItem);
        }
        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same value that Equals compares, keeping equal adapters in the same hash
            // bucket.
            return ScalarComponent.GetHashCode();
        }

        #endregion
    }
}
