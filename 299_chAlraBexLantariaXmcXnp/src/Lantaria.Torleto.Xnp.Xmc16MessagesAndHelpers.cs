namespace ch.AlraBex.Lantaria.Xmc.Xnp {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Compression;
    using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xml;
    using ch.AlraBex.Lantaria.Xmc.Xnp.Properties;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;
    
    
    /// <summary>
    /// <para>Extension of the <see cref="T:ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId"/> enumeration.</para>
    /// </summary>
    public static class Xmc16CardVersions {
        
        /// <summary>
        /// <para>Returns the localized descriptions for an instance of the <see cref="T:ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId"/> enumeration.</para>
        /// </summary>
        /// <param name="value">
        /// <para>The enumerator for which to obtain a description.</para>
        /// </param>
        /// <param name="deviceType">
        /// <para>The device type.</para>
        /// </param>
        /// 
        /// <returns>
        /// <para>a text that describes the value of the specified enumerator.</para>
        /// </returns>
        public static string ToLocalizedString(this ComponentId value, DeviceType deviceType) {
            switch (value) {
                case ComponentId.AddOn:
                    return Resources.Xmc16CardVersions_ComponentId_AddOn;
                case ComponentId.Applications:
                    return Resources.Xmc16CardVersions_ComponentId_Applications;
                case ComponentId.BaseSystem:
                    return Resources.Xmc16CardVersions_ComponentId_BaseSystem;
                case ComponentId.BootLoader:
                    return Resources.Xmc16CardVersions_ComponentId_BootLoader;
                case ComponentId.XmcHardware:
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmcDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmcHardware;
                    }
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmvDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmvHardware;
                    }
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmvsDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmvsHardware;
                    }
                    throw new System.NotSupportedException("NotSupportedCard");
                case ComponentId.XmcBoardPcb:
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmcDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmcBoardPcb;
                    }
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmvDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmvBoardPcb;
                    }
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmvsDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmvsBoardPcb;
                    }
                    throw new System.NotSupportedException("NotSupportedCard");
                case ComponentId.XmcBoardAssembly:
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmcDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmcBoardAssembly;
                    }
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmvDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmvBoardAssembly;
                    }
                    if (deviceType.Equals(Standard.Vm600.GlobalProvider.XmvsDeviceType)) {
                        return Resources.Xmc16CardVersions_ComponentId_XmvsBoardAssembly;
                    }
                    throw new System.NotSupportedException("NotSupportedCard");
                case ComponentId.XioHardware:
                    return Resources.Xmc16CardVersions_ComponentId_XioHardware;
                case ComponentId.XioBaseBoardPcb:
                    return Resources.Xmc16CardVersions_ComponentId_XioBaseBoardPcb;
                case ComponentId.XioBaseBoardAssembly:
                    return Resources.Xmc16CardVersions_ComponentId_XioBaseBoardAssembly;
                case ComponentId.XioPiggyBackPcb:
                    return Resources.Xmc16CardVersions_ComponentId_XioPiggyBackPcb;
                case ComponentId.XioPiggyBackAssembly:
                    return Resources.Xmc16CardVersions_ComponentId_XioPiggyBackAssembly;
                case ComponentId.FPGA:
                    return Resources.Xmc16CardVersions_ComponentId_FPGA;
                default:
                    throw new System.NotSupportedException();
            }
        }
        
        /// <summary>
        /// <para>Indicate if a component id is sensitive to display on the even logger</para>
        /// </summary>
        /// <param name="value">
        /// <para>The component id</para>
        /// </param>
        /// <returns>
        /// <para>true if sensitive false otherwise</para>
        /// </returns>
        public static bool IsSensitive(this ComponentId value) {
            switch (value) {
                case ComponentId.AddOn:
                case ComponentId.Applications:
                case ComponentId.BaseSystem:
                case ComponentId.XmcHardware:
                case ComponentId.XmcBoardPcb:
                case ComponentId.XmcBoardAssembly:
                case ComponentId.XioHardware:
                case ComponentId.XioBaseBoardPcb:
                case ComponentId.XioBaseBoardAssembly:
                case ComponentId.XioPiggyBackPcb:
                case ComponentId.XioPiggyBackAssembly:
                    return false;
                case ComponentId.BootLoader:
                case ComponentId.FPGA:
                    return true;
                default:
                    throw new System.NotSupportedException();
            }
        }
        
        /// <summary>
        ///   <para>Represents the component of a module for which to return versioning
        /// information.</para>
        ///   <remarks>A VM600 XMC16 card does not exhibit versioning information for all components. 
        /// This enumeration contains all possible values which then can be subject to change in 
        /// future releases.</remarks>
        /// </summary>
        public enum ComponentId {
            
            /// <summary>
            ///   <para>Add on software version.</para>
            /// </summary>
            AddOn = 0,
            
            /// <summary>
            ///   <para>Application software version.</para>
            /// </summary>
            Applications = 1,
            
            /// <summary>
            ///   <para>Base system version.</para>
            /// </summary>
            BaseSystem = 2,
            
            /// <summary>
            ///   <para>Boot loader version.</para>
            /// </summary>
            BootLoader = 3,
            
            /// <summary>
            ///   <para>Main board hardware version.</para>
            /// </summary>
            XmcHardware = 4,
            
            /// <summary>
            ///   <para>Main board PCB version.</para>
            /// </summary>
            XmcBoardPcb = 5,
            
            /// <summary>
            ///   <para>Main board assembly version.</para>
            /// </summary>
            XmcBoardAssembly = 6,
            
            /// <summary>
            ///   <para>Buffer board hardware version.</para>
            /// </summary>
            XioHardware = 7,
            
            /// <summary>
            ///   <para>Buffer carrier PCB version.</para>
            /// </summary>
            XioBaseBoardPcb = 8,
            
            /// <summary>
            ///   <para>Buffer carrier board assembly version.</para>
            /// </summary>
            XioBaseBoardAssembly = 9,
            
            /// <summary>
            ///   <para>Buffer piggyback board PCB version.</para>
            /// </summary>
            XioPiggyBackPcb = 10,
            
            /// <summary>
            ///   <para>Buffer piggyback board assembly version.</para>
            /// </summary>
            XioPiggyBackAssembly = 11,
            
            FPGA = 12,
        }
    }
    
    /// <summary>
    /// <para>This class implements the utilities for the 'RebootCard' VM600 XML alert.</para>
    /// </summary>
    internal static class RebootCardAlert {
        
        private const string ELEMENT_NAME = "RebootCard";
        
        private const string FROM_ATTRIBUTE_NAME = "From";
        
        private const string TO_ATTRIBUTE_NAME = "To";
        
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(1413));
        
        /// <summary>
        /// <para>Attempts to extract 'RebootCard' VM600 XML alert parameters from an XML string.</para>
        /// </summary>
        /// <returns>
        ///   <para>true if the XML alert description can be parsed, false otherwise.</para>
        /// </returns>
        /// <param name="value">
        ///   <para>An XML string containing the description of a VM600 alert.</para>
        /// </param>
        /// <param name="from">
        ///   <para>The "from" parameter of the 'RebootCard' VM600 alert or null.</para>
        /// </param>
        /// <param name="to">
        ///   <para>The "to" parameter of the 'RebootCard' VM600 alert or null.</para>
        /// </param>
        public static bool TryParse(string value, out string from, out string to) {
            try {
                XmlReader reader = new XmlTextReader(new StringReader(value)) { XmlResolver = null };
                if ((((reader.Read()
                            && (reader.NodeType == XmlNodeType.Element))
                            && (reader.Name == global::StringTable.Get(4977)))
                            && (reader.AttributeCount == 2))) {
                    from = reader.GetAttribute(global::StringTable.Get(6578));
                    to = reader.GetAttribute(global::StringTable.Get(6412));
                    if (reader.Read()
                                && !((reader.NodeType == XmlNodeType.EndElement)
                                && (reader.Name == global::StringTable.Get(4977)))) {
                        return false;
                    }
                    return (!string.IsNullOrEmpty(from)
                                && !string.IsNullOrEmpty(to));
                }
                from = null;
                to = null;
                return false;
            }
            catch (System.Exception ex) {
                _logger.Error(ex, null);
                from = null;
                to = null;
                return false;
            }
        }
        
        /// <summary>
        /// <para>Returns an XML string representation of the 'RebootCard' VM600 XML alert.</para>
        /// </summary>
        /// <returns>
        ///   <para>An XML string representation of the 'RebootCard' VM600 XML alert.</para>
        /// </returns>
        /// <param name="from">
        ///   <para>The "from" parameter of the 'RebootCard' VM600 alert.</para>
        /// </param>
        /// <param name="to">
        ///   <para>The "to" parameter of the 'RebootCard' VM600 alert.</para>
        /// </param>
        public static string ToXmlString(string from, string to) {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(stringWriter);
            writer.WriteStartElement(global::StringTable.Get(6415));
            writer.WriteAttributeString(global::StringTable.Get(1421), from);
            writer.WriteAttributeString(global::StringTable.Get(1410), to);
            writer.WriteEndElement();
            return stringWriter.GetStringBuilder().ToString();
        }
    }
}
namespace ch.AlraBex.Lantaria.Xmc.Xnp.Common {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Compression;
    using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xml;
    using ch.AlraBex.Lantaria.Xmc.Xnp.Properties;
    using ch.AlraBex.Lantaria.Xnp;
    
