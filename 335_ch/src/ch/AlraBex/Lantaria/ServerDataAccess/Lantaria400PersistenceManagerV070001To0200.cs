/*
 * Migrates a LANTARIA database from the 1.0.0 server schema to 2.0.0. The old tables
 * ServerConfiguration, EthernetSettings, SerialSettings, DataDescription and QuantityProposal are
 * read into one XML configuration message, then dropped, and the message is stored as a row of the
 * Configuration table. Update0100To0200 is the entry point and fixes the order: read, drop, then
 * insert, since the drop removes the source data. The XML is built with small writer extensions
 * that emit Object, InlineObject and Property elements, and objects get unique random ids from one
 * shared set. A SHA-256 hash of the finished message body is added to its root as an attribute
 * before the message is serialized to bytes.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

using IoPorts = System.IO.Ports;
using ModbusConfig = ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.ServerDataAccess
{
    /// <summary>
    /// Gateway firmware version 7.1.0.1, MODBUS LANTARIA Server version 2.0.0.
    /// </summary>
    internal static class Lantaria400PersistenceManagerV070001To0200
    {
        /// <summary>
        /// Reading must come first because UpdateDatabase drops every table the reader queries. The
        /// returned flag then decides whether anything is inserted, so a database with no active
        /// server row ends up with its old tables dropped and no new Configuration row.
        /// </summary>
        public static void Update0100To0200(SQLiteConnection connection)
        {
            byte[] serverConfiguration;

            // Read server configuration for later persisting.
            var serverConfigurationInXml = ReadConfigurationInXml(connection, out serverConfiguration);

            // Runs only after the read has copied everything into serverConfiguration; an
            // exception thrown during the read stops the migration before any table is dropped.
            UpdateDatabase(connection);

            // Prevent from overwritting a configuration from a previous update.
            if (serverConfigurationInXml)
            {
                // Stores the bytes built by ReadConfigurationInXml as the new Configuration row.
                WriteConfiguration(connection, serverConfiguration);
            }
        }

        /// <summary>
        /// Returns true with the XML bytes of the new configuration, or false with data null when
        /// no active server row exists or the reloaded document has no root. The server Object is
        /// left open while the data descriptions, the Ethernet and serial masters, the
        /// active-master reference and the quantity proposals are written, so all of them end up
        /// nested inside it.
        /// </summary>
        private static bool ReadConfigurationInXml(SQLiteConnection connection, out byte[] data)
        {
            // random and alreadyUsed are shared by every GetNewId call below, so no two objects in
            // the message get the same id; the server's own id is seeded into the set first.
            var random = new Random();
            var alreadyUsed = new HashSet<Int32>();

            // Must flush bit writer before closing the memory stream target to force the data to be written.
            byte[] configurationInMemory;
            using (var innerMemoryStream = new MemoryStream())
            {
                // Prepare the file that will be transfer to the client.
                using (var bitWriter = new XmlTextWriter(innerMemoryStream, System.Text.Encoding.UTF8))
                {
                    // Root of the file.
                    bitWriter.WriteStartElement(Strings.ConfigurationMessageBody);

                        //
                        // Write the event service
                        //  This is an hard coded event collector because LANTARIA Server version 1.0.0 does not support event collection.
                        //

                        bitWriter.WriteStartElement(Strings.EventService);

                        bitWriter.WriteStartElement(Strings.EventCollector);

                            bitWriter.WriteAttributeString(Strings.Name, Strings.RemoteServer);
                            bitWriter.WriteAttributeString(Strings.ConnectionState, Strings.Connected);
                            bitWriter.WriteAttributeString(Strings.ConnectionMode, Strings.Polling);

                        bitWriter.WriteEndElement();

                        // Closes EventService, whose only child is the collector above.
                        bitWriter.WriteEndElement();

                    // Properties of the server.
                    using (var command = connection.CreateCommand())
                    {
                        // Only the first row matching is_active is used, and the values below are
                        // read by their ordinal in this select list, not by column name.
                        command.CommandText = "SELECT name, auto_start_enabled, is_active, port, host, radius, latitude, longitude, location_definition_type FROM ServerConfiguration WHERE is_active LIMIT 1";

                        using (var reader = command.ExecuteReader())
                        {
                            // With no row, the method returns false before any further table is
                            // read; the using blocks then dispose the writer with the document
                            // unfinished, and that buffer is discarded.
                            if (reader.Read())
                            {
                                // Save the id to prevent from reusing an already existing one.
                                alreadyUsed.Add(reader.GetInt32(0));

                                // Opened here and closed only by the WriteEndElement marked Server
                                // near the end, so everything written in between becomes a child
                                // of this object.
                                bitWriter.WriteStartObjectElement(Strings.Server, Strings.InheritsServer, id: reader.GetInt32(0));
                                bitWriter.WritePropertyElement(Strings.Name, Strings.RemoteServer, Strings.StringTypeCode);

                                // Ordinal 1 is parsed into an identifier. Only the two identifier
                                // kinds tested below produce an Identifier element; any other kind
                                // leaves it out.
                                ServerIdentifier serverIdentifier = ServerIdentifier.FromString(reader.GetString(1));

                                if (serverIdentifier is DiscoveredServerIdentifier)
                                {
                                    var serverId = (DiscoveredServerIdentifier)serverIdentifier;

                                    bitWriter.WriteStartObjectElement(Strings.Identifier, Strings.DiscoveredServerIdentifier);

                                        bitWriter.WritePropertyElement(Strings.InstanceName, serverId.InstanceName, Strings.StringTypeCode);
                                        bitWriter.WritePropertyElement(Strings.InstallNumber, serverId.InstallNumber, Strings.StringTypeCode);

                                    bitWriter.WriteEndElement();
                                }
                                else if (serverIdentifier is SpecifiedServerIdentifier)
                                {
                                    var serverId = (SpecifiedServerIdentifier)serverIdentifier;

                                    bitWriter.WriteStartObjectElement(Strings.Identifier, Strings.SpecifiedServerIdentifier);
                                        bitWriter.WritePropertyElement(Strings.AddressOrHostName, serverId.AddressOrHostName, Strings.StringTypeCode);
                                        bitWriter.WritePropertyElement(Strings.Port, serverId.Port.ToString(), Strings.UInt16TypeCode);
                                    bitWriter.WriteEndElement();
                                }

                                // Ordinal 3 becomes Faultiness and ordinal 2 becomes Vitality,
                                // both formatted with XmlConvert so the text doesn't depend on the
                                // current culture.
                                bitWriter.WritePropertyElement(Strings.Faultiness, XmlConvert.ToString(reader.GetInt32(3)), Strings.Int32TypeCode);
                                bitWriter.WritePropertyElement(Strings.Vitality, XmlConvert.ToString(reader.GetInt32(2)), Strings.Int32TypeCode);
                                // Single throws if ordinal 8 matches no rectifier system name or
                                // more than one, and that aborts the migration before any table is
                                // dropped.
                                bitWriter.WritePropertyElement(Strings.DefaultRectifier, Rectifier.AllRectifiers.Single(x => x.SystemName == reader.GetString(8)).SystemName, Strings.RectifierTypeCode);
                                // Each Duration pairs a float amount with a unit enum taken from
                                // the next ordinal: ordinals 4 and 5 give Radius, and ordinals 6
                                // and 7 give PollingCycle.
                                bitWriter.WritePropertyElement(Strings.Radius, new Duration(reader.GetFloat(4), (DurationUnit)reader.GetInt32(5)).ToString(), Strings.DurationTypeCode);
                                bitWriter.WritePropertyElement(Strings.PollingCycle, new Duration(reader.GetFloat(6), (DurationUnit)reader.GetInt32(7)).ToString(), Strings.DurationTypeCode);
                            }
                            else
                            {
                                data = null;
                                return false;
                            }
                        }
                    }

                    // Data description file.
                    bitWriter.WriteStartElement(Strings.Resolve);
                    // Opens a Resolve named DataDescription that gathers one Object per
                    // DataDescription row; it is closed after the loop.
                    bitWriter.WriteAttributeString(Strings.Name, Strings.DataDescription);

                    using (var command = connection.CreateCommand())
                    {
                        // SELECT * ties every ordinal read below to the physical column order of
                        // the table.
                        command.CommandText = "SELECT * FROM DataDescription";

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each register gets a fresh random id and no name attribute,
                                // because WriteStartObjectElement skips a null name.
                                bitWriter.WriteStartObjectElement(null, Strings.InheritsModbusRegister, id: GetNewId(random, alreadyUsed));
                                bitWriter.WritePropertyElement(Strings.Name, string.Empty, Strings.StringTypeCode);
                                // Ordinal 2 is read as Int32 and narrowed to UInt16 before
                                // formatting.
                                bitWriter.WritePropertyElement(Strings.Address, XmlConvert.ToString((UInt16)reader.GetInt32(2)), Strings.UInt16TypeCode);

                                // Precision, AnalogMinimum, AnalogMaximum, Unit and Rectifier are
                                // optional: a DBNull in ordinal 3, 7, 8, 10 or 11 leaves that
                                // Property out.
                                if (!(reader.GetValue(3) is DBNull)) {
                                    bitWriter.WritePropertyElement(Strings.Precision, XmlConvert.ToString(reader.GetInt32(3)), Strings.Int32TypeCode);
                                }

                                bitWriter.WritePropertyElement(Strings.VisibilityStatus, Strings.Visible, Strings.VisibilityStatusTypeCode);
                                bitWriter.WritePropertyElement(Strings.CodingMechanism, reader.GetString(4), Strings.StringTypeCode);

                                // Integer codes are cast to enums and written by member name; a
                                // value with no matching member makes ToString return the number
                                // as text.
                                bitWriter.WritePropertyElement(Strings.MemorySpace, ((ModbusConfig.ModbusMemorySpace)reader.GetInt32(6)).ToString(), Strings.ModbusMemorySpaceTypeCode);
                                bitWriter.WritePropertyElement(Strings.DataType, ((ModbusConfig.DigitalDataType)reader.GetInt32(12)).ToString(), Strings.DigitalDataTypeTypeCode);
                                bitWriter.WritePropertyElement(Strings.ByteOrder, ((ModbusConfig.ByteOrder)reader.GetInt32(9)).ToString(), Strings.ByteOrderTypeCode);

                                if (!(reader.GetValue(7) is DBNull)) {
                                    bitWriter.WritePropertyElement(Strings.AnalogMinimum, XmlConvert.ToString(reader.GetFloat(7)), Strings.SingleTypeCode);
                                }

                                if (!(reader.GetValue(8) is DBNull)) {
                                    bitWriter.WritePropertyElement(Strings.AnalogMaximum, XmlConvert.ToString(reader.GetFloat(8)), Strings.SingleTypeCode);
                                }

                                if (!(reader.GetValue(10) is DBNull)) {
                                    bitWriter.WritePropertyElement(Strings.Unit, ch.AlraBex.Lantaria.Unit.Get(reader.GetString(10)).SystemName, Strings.UnitTypeCode);
                                }

                                if (!(reader.GetValue(11) is DBNull))
                                {
                                    // Unlike the default rectifier, this lookup compares ToString
                                    // with the stored text and uses FirstOrDefault, so an unknown
                                    // value omits the property instead of throwing.
                                    var rectifier = Rectifier.AllRectifiers.FirstOrDefault(x => x.ToString() == reader.GetString(11));

                                    if (rectifier != null)
                                    {
                                        bitWriter.WritePropertyElement(Strings.Rectifier, rectifier.SystemName, Strings.RectifierTypeCode);
                                    }
                                }

                                bitWriter.WriteEndElement();
                            }
                        }
                    }

                    // Closes the DataDescription Resolve.
                    bitWriter.WriteEndElement();

                    // Holds the id of whichever master is flagged as active. It stays null when
                    // neither flag is set, and then no reference element is written.
                    int? serialOrEthernetModbusMaster = null;

                    // Ethernet settings.
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT * FROM EthernetSettings";

                        using (var reader = command.ExecuteReader())
                        {
                            // Only the first EthernetSettings row is migrated; an empty table
                            // writes no Ethernet master.
                            if (reader.Read())
                            {
                                // The id is kept so the active-master reference below can point at
                                // this object.
                                var ethernetConfigurationId = GetNewId(random, alreadyUsed);

                                // Ordinal 5 supplies the port, 6 the activation state, 3 the local
                                // address and 4 the transport protocol as a ProtocolType name.
                                // IPAddress.Parse normalizes the address text and throws on text
                                // that isn't an address.
                                bitWriter.WriteStartObjectElement(Strings.EthernetModbusMaster, Strings.InheritsEthernetModbusMaster, id: ethernetConfigurationId);
                                bitWriter.WritePropertyElement(Strings.Name, string.Empty, Strings.StringTypeCode);

                                // Port number.
                                bitWriter.WritePropertyElement(Strings.Port, XmlConvert.ToString(reader.GetInt32(5)), Strings.Int32TypeCode);

                                // Activation state.
                                bitWriter.WritePropertyElement(Strings.ActivationState, XmlConvert.ToString(reader.GetBoolean(6)), Strings.BooleanTypeCode);

                                // Local interface address.
                                bitWriter.WritePropertyElement(Strings.LocalInterfaceAddress, IPAddress.Parse(reader.GetString(3)).ToString(), Strings.IPAddressTypeCode);

                                // Transport protocol type.
                                bitWriter.WritePropertyElement(Strings.TransportProtocolType, ((ProtocolType)reader.GetInt32(4)).ToString(), Strings.ProtocolTypeTypeCode);

                                bitWriter.WriteEndElement();

                                // Ordinal 2 marks this master as the active one.
                                if (reader.GetBoolean(2))
                                {
                                    serialOrEthernetModbusMaster = ethernetConfigurationId;
                                }
                            }
                        }
                    }

                    // Serial settings.
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT * FROM SerialSettings";

                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                var serialConfigurationId = GetNewId(random, alreadyUsed);

                                // Ordinals 3 to 8 map in order to port name, baud rate, parity,
                                // data bits, stop bits and transmission mode; the enum-backed ones
                                // are written by member name.
                                bitWriter.WriteStartObjectElement(Strings.SerialModbusMaster, Strings.InheritsSerialModbusMaster, id: serialConfigurationId);
                                bitWriter.WritePropertyElement(Strings.Name, string.Empty, Strings.StringTypeCode);
                                bitWriter.WritePropertyElement(Strings.PortName, reader.GetString(3), Strings.StringTypeCode);
                                bitWriter.WritePropertyElement(Strings.BaudRate, XmlConvert.ToString(reader.GetInt32(4)), Strings.Int32TypeCode);
                                bitWriter.WritePropertyElement(Strings.Parity, ((IoPorts.Parity)reader.GetInt32(5)).ToString(), Strings.ParityTypeCode);
                                bitWriter.WritePropertyElement(Strings.DataBits, XmlConvert.ToString(reader.GetInt32(6)), Strings.Int32TypeCode);
                                bitWriter.WritePropertyElement(Strings.StopBits, ((IoPorts.StopBits)reader.GetInt32(7)).ToString(), Strings.StopBitsTypeCode);
                                bitWriter.WritePropertyElement(Strings.TransmissionMode, ((ModbusConfig.SerialTransmissionMode)reader.GetInt32(8)).ToString(), Strings.SerialTransmissionModeTypeCode);
                                bitWriter.WriteEndElement();

                                // Serial is checked after Ethernet, so when both rows have ordinal
                                // 2 set, the serial id overwrites the Ethernet id and the
                                // reference points at the serial master.
                                if (reader.GetBoolean(2))
                                {
                                    serialOrEthernetModbusMaster = serialConfigurationId;
                                }
                            }
                        }
                    }

                    // Active serial or ethernet.
                    if (serialOrEthernetModbusMaster != null)
                    {
                        // Writes a self-closed InlineObject whose ReferenceId is the id of the
                        // chosen master object written above.
                        bitWriter.WriteObjectElement(Strings.SerialOrEthernetModbusMaster, serialOrEthernetModbusMaster.Value);
                    }

                    // Quantity proposals.
                    bitWriter.WriteStartElement(Strings.Resolve);
                    // Opens the QuantityProposal Resolve, which gets one Object per row.
                    bitWriter.WriteAttributeString(Strings.Name, Strings.QuantityProposal);

                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT * FROM QuantityProposal";

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // No id attribute is written for proposals.
                                bitWriter.WriteStartObjectElement(null, Strings.InheritsQuantityProposal);
                                // Both lookups use Single, so ordinal 2 must name exactly one
                                // physical quantity and ordinal 3 exactly one of its units;
                                // otherwise the migration throws before any table is dropped.
                                bitWriter.WritePropertyElement(Strings.QuantityName, ch.AlraBex.Lantaria.PhysicalQuantity.AllPhysicalQuantities.Single(t => t.SystemName == reader.GetString(2)).SystemName, Strings.PhysicalQuantityTypeCode);
                                bitWriter.WritePropertyElement(Strings.Unit, ch.AlraBex.Lantaria.PhysicalQuantity.AllPhysicalQuantities.Single(t => t.SystemName == reader.GetString(2)).Units.Single(t => t.SystemName == reader.GetString(3)).SystemName, Strings.UnitTypeCode);
                                bitWriter.WriteEndElement();
                            }
                        }
                    }

                    // Closes the QuantityProposal Resolve.
                    bitWriter.WriteEndElement();

                    // Server.
                    bitWriter.WriteEndElement();

                    // Message body.
                    bitWriter.WriteEndElement();

                    // Flushing before ToArray pushes the writer's buffered output into the stream;
                    // without it the copied bytes could miss the last elements.
                    bitWriter.Flush();
                    configurationInMemory = innerMemoryStream.ToArray();
                }
            }

            // Add hash to the root.
            XDocument document;

            // The bytes are parsed back into an XDocument so the hash attribute can be added to
            // the root element.
            using (var serverConfigurationSteam = new MemoryStream(configurationInMemory))
            {
                document = XDocument.Load(serverConfigurationSteam);

                if (document.Root == null)
                {
                    data = null;
                    return false;
                }
            }

            // The hash is computed before the attribute is added, so the Hash attribute itself
            // isn't part of the hashed text.
            var messageBodyHash = GetHash(document.Root);
            document.Root.Add(new XAttribute(Strings.Hash, messageBodyHash));

            // Write hash-appended xml to memory in string format.
            using (var xmlDocMemoryStream = new MemoryStream())
            {
                using (var stringWriter = XmlWriter.Create(xmlDocMemoryStream))
                {
                    document.WriteTo(stringWriter);
                    stringWriter.Flush();

                    // The bytes are copied after Flush, so they hold the complete document with
                    // the hash attribute included.
                    data = xmlDocMemoryStream.ToArray();
                }
            }

            return true;
        }

        /// <summary>
        /// Drops the five 1.0.0 tables in one multi-statement command, after switching off foreign
        /// key enforcement so that references between the tables don't block the drops. DROP TABLE
        /// is used without IF EXISTS, so a missing table makes SQLite raise an error. Neither this
        /// method nor WriteConfiguration creates the Configuration table, so the insert expects it
        /// to exist already.
        /// </summary>
        internal static void UpdateDatabase(SQLiteConnection connection)
        {
            // Drop the old tables.
            using (var commandRemoveOldTable = connection.CreateCommand())
            {
                var commandRemoveOldTableText = new System.Text.StringBuilder();
                
                commandRemoveOldTableText.AppendLine("PRAGMA foreign_keys = FALSE;");

                commandRemoveOldTableText.AppendLine("DROP TABLE ServerConfiguration;");
                commandRemoveOldTableText.AppendLine("DROP TABLE EthernetSettings;");
                commandRemoveOldTableText.AppendLine("DROP TABLE SerialSettings;");
                commandRemoveOldTableText.AppendLine("DROP TABLE DataDescription;");
                commandRemoveOldTableText.AppendLine("DROP TABLE QuantityProposal;");

                commandRemoveOldTable.CommandText = commandRemoveOldTableText.ToString();
                commandRemoveOldTable.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one row with incremental_number 0, the XML bytes as data and the current UTC
        /// time as DateTime ticks in 100-nanosecond units. Parameters keep the blob out of the SQL
        /// text.
        /// </summary>
        private static void WriteConfiguration(SQLiteConnection connection, byte[] configuration)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO Configuration (incremental_number, data, last_write_time) VALUES (@incremental_number, @data, @last_write_time)";

                command.Parameters.AddWithValue("@incremental_number", 0);
                command.Parameters.AddWithValue("@data", configuration);
                command.Parameters.AddWithValue("@last_write_time", DateTime.UtcNow.Ticks);
                
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens an Object element and leaves it open, so each call needs a matching
        /// WriteEndElement from the caller. The name attribute is written only for a non-empty
        /// name, and the id attribute only when an id is passed.
        /// </summary>
        private static void WriteStartObjectElement(this XmlWriter writer, string name, string type, Int32? id = null)
        {
            writer.WriteStartElement(Strings.Object);

            if (!string.IsNullOrEmpty(name))
            {
                writer.WriteAttributeString(Strings.Name, name);
            }

            writer.WriteAttributeString(Strings.InheritClauses, type);

            if (id != null)
            {
                writer.WriteAttributeString(Strings.Id, id.Value);
            }
        }

        /// <summary>
        /// Writes a complete InlineObject element that names a property and refers to an object by
        /// its id instead of repeating the object.
        /// </summary>
        private static void WriteObjectElement(this XmlWriter writer, string name, int id)
        {
            writer.WriteStartElement(Strings.InlineObject);
            writer.WriteAttributeString(Strings.PropertyName, name);
            writer.WriteAttributeString(Strings.ReferenceId, id);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one self-closed Property element with name, value and type code as attributes;
        /// the writer escapes special characters in the value.
        /// </summary>
        private static void WritePropertyElement(this XmlWriter writer, string name, string value, string type)
        {
            writer.WriteStartElement(Strings.Property);
            writer.WriteAttributeString(Strings.Name, name);
            writer.WriteAttributeString(Strings.Value, value);
            writer.WriteAttributeString(Strings.TypeCode, type);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Draws non-negative random ints until HashSet.Add accepts one, so the returned id is also
        /// recorded as used. For example, if Next returns the server id already in the set, Add
        /// returns false and another number is drawn.
        /// </summary>
        private static Int32 GetNewId(Random random, HashSet<Int32> alreadyUsed)
        {
            int candidate;

            do
            {
                candidate = random.Next();
            } while (!alreadyUsed.Add(candidate));

            return candidate;
        }

        /// <summary>
        /// Serializes the element without a declaration or indentation and returns the Base64 text
        /// of its SHA-256 digest, which is 44 characters for 32 bytes.
        /// </summary>
        private static string GetHash(XElement messageBody)
        {
            string hash;

            using (var memoryStream = new MemoryStream())
            {
                XmlWriterSettings xmlSettings = new XmlWriterSettings
                {
                    OmitXmlDeclaration = true,
                    Indent = false
                };

                using (var stringWriter = XmlWriter.Create(memoryStream, xmlSettings))
                {
                    messageBody.WriteTo(stringWriter);
                }

                // Disposing the writer has already flushed its output into the stream, which stays
                // open because CloseOutput defaults to false; rewinding lets ComputeHash read it
                // from the start.
                memoryStream.Position = 0;

                var sha256 = new System.Security.Cryptography.SHA256Managed();
                hash = Convert.ToBase64String(sha256.ComputeHash(memoryStream));
            }

            return hash;
        }
    }
}
