using System;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{

    /// <summary>
    /// Implements <see cref="IFieldbusMappableItem"/> to wrap an XmsiPort SignOfLife
    /// </summary>
    public class DmsXmsiSignOfLifeFieldbusMappableItem : IFieldbusMappableItem
    {

        /// <summary>
        /// The XMSi port that is to be mapped
        /// </summary>
        public DmsXmsiPort Port { get; }

        /// <inheritdoc />
        public string TypeDescription
        {
            // Name and type description are the same resource text for every port, so only Port
            // tells instances apart.
            get { return Name; }
        }

        /// <inheritdoc />
        public string Name
        {
            get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.XmsiFieldbusSignOfLife; }
        }

        /// <summary>
        /// Initializes a new instance of the DmsXmsiSignOfLifeFieldbusMappableItem class.
        /// </summary>
        /// <param name="port">The XMSi port that is to be mapped</param>
        public DmsXmsiSignOfLifeFieldbusMappableItem(DmsXmsiPort port)
        {
            // Rejecting null here keeps Port non-null, which GetHashCode relies on.
            if(port == null)
            {
                throw new ArgumentNullException(nameof(port));
            }

            Port = port;
        }


        #region IEquatable<IFieldbusMappableItem> implementation


        /// <inheritdoc />
        public bool Equals(DmsXmsiSignOfLifeFieldbusMappableItem other)
        {
            // Two adapters match when they wrap equal ports, since their Name values are always
            // identical.
            return !(other is null) && Equals(Port, other.Port);
        }

        /// <inheritdoc />
        public bool Equals(IFieldbusMappableItem other)
        {
            return Equals(other as DmsXmsiSignOfLifeFieldbusMappableItem);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as DmsXmsiSignOfLifeFieldbusMappableItem);
        }
        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Port.GetHashCode();
        }

        #endregion
    }
}