    public static class Helper {
        
        /// <summary>
        /// <para>Returns a value indicating whether the content of the two XML document is equivalent ignoring 
        /// the config ID because we do not set it</para>
        /// </summary>
        /// <param name="configurationA">
        ///   <para>XML configuration A.</para>
        /// </param>
        /// <param name="configurationB">
        ///   <para>XML configuration B.</para>
        /// </param>
        /// <param name="ignoreReadbackPresence">
        ///   <para>Allow unify readback section</para>
        /// </param>
        /// <returns>
        ///   <para>true if the two XML document is equivalent, false otherwise.</para>
        /// </returns>
        public static bool AreConfigurationEquals(string configurationA, string configurationB, bool ignoreReadbackPresence = false) {
            try {
                XmlDocument documentConfigA = new XmlDocument();
                documentConfigA.LoadXml(configurationA);
                RemoveConfigIdNode(documentConfigA);
                XmlDocument readbackConfigurationA;
                bool readbackConfigurationAExist = RemoveReadbackConfiguration(documentConfigA, out readbackConfigurationA);
                XmlDocument documentConfigB = new XmlDocument();
                documentConfigB.LoadXml(configurationB);
                RemoveConfigIdNode(documentConfigB);
                XmlDocument readbackConfigurationB;
                bool readbackConfigurationBExist = RemoveReadbackConfiguration(documentConfigB, out readbackConfigurationB);
                XmlComparer comparer = new XmlComparer();
                if (!comparer.AreDeepEquals(documentConfigA, documentConfigB)) {
                    return false;
                }
                if (ignoreReadbackPresence) {
                    return true;
                }
                if (readbackConfigurationAExist != readbackConfigurationBExist) {
                    return false;
                }
                if (!comparer.AreDeepEquals(readbackConfigurationA, readbackConfigurationB)) {
                    return false;
                }
                return true;
            }
            catch (XmlException) {
                return false;
            }
        }
        
