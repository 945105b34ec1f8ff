namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;

    #endregion

    /// <summary>
    /// The <see cref="AxisSystemGroup"/> class.
    /// </summary>
    public class AxisSystemGroup : IAxisSystemElement, IDisposable, System.Xml.Serialization.IXmlSerializable
    {
        private const string XML_ELEMENT_AXISSYSTEMGROUP = "AxisSystemGroup";

        private const string XML_ELEMENT_AXISSYSTEMS = "AxisSystems";

        private const string XML_ELEMENT_AXISSYSTEMITEM = "Item";

        private const string XML_ATTRIBUTE_AXISSYSTEMTYPE = "Type";

        private readonly List<AxisSystem> m_axisSystems = new List<AxisSystem>();

        private readonly System.Threading.ReaderWriterLockSlim m_axisSystemsLock = new System.Threading.ReaderWriterLockSlim(System.Threading.LockRecursionPolicy.SupportsRecursion);

        private readonly Client.Plot.PlotModel m_plotModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisSystemGroup"/> class.
        /// </summary>
        /// <param name="plotModel">
        /// The plot model.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Raised when the parameter <paramref name="plotModel"/> is null.
        /// </exception>
        public AxisSystemGroup(Client.Plot.PlotModel plotModel)
        {
            if (plotModel == null)
            {
                throw new ArgumentNullException(nameof(plotModel));
            }

            m_plotModel = plotModel;
        }

        /// <summary>
        /// Occurs when axis systems are removed from the group.
        /// </summary>
        public event EventHandler<AxisSystemElementsRemovedEventArgs> AxisSystemElementsRemoved;

        /// <summary>
        /// Gets the type of the axis system element.
        /// </summary>
        public AxisSystemElementType Type => AxisSystemElementType.AxisSystemGroup;

        /// <summary>
        /// Gets the axis system component type.
        /// </summary>
        /// <value>
        /// The axis system component type.
        /// </value>
        public SubAreaComponentType SubAreaComponentType => SubAreaComponentType.Main;

        /// <summary>
        /// Gets the plot model.
        /// </summary>
        public Client.Plot.PlotModel PlotModel => m_plotModel;

        /// <summary>
        /// Gets the axis systems.
        /// </summary>
        public IEnumerable<AxisSystem> AxisSystems
        {
            get
            {
                m_axisSystemsLock.EnterReadLock();

                try
                {
                    // The copy is taken under the read lock so callers can enumerate it while
                    // other threads add or remove systems.
                    return m_axisSystems.ToArray();
                }
                finally
                {
                    m_axisSystemsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Adds the axis system if not already in the axis system group.
        /// </summary>
        /// <param name="axisSystem">
        /// The axis system.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Raised when the parameter <paramref name="axisSystem"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Raised when the parameter <paramref name="axisSystem"/> is not in the same plot model
        /// as the axis system group.
        /// </exception>
        public void AddAxisSystemIfNotExist(AxisSystem axisSystem)
        {
            if (axisSystem == null)
            {
                throw new ArgumentNullException(nameof(axisSystem));
            }

            // Only systems that belong to this group's plot model are accepted, so every member
            // shares one plot model.
            if (axisSystem.PlotModel != m_plotModel)
            {
                throw new ArgumentException("The axis system is not in the plot model of the axis system group.");
            }

            // The upgradeable read lock lets the containment check and the add happen as one step,
            // so two threads adding the same system cannot both pass the check and insert it
            // twice.
            m_axisSystemsLock.EnterUpgradeableReadLock();

            try
            {
                // A system already in the group is ignored rather than rejected, so repeated calls
                // leave a single entry.
                if (!m_axisSystems.Contains(axisSystem))
                {
                    m_axisSystemsLock.EnterWriteLock();

                    try
                    {
                        m_axisSystems.Add(axisSystem);
                    }
                    finally
                    {
                        m_axisSystemsLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                m_axisSystemsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Determines whether the axis system group contains the axis system.
        /// </summary>
        /// <param name="axisSystem">
        /// The axis system.
        /// </param>
        /// <returns>
        /// True if the axis system group contains the given axis system, false otherwise.
        /// </returns>
        public bool ContainsAxisSystem(AxisSystem axisSystem)
        {
            m_axisSystemsLock.EnterReadLock();

            try
            {
                // A null argument gives false instead of an exception, unlike the add and remove
                // methods.
                return (axisSystem != null) && m_axisSystems.Contains(axisSystem);
            }
            finally
            {
                m_axisSystemsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Removes an axis system from the axis system group.
        /// </summary>
        /// <param name="axisSystem">
        /// The axis system to remove.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Raised when the parameter <paramref name="axisSystem"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Raised when the parameter <paramref name="axisSystem"/> is not in the axis system group.
        /// </exception>
        public void RemoveAxisSystem(AxisSystem axisSystem)
        {
            if (axisSystem == null)
            {
                throw new ArgumentNullException(nameof(axisSystem));
            }

            m_axisSystemsLock.EnterUpgradeableReadLock();

            try
            {
                // The check runs under the upgradeable lock, so no other writer can remove the
                // system between the check and the removal.
                if (!m_axisSystems.Contains(axisSystem))
                {
                    throw new ArgumentException("The axis system is not present in the group.");
                }

                m_axisSystemsLock.EnterWriteLock();

                try
                {
                    m_axisSystems.Remove(axisSystem);
                }
                finally
                {
                    m_axisSystemsLock.ExitWriteLock();
                }
            }
            finally
            {
                m_axisSystemsLock.ExitUpgradeableReadLock();
            }

            // The event is raised after every lock is released, so handlers can call back into the
            // group, even to add or remove systems, without running under this group's locks.
            NotifyAxisSystemRemoved(axisSystem);
        }

        /// <summary>
        /// Implements the IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            // The write lock keeps readers and writers out while each system is disposed and the
            // list is emptied; after this the group holds no systems.
            m_axisSystemsLock.EnterWriteLock();

            try
            {
                foreach (var axisSystem in m_axisSystems)
                {
                    axisSystem.Dispose();
                }

                m_axisSystems.Clear();
            }
            finally
            {
                m_axisSystemsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <returns>
        /// always null.
        /// </returns>
        XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
        {
            // returns null, as no schema is applied to the XML document
            return null;
        }

        /// <summary>
        /// Reads the XML data.
        /// </summary>
        /// <param name="reader">The reader for the XML data.</param>
        /// <exception cref="InvalidOperationException">The format of the XML is invalid for deserialization.</exception>
        void System.Xml.Serialization.IXmlSerializable.ReadXml(XmlReader reader)
        {
            // loop though xml file
            do
            {
                // Elements with other names are skipped, and the outer reader keeps advancing
                // until the document ends.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // switch according to element name
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_AXISSYSTEMGROUP:
                            // <AxisSystemGroup>
                            break;

                        case XML_ELEMENT_AXISSYSTEMS:
                            // <AxisSystems>
                            using (XmlReader axisSystemsReader = reader.ReadSubtree())
                            {
                                // <AxisSystems>
                                while (axisSystemsReader.Read())
                                {
                                    // loop though all axis systems
                                    if ((axisSystemsReader.NodeType == XmlNodeType.Element) && axisSystemsReader.LocalName.Equals(XML_ELEMENT_AXISSYSTEMITEM))
                                    {
                                        // <Item Type="...">
                                        using (XmlReader axisSystemReader = axisSystemsReader.ReadSubtree())
                                        {
                                            // <Item Type="...">
                                            axisSystemReader.Read();

                                            // search the axis system type attribute
                                            string axisSystemType = axisSystemReader.GetAttribute(XML_ATTRIBUTE_AXISSYSTEMTYPE) ??
                                                                    throw new InvalidOperationException("The axis system type attribute is not defined.");

                                            // create the axis system
                                            AxisSystem axisSystem = (AxisSystem)AxisSystemElementFactory.CreateAxisSystemElement((AxisSystemElementType)Enum.Parse(typeof(AxisSystemElementType), axisSystemType), m_plotModel);

                                            // continue reading the axis system
                                            axisSystemReader.Read();
                                            // The nested reader is positioned past the Item
                                            // element, so the system reads only its own content
                                            // and cannot run past the end of its Item.
                                            axisSystem.ReadXml(axisSystemReader);

                                            // add the axis system
                                            m_axisSystems.Add(axisSystem);
                                        }
                                    }
                                }
                            }

                            // Systems read here are appended to any already present, and no lock
                            // is taken, so reading is expected to happen before the group is
                            // shared between threads.
                            break;
                    }
                }
            }
            while (reader.Read());
        }

        /// <summary>
        /// Writes the serialized XML data from the object data.
        /// </summary>
        /// <param name="writer">The writer for the XML data.</param>
        void System.Xml.Serialization.IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // <AxisSystemGroup>
            writer.WriteStartElement(XML_ELEMENT_AXISSYSTEMGROUP);

            // <AxisSystems>
            writer.WriteStartElement(XML_ELEMENT_AXISSYSTEMS);

            // loop on all axis systems of the group
            foreach (var axisSystem in m_axisSystems)
            {
                // <Item Type="...">
                writer.WriteStartElement(XML_ELEMENT_AXISSYSTEMITEM);

                // write the axis system type
                writer.WriteAttributeString(XML_ATTRIBUTE_AXISSYSTEMTYPE, axisSystem.Type);

                // write the axis system
                axisSystem.WriteXml(writer);

                // </Item>
                writer.WriteEndElement();
            }

            // </AxisSystems>
            writer.WriteEndElement();

            // </AxisSystemGroup>
            writer.WriteEndElement();
        }

        private void NotifyAxisSystemRemoved(AxisSystem axisSystem)
        {
            // The removed system is wrapped in a one-element array because the event arguments
            // carry a collection.
            AxisSystemElementsRemoved?.Invoke(this, new AxisSystemElementsRemovedEventArgs(new[] {axisSystem}));
        }
    }
}
