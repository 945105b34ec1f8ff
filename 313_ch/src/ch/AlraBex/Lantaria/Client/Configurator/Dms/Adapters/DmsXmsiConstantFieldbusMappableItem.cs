/*
 * Abstract base that presents an XMSi constant as a fieldbus-mappable item, giving its name and
 * type text; the float and integer subclasses only narrow the constructor argument. Equality and
 * hashing delegate to the wrapped constant.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{

    /// <summary>
    /// Implements <see cref="IFieldbusMappableItem"/> to wrap a DmsXmsiConstant
    /// </summary>
    public abstract class DmsXmsiConstantFieldbusMappableItem : IFieldbusMappableItem
    {

        /// <summary>
        /// The XmsiConstant that is mappable
        /// </summary>
        public DmsXmsiConstant XmsiConstant { get; }

        /// <inheritdoc />
        public string TypeDescription
        {
            get
            {
                return XmsiConstant.Type.ToString();
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return XmsiConstant.Name;
            }
        }

        /// <summary>
        /// Initializes a new instance of the DmsXmsiConstantFieldbusMappableItem class.
        /// </summary>
        /// <param name="constant">The DmsXmsiConstant</param>
        protected DmsXmsiConstantFieldbusMappableItem(DmsXmsiConstant constant)
        {
            XmsiConstant = constant;
        }


        #region IEquatable<IFieldbusMappableItem> implementation


        /// <inheritdoc />
        public bool Equals(DmsXmsiConstantFieldbusMappableItem other)
        {
            // Because other is typed as this base, a float adapter and an integer adapter wrapping
            // equal constants compare equal.
            return !(other is null) && Equals(XmsiConstant, other.XmsiConstant);
        }

        /// <inheritdoc />
        public bool Equals(IFieldbusMappableItem other)
        {
            // The cast targets the base class, so instances of every subclass pass it and only
            // unrelated item types yield false.
            return Equals(other as DmsXmsiConstantFieldbusMappableItem);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as DmsXmsiConstantFieldbusMappableItem);
        }
        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same constant that Equals compares, so equal adapters hash alike.
            return XmsiConstant.GetHashCode();
        }

        #endregion
    }
}