        /// <summary>Extract and remove the Readback Configuration that is send with the Configuration from the XMC16 Card</summary>
        private static bool RemoveReadbackConfiguration(XmlDocument documentConfigurationA, out XmlDocument readbackConfiguration) {
            XmlNode element = documentConfigurationA.GetElementsByTagName("ReadbackConfiguration").OfType<XmlNode>().FirstOrDefault();
            if ((element != null) && (element.ParentNode != null)) {
                readbackConfiguration = new XmlDocument();
                XmlNode node0 = element.ParentNode.RemoveChild(element);
                XmlNode node1 = readbackConfiguration.ImportNode(node0, true); //needed so NamepaceURI is set
                readbackConfiguration.ImportNode(node1, true);
                readbackConfiguration.AppendChild(node1);
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager(readbackConfiguration.NameTable);
                namespaceManager.AddNamespace("ns", node1.NamespaceURI);
                XmlAttribute test = node1.Attributes?["version"];
                if (test != null) {
                    node1.Attributes.Remove(test);
                }
                XmlNode node2 = readbackConfiguration.SelectSingleNode("/ns:ReadbackConfiguration/ns:Readbacks", namespaceManager);
                if (node2 != null) {
                    node1.RemoveChild(node2);
                }
                return true;
            }
            readbackConfiguration = null;
            return false;
        }
        
        private static void RemoveConfigIdNode(XmlDocument configuration) {
            if (configuration.DocumentElement != null) {
                XmlAttribute node = configuration.DocumentElement.Attributes.GetNamedItem("configId") as XmlAttribute;
                configuration.DocumentElement.Attributes.Remove(node);
            }
        }
    }
}
namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Compression;
    using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;
    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
    
    public static class ForcePairing {
        
        /// <summary>Sends a force pairing request to an XMC16 card.</summary>
        /// <param name="socket">The socket connected to the XMC16 card.</param>
        /// <param name="serverInfo">Server information.</param>
        /// <param name="previouslyPairedServer">The previously pairing information.</param>
        public static void Execute(IXnpSocket socket, string serverInfo, out string previouslyPairedServer) {
            if (socket.Connected) {
                ForcePairingResponseXmc16Message forcePairingMessage = socket.ExecuteRequest<ForcePairingResponseXmc16Message>(new ForcePairingRequestXmc16Message(serverInfo));
                if (forcePairingMessage.StatusId == ((ushort)(XnpStatus.Status.Ok))) {
                    previouslyPairedServer = forcePairingMessage.PreviouslyPairingInformation;
                }
                else {
                    throw new System.NotSupportedException($"Unsupported request status 0x{forcePairingMessage.StatusId}");
                }
            }
            else {
                throw new System.InvalidOperationException("The XMC16 card is not connected.");
            }
        }
    }
    
    /// <summary>Represents the XMC16 card Pairing Request XNP message.</summary>
    public class ForcePairingRequestXmc16Message : Xmc16Message {
        
        /// <summary>Initializes a new instance of the ForcePairingRequestXmc16Message class with the specified pairing information.</summary>
        /// <param name="pairingInformation">Server information.</param>
        public ForcePairingRequestXmc16Message(string pairingInformation) {
            base.CommandResponseId = 4098; // binary value = 0x1002
            base.StatusId = 0;
            byte[] serverInformation = Encoding.UTF8.GetBytes(pairingInformation + "\0");
            base.Sections.Add(new XnpSection(XnpWordSize.Word8, serverInformation));
        }
    }
    
    /// <summary>Represents the XMC16 card Pairing Response XNP message.</summary>
    public class ForcePairingResponseXmc16Message : Xmc16Message {
        
        private string m_previouslyPairingInformation = string.Empty;
        
        /// <summary>Gets a value indicating the XMC16 Card Pairing information.</summary>
        /// <returns>The previously pairing information.</returns>
        /// <exception cref="System.InvalidOperationException">Invalid operation being attempted.</exception>
        public string PreviouslyPairingInformation {
            get {
                if (StatusId == ((ushort)(XnpStatus.Status.Ok))) {
                    return m_previouslyPairingInformation;
                }
                throw new InvalidOperationException("Cannot get the previously pairing information from the XMC16 Module.");
            }
            private set {
                m_previouslyPairingInformation = value;
            }
        }
        
        /// <summary>Initializes a new instance of the ForcePairingResponseXmc16Message class with the specified message flags, sensor status bits and sections.</summary>
        /// <param name="hasMoreFragment">Specifies whether the XNP message has more fragments.</param>
        /// <param name="statusId">Response status.</param>
        /// <param name="sectionCollection">Collection of <see cref="T:ch.AlraBex.Lantaria.Xnp.XnpSection"/> objects contained in the response message.</param>
        public ForcePairingResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            base.HasMoreFragment = hasMoreFragment;
            base.StatusId = statusId;
            base.Sections = sectionCollection;
            base.CommandResponseId = 4098; // binary value = 0x1002
            if (Sections.Contains(XnpWordSize.Word8)) {
                this.PreviouslyPairingInformation = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            return new ForcePairingResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Compression;
    using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;
    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
    
    /// <summary>Encapsulates the GetConfiguration command for XMC16 Modules.</summary>
    public static class GetConfiguration {
        
        /// <summary>Sends a get configuration request to an XMC Module.</summary>
        /// <returns>Returns the configuration of the XMC16 module as a string or null if no configuration was found.</returns>
        public static string Execute(IXnpSocket socket) {
            if (socket.Connected) {
                GetConfigurationRequestXmc16Message request = new GetConfigurationRequestXmc16Message();
                List<GetConfigurationResponseXmc16Message> readConfiguration = socket.ExecuteRequestWithMultipleResponses<GetConfigurationResponseXmc16Message>(request);
                switch (readConfiguration.Last().StatusId) {
                    case 1: //configuration present
                        if (readConfiguration.Count > 1) {
                            StringBuilder sb = new StringBuilder();
                            for (int i = 0; i < readConfiguration.Count; i++) {
                                sb.Append(readConfiguration[i].Configuration);
                            }
                            return sb.ToString();
                        }
                        else {
                            return readConfiguration[0].Configuration;
                        }
                    case 4100: // no configuration set
                        return null;
                    default:
                        throw new System.NotSupportedException($"Unsupported request status 0x{readConfiguration.Last().StatusId}");
                }
            }
            else {
                throw new System.InvalidOperationException("The XMC16 card is not connected.");
            }
        }
    }
    
    /// <summary>Encapsulates the GetExtendedConfiguration command for XMC16 Modules.</summary>
    public static class GetConfigurationExtended {
        
        /// <summary>Sends a get configuration extended request to an XMC Module.</summary>
        /// <returns>Returns the split configuration of the XMC16 module or null if no configuration was found.</returns>
        public static DeviceSplitConfigurationInfo Execute(IXnpSocket socket, bool returnDeviceConfiguration, bool returnCymeDorConfiguration, bool returnCymeDorConfigurationHash) {
            GetConfigurationExtendedRequestXmc16Message request = new GetConfigurationExtendedRequestXmc16Message(returnDeviceConfiguration, returnCymeDorConfiguration, returnCymeDorConfigurationHash);
            List<GetConfigurationExtendedResponseXmc16Message> readConfiguration = socket.ExecuteRequestWithMultipleResponses<GetConfigurationExtendedResponseXmc16Message>(request);
            switch (readConfiguration.Last().StatusId) {
                case 1: //configuration present
                    int[] fileSizesL = readConfiguration.First().FileSizes.ToArray();
                    if (fileSizesL.Length != 3) {
                        return null;
                    }
                    List<byte> buffer = new List<byte>();
                    foreach (GetConfigurationExtendedResponseXmc16Message response in readConfiguration.Where(r => r.Data != null)) {
                        buffer.AddRange(response.Data);
                    }
                    if (buffer.Count != fileSizesL.Sum()) {
                        throw new System.InvalidOperationException("The XMC16 configuration file data is not complete.");
                    }
                    string deviceTimeStampConfig = null;
                    string deviceConfiguration = null;
                    string cymeDorConfiguration = null;
                    int index = 0;
                    if (fileSizesL[0] > 0) {
                        deviceTimeStampConfig = XnpMessage.GetStringFromBytes(buffer.GetRange(index, fileSizesL[0]).ToArray(), true);
                    }
                    index += fileSizesL[0];
                    if (fileSizesL[1] > 0) {
                        deviceConfiguration = CompressionUtil.Unzip(buffer.GetRange(index, fileSizesL[1]).ToArray());
                    }
                    index += fileSizesL[1];
                    if (fileSizesL[2] > 0) {
                        cymeDorConfiguration = XnpMessage.GetStringFromBytes(buffer.GetRange(index, fileSizesL[2]).ToArray(), false);
                    }
                    return new DeviceSplitConfigurationInfo(deviceTimeStampConfig, deviceConfiguration, cymeDorConfiguration);
                case 4100: // no configuration set
                    return null;
                default:
                    throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnsupportedCommand, "Unsupported request status.");
            }
        }
    }
    
    /// <summary>Represents the XMC16 card GetConfigurationExtended Request XNP message.</summary>
    public class GetConfigurationExtendedRequestXmc16Message : Xmc16Message {
        
        /// <summary>Initializes a new instance of the GetConfigurationExtendedRequestXmc16Message class with the specified options.</summary>
        /// <param name="returnXmlConfigurationFile">Specifies whether the flag returning the XML device configuration in the response.</param>
        /// <param name="returnCymeDorConfigurationFile">Specifies whether the flag returning the CymeDor configuration in the response.</param>
        /// <param name="returnUserConfigInfoFile">Specifies whether the flag returning the User Configuration info in the response.</param>
        public GetConfigurationExtendedRequestXmc16Message(bool returnXmlConfigurationFile, bool returnCymeDorConfigurationFile, bool returnUserConfigInfoFile) {
            base.CommandResponseId = 12293;
            base.StatusId = 0;
            BitArray data = new BitArray(32);
            // set disable flags
            data.Set(0, !returnXmlConfigurationFile);
            data.Set(1, !returnCymeDorConfigurationFile);
            data.Set(2, !returnUserConfigInfoFile);
            byte[] bytes = new byte[4];
            data.CopyTo(bytes, 0);
            base.Sections.Add(new XnpSection(XnpWordSize.Word32, bytes));
        }
    }
    
    /// <summary>Represents the XMC16 card GetConfigurationExtendedRequestXmc16Message Response XNP message.</summary>
    public class GetConfigurationExtendedResponseXmc16Message : Xmc16Message {
        
        public byte[] Data {
            get;
        }

        public IEnumerable<int> FileSizes {
            get;
        }

        /// <summary>Initializes a new instance of the GetConfigurationExtendedResponseXmc16Message class with the specified message flags, sensor status bits and sections.</summary>
        /// <param name="hasMoreFragment">Specifies whether the XNP message has more fragments.</param>
        /// <param name="statusId">Response status.</param>
        /// <param name="sectionCollection">Collection of <see cref="T:ch.AlraBex.Lantaria.Xnp.XnpSection"/> objects contained in the response message.</param>
        public GetConfigurationExtendedResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            base.HasMoreFragment = hasMoreFragment;
            base.StatusId = statusId;
            base.Sections = sectionCollection;
            base.CommandResponseId = 12293;
            if (StatusId == ((ushort)(XnpStatus.Status.Ok))) {
                if (Sections.Contains(XnpWordSize.Word32)) {
                    List<int> value = new List<int>();
                    byte[] data = Sections[XnpWordSize.Word32].Data;
                    if (data.Length >= 4) {
                        int start = 0;
                        uint valueNumber = BitConverter.ToUInt32(data, start);
                        start += 4;
                        if (data.Length == ((((long)(valueNumber)) + 1) * 4)) {
                            for (int i = 0; i < ((int)(valueNumber)); i++) {
                                value.Add(((int)(BitConverter.ToUInt32(data, start))));
                                start += 4;
                            }
                        }
                    }
                    this.FileSizes = value;
                }
                if (Sections.Contains(XnpWordSize.Word8)) {
                    this.Data = Sections[XnpWordSize.Word8].Data;
                }
            }
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            return new GetConfigurationExtendedResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }
    }
    
    /// <summary>Represents the XMC16 card GetConfiguration Request XNP message.</summary>
    public class GetConfigurationRequestXmc16Message : Xmc16Message {
        
        /// <summary>Initializes a new instance of the GetConfigurationRequestXmc16Message class.</summary>
        public GetConfigurationRequestXmc16Message() {
            base.CommandResponseId = 12289; // binary value = 0x3001
            base.StatusId = 0;
        }
    }
    
    /// <summary>Represents the XMC16 card GetConfiguration Response XNP message.</summary>
    public class GetConfigurationResponseXmc16Message : Xmc16Message {
        
        private string m_configuration;
        
        /// <summary>Gets the configuration file.</summary>
        /// <returns>The configuration as a <see cref="T:System.String"/>.</returns>
        public string Configuration {
            get {
                if (StatusId == ((ushort)(XnpStatus.Status.Ok))) {
                    return m_configuration;
                }
                throw new InvalidOperationException("Cannot get configuration file from the XMC16 Module.");
            }
            private set {
                m_configuration = value;
            }
        }
        
        /// <summary>Initializes a new instance of the GetConfigurationResponseXmc16Message class with the specified message flags, sensor status bits and sections.</summary>
        /// <param name="hasMoreFragment">Specifies whether the XNP message has more fragments.</param>
        /// <param name="statusId">Response status.</param>
        /// <param name="sectionCollection">Collection of <see cref="T:ch.AlraBex.Lantaria.Xnp.XnpSection"/> objects contained in the response message.</param>
        public GetConfigurationResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            base.HasMoreFragment = hasMoreFragment;
            base.StatusId = statusId;
            base.Sections = sectionCollection;
            base.CommandResponseId = 12289; // binary value = 0x3001
            if (StatusId == ((ushort)(XnpStatus.Status.Ok))) {
                this.Configuration = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            return new GetConfigurationResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }
    }
    
    /// <summary>XNP request for the data availability.</summary>
    public class GetDataAvailabilityRequestXmc16Message : Xmc16Message {
        
        private const byte MAXIMAL_CHANNEL_ID = 15;
        
        /// <summary>Constructor.</summary>
        public GetDataAvailabilityRequestXmc16Message(Xmc16DataClassId classId, IEnumerable<byte> channelIds, System.DateTime from, System.DateTime to) {
            CommandResponseId = (ushort)Xmc16Commands.Value.XMC_PROFILE_GET_DATA_AVAILABILITY; // binary value = 0x4002
            StatusId = 0;
            uint fromSeconds;
            uint fromNanoseconds;
            byte[] data = new byte[16];
            from.ConvertToSecondsAndNanoseconds(out fromSeconds, out fromNanoseconds);
            BitConverter.GetBytes(fromSeconds).CopyTo(data, 0);
            BitConverter.GetBytes(fromNanoseconds).CopyTo(data, 4);
            uint toSeconds;
            uint toNanoseconds;
            to.ConvertToSecondsAndNanoseconds(out toSeconds, out toNanoseconds);
            BitConverter.GetBytes(toSeconds).CopyTo(data, 8);
            BitConverter.GetBytes(toNanoseconds).CopyTo(data, 12);
            base.Sections.Add(new XnpSection(XnpWordSize.Word32, data));
            BitArray channelIdData = new BitArray(16);
            foreach (byte channelId in channelIds) {
                if (channelId <= MAXIMAL_CHANNEL_ID) {
                    channelIdData.Set(channelId, true);
                }
                else {
                    throw new ArgumentException($"Channel Ids cannot be greater than {MAXIMAL_CHANNEL_ID}.", "channelIds");
                }
            }
            byte[] channelIdBytes = new byte[2];
            channelIdData.CopyTo(channelIdBytes, 0);
            base.Sections.Add(new XnpSection(XnpWordSize.Word16, channelIdBytes));
            byte[] classIdBytes = new byte[] {
                    ((byte)(classId))};
            base.Sections.Add(new XnpSection(XnpWordSize.Word8, classIdBytes));
        }
    }
    
    /// <summary>XNP response for the data availability.</summary>
    public class GetDataAvailabilityResponseXmc16Message : Xmc16Message {
        
        private readonly List<System.DateTime> m_dataAvailability = new List<System.DateTime>();
        
        private readonly byte m_channelId;
        
        public IEnumerable<System.DateTime> DataAvailability {
            get {
                switch (StatusId) {
                    case ((ushort)(XnpStatus.Status.Ok)):
                    case ((ushort)(XnpStatus.Status.MoreFragments)):
                        return m_dataAvailability;
                    default:
                        throw new InvalidOperationException("Cannot get data availability for the XMC16 Module.");
                }
            }
        }
        
        public byte ChannelId {
            get {
                if ((StatusId == ((ushort)(XnpStatus.Status.Ok)))
                            || (StatusId == ((ushort)(XnpStatus.Status.MoreFragments)))) {
                    return m_channelId;
                }
                throw new InvalidOperationException("Cannot get data availability channel Id for the XMC16 Module.");
            }
        }
        
        /// <summary>Initializes a new instance of the GetDataAvailabilityResponseXmc16Message class with the specified message flags, sensor status bits and sections.</summary>
        /// <param name="hasMoreFragment">Specifies whether the XNP message has more fragments.</param>
        /// <param name="statusId">Response status.</param>
        /// <param name="sectionCollection">Collection of <see cref="T:ch.AlraBex.Lantaria.Xnp.XnpSection"/> objects contained in the response message.</param>
        public GetDataAvailabilityResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            base.HasMoreFragment = hasMoreFragment;
            this.StatusId = statusId;
            base.Sections = sectionCollection;
            base.CommandResponseId = ((ushort)(Xmc16Commands.Value.XMC_PROFILE_GET_DATA_AVAILABILITY));
            if ((StatusId == ((ushort)(XnpStatus.Status.Ok)))
                        || (StatusId == ((ushort)(XnpStatus.Status.MoreFragments)))) {
                this.m_channelId = base.Sections[XnpWordSize.Word8].Data[0];
                byte[] availabilityData = base.Sections[XnpWordSize.Word32].Data;
                uint numberOfValues = BitConverter.ToUInt32(availabilityData, 0);
                if (numberOfValues > ((uint)((availabilityData.Length - 4) / 8))) {
                    throw new InvalidOperationException("The XMC16 data availability response is not complete.");
                }
                int start = 4;
                for (uint channelIdIndex = 0; (channelIdIndex < numberOfValues); channelIdIndex++) {
                    this.m_dataAvailability.Add(DateTimeExtensions.Create(BitConverter.ToUInt32(availabilityData, start), BitConverter.ToUInt32(availabilityData, (start + 4))));
                    start = (start + 8);
                }
            }
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            return new GetDataAvailabilityResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }
    }
    
    /// <summary>XNP request for the data.</summary>
    public class GetDataRequestXmc16Message : Xmc16Message {
        
        private const byte TIMESTAMP_EXACT_MATCH = 0;
        
        /// <summary>Constructor.</summary>
        public GetDataRequestXmc16Message(IEnumerable<System.DateTime> timestamps, Xmc16DataClassId classId, byte channelId) {
            if ((timestamps == null)) {
                throw new ArgumentNullException("timestamps");
            }
            CommandResponseId = (ushort)Xmc16Commands.Value.XMC_PROFILE_GET_DATA; // binary value = 0x4003
            StatusId = 0;
            byte[] timestampsData = new byte[(4 + (8 * timestamps.Count()))];
            int timestampsDataIndex = 0;
            BitConverter.GetBytes(((uint)(timestamps.Count()))).CopyTo(timestampsData, timestampsDataIndex);
            timestampsDataIndex += 4;
            foreach (System.DateTime timestamp in timestamps) {
                uint timestampSeconds;
                uint timestampNanoseconds;
                timestamp.ConvertToSecondsAndNanoseconds(out timestampSeconds, out timestampNanoseconds);
                BitConverter.GetBytes(timestampSeconds).CopyTo(timestampsData, timestampsDataIndex);
                timestampsDataIndex += 4;
                BitConverter.GetBytes(timestampNanoseconds).CopyTo(timestampsData, timestampsDataIndex);
                timestampsDataIndex += 4;
            }
            base.Sections.Add(new XnpSection(XnpWordSize.Word32, timestampsData));
            byte[] classAndChannelIdData = new byte[] {
                    ((byte)(classId)),
                    channelId,
                    TIMESTAMP_EXACT_MATCH};
            base.Sections.Add(new XnpSection(XnpWordSize.Word8, classAndChannelIdData));
        }
    }
    
    /// <summary>XNP response for the data.</summary>
    public class GetDataResponseXmc16Message : Xmc16Message {
        
        /// <summary>Initializes a new instance of the GetDataResponseXmc16Message class with the specified message flags, sensor status bits and sections.</summary>
        /// <param name="hasMoreFragment">Specifies whether the XNP message has more fragments.</param>
        /// <param name="statusId">Response status.</param>
        /// <param name="sectionCollection">Collection of <see cref="T:ch.AlraBex.Lantaria.Xnp.XnpSection"/> objects contained in the response message.</param>
        public GetDataResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            base.HasMoreFragment = hasMoreFragment;
            this.StatusId = statusId;
            base.Sections = sectionCollection;
            base.CommandResponseId = ((ushort)(Xmc16Commands.Value.XMC_PROFILE_GET_DATA));
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) {
            return new GetDataResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }
    }
    
    public class GetDebugInfoRequestXmc16Message : Xmc16Message {
        
        public GetDebugInfoRequestXmc16Message() {
            base.CommandResponseId = 12292;
            base.StatusId = 0;
        }
    }
}
