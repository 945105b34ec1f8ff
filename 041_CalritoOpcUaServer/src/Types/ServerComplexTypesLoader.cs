/*
 * Builds runtime encodeable type information for the server's custom structured, enumeration and
 * option-set data types from the server's own address space, and registers it with the server's
 * encodeable factory. Browse and ReadValue call the held server's NodeManager directly, trace any
 * exception and return an empty result instead of throwing. LoadDataTypeDefinitions works from
 * DataTypeDefinition descriptors. LoadDataTypeDictionaries decodes binary type dictionaries and
 * links each described type to its nodes through HasDescription and HasEncoding references. Both
 * fill the inherited name-to-NodeId map and follow the same order: collect infos, add them all to
 * the factory, merge base-type fields, then evaluate default values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Opc.Ua;
using Opc.Ua.Server;
using Schema = Opc.Ua.Schema.Binary;

namespace Calrito.Opc.Ua.Server.Types
{
    /// <summary>
    /// A class to load data associated with custom data types used by the server.
    /// </summary>
    public class ServerComplexTypesLoader : BaseComplexTypesLoader
    {
        /// <summary>
        /// Source of the namespace table, the encodeable factory and the node manager; every
        /// property and service call in this class goes through it.
        /// </summary>
        private IServerInternal m_serverInternal;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="serverInternal"></param>
        public ServerComplexTypesLoader(IServerInternal serverInternal)
        {
            // Stored without a null check, so a null server only fails when a property or service
            // method is first used.
            m_serverInternal = serverInternal;
        }

        /// <summary>
        /// Gets the NamespaceUris.
        /// </summary>
        /// <value>
        /// The NamespaceUris.
        /// </value>
        public override NamespaceTable NamespaceUris
        {
            get
            {
                // The server's live table serves two purposes: converting between ExpandedNodeId
                // and NodeId, and turning browse-name namespace indexes into URIs. For example,
                // browse name 2:Foo with index 2 mapped to URI U gives the qualified name Foo in
                // namespace U.
                return m_serverInternal.NamespaceUris;
            }
        }

        /// <summary>
        /// Gets the DataType encodein factory
        /// </summary>
        /// <value>
        /// The Factory.
        /// </value>
        public override IEncodeableFactory Factory => m_serverInternal.DefaultSystemContext.EncodeableFactory;

        /// <summary>
        /// Load data type definitions from the server address space.
        /// </summary>
        public override void LoadDataTypeDefinitions(CancellationToken cancellationToken)
        {
            // The matching ENDED trace is written only when the method runs to completion; early
            // returns on cancellation and rethrown exceptions skip it.
            Utils.Trace("Server - LoadDataTypeDefinitions STARTED.");
            try
            {
                // Checked before any browsing and again in every loop below; a cancelled token
                // makes the method return quietly, without an exception, from wherever it is
                // noticed, keeping whatever was already registered.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Holds structures first and enumeration-like types after them, so every later
                // pass processes them in that order.
                var complexTypeInfos = new List<BaseComplexTypeInfo>();

                // Load all structured types
                //*******************************
                foreach (DataTypeDefinitionDescriptor item in GetRawDataTypeDefinitions(DataTypeIds.Structure, true, DataTypeIds.OptionSet))
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    ExpandedNodeId typeId = item.TypeId;
                    // Descriptors whose definition is not a StructureDefinition are skipped
                    // entirely here, adding nothing to the name map or the factory.
                    if (item.DataTypeDefinition is StructureDefinition structureDefinition)
                    {
                        var typeInfo = new StructuredTypeInfo(typeId, structureDefinition)
                        {
                            BinaryEncoding = item.BinaryEncoding,
                            XmlEncoding = item.XmlEncoding,
                            TypeName = new XmlQualifiedName(item.BrowseName.Name,
                                NamespaceUris.GetString(item.BrowseName.NamespaceIndex))
                        };

                        // A missing field collection is replaced by an empty one, so the structure
                        // is registered as having no own fields rather than a null list.
                        if (structureDefinition.Fields == null)
                        {
                            structureDefinition.Fields = new StructureFieldCollection();
                        }

                        ReferenceDescriptionCollection refD = Browse(ExpandedNodeId.ToNodeId(typeId, NamespaceUris),
                            ReferenceTypeIds.HasSubtype, BrowseDirection.Inverse);
                        // The base type is set only when exactly one inverse HasSubtype reference
                        // exists. None (including a failed browse, which returns an empty
                        // collection) or several leave BaseDataType unset.
                        if (refD != null && refD.Count == 1)
                        {
                            typeInfo.BaseDataType = ExpandedNodeId.ToNodeId(refD[0].NodeId, NamespaceUris);
                        }

                        // Indexer assignment, so a later type with the same qualified name
                        // overwrites the NodeId stored here instead of throwing.
                        m_localDataTypesQualifiedNameNodeIds[typeInfo.TypeName] =
                            ExpandedNodeId.ToNodeId(typeId, NamespaceUris);
                        complexTypeInfos.Add(typeInfo);
                    }
                }

                // Load all enumeration types
                //*******************************
                var enumDefinitions = GetRawDataTypeDefinitions(DataTypeIds.Enumeration);
                // Enumeration, OptionSet and UInteger subtypes all go through one loop; each info
                // starts as an Enumeration, and option sets are switched below.
                enumDefinitions.AddRange(GetRawDataTypeDefinitions(DataTypeIds.OptionSet));
                enumDefinitions.AddRange(GetRawDataTypeDefinitions(DataTypeIds.UInteger));
                foreach (DataTypeDefinitionDescriptor item in enumDefinitions)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    ExpandedNodeId typeId = item.TypeId;
                    // The as-cast yields null when the descriptor carries no EnumDefinition; the
                    // HasProperty lookup below then gets the chance to supply one.
                    var typeInfo = new EnumTypeInfo(
                        item.DataTypeDefinition as EnumDefinition,
                        EnumerationType.Enumeration)
                    {
                        TypeId = typeId,
                        TypeName = new XmlQualifiedName(item.BrowseName.Name,
                                NamespaceUris.GetString(item.BrowseName.NamespaceIndex)),
                        BaseDataType = item.BaseTypeId
                    };

                    // HasProperty references of the Enumeration node define what the numeric values are for the Enumeration node resp. OptionSet
                    ReferenceDescription refDesc =
                        Browse(
                                ExpandedNodeId.ToNodeId(typeInfo.TypeId, NamespaceUris),
                                ReferenceTypeIds.HasProperty,
                                BrowseDirection.Forward)
                            .FirstOrDefault();
                    // Browse returns an empty collection on failure, so FirstOrDefault gives null
                    // and the property-based update is skipped.
                    if (refDesc != null)
                    {
                        UpdateEnumTypeInfoEnumDefinition(typeInfo, refDesc.NodeId, refDesc.BrowseName);
                    }

                    // Update EnumerationType for the option set.
                    if (item.RootBaseTypeId == DataTypeIds.OptionSet)
                    {
                        // Compared with the root base type, so subtypes of subtypes of OptionSet
                        // are also marked as OptionSet.
                        typeInfo.EnumerationType = EnumerationType.OptionSet;
                    }

                    // Types still without an EnumDefinition after both sources are dropped: they
                    // get no encodings, are not added to the factory and, unlike structures, never
                    // enter the name map in this method.
                    if (typeInfo.EnumDefinition != null)
                    {
                        typeInfo.BinaryEncoding = item.BinaryEncoding;
                        typeInfo.XmlEncoding = item.XmlEncoding;
                        complexTypeInfos.Add(typeInfo);
                    }
                }

                // Add ComplexTypes to Factory (type and XML encoding).
                foreach (BaseComplexTypeInfo complexType in complexTypeInfos)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // Every info is added before any base-type merging, so a base type is already
                    // registered whatever its position in the list.
                    Factory.AddComplexTypeInfo(complexType, NamespaceUris);
                }

                // The StructureFieldTypes of a StructureDefintion contain the basetype of the structure.
                // So we have to modify the StructureDefintions so that the StructureFieldTypes coantain the fields of the base class (resursively).
                // Without that changes the moified structure definitions don't give the correct tree when serializing the sructures additionaly to the fields of subclasses.
                foreach (BaseComplexTypeInfo complexType in complexTypeInfos)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    if (complexType is StructuredTypeInfo)
                    {
                        // UpdateFieldsFromBaseType is handed the factory populated by the previous
                        // pass, where it can find the base types.
                        var updated = (complexType as StructuredTypeInfo)?.UpdateFieldsFromBaseType(Factory);
                        if (updated == true)
                        {
                            // Registered a second time only when merging reported a change, so the
                            // factory sees the info with base-type fields merged; unchanged infos
                            // are not re-added.
                            Factory.AddComplexTypeInfo(complexType, NamespaceUris);
                        }
                    }
                }

                // Test if default values can be evaluated for all StructuredTypes.
                foreach (BaseComplexTypeInfo complexType in complexTypeInfos)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    NodeId typeId = ExpandedNodeId.ToNodeId(complexType.TypeId, NamespaceUris);
                    // Runs for every collected info, enumerations included. The result is
                    // discarded, so the call acts only as a check; any exception it throws reaches
                    // the outer catch and is rethrown.
                    DataTypeUtils.GetDefaultValueForDataType(typeId, Factory, ValueRanks.Scalar, 0);
                }
            }
            catch (Exception ex)
            {
                Utils.Trace(ex, "ServerComplexDataProvider.FetchDataTypeDefinitions");
                // The bare throw keeps the original stack trace for the caller after the failure
                // has been logged.
                throw;
            }

            Utils.Trace("Server - LoadDataTypeDefinitions ENDED.");
        }

        /// <summary>
        /// Load data type dictionary from the server address space.
        /// </summary>
        public override void LoadDataTypeDictionaries(IList<NodeId> dictionaryIds, CancellationToken cancellationToken)
        {
            // dictionaryIds must not be null: its Count is read here, before the try block, so a
            // null throws without being traced.
            Utils.Trace("Server - LoadDataTypeDictionaries STARTED, dictionaryCount: {0}", dictionaryIds.Count);
            try
            {
                // keys = data type qualified name, value = datatype info (defData = default binary datatype nodeId, defXml = default xml datatype nodeId, typeId = type's nodeId
                var dataTypeDefinitionIds = new Dictionary<XmlQualifiedName, DataTypeInfoNodeIds>();
                // <typeId, ComplexType type info>
                var complexTypeInfos = new Dictionary<ExpandedNodeId, BaseComplexTypeInfo>();

                // iterate over our local types
                // this loop is needed to create DataTypeInfoNodeIds for our implemetation.
                var localTypesDefIds = GetRawDataTypeDefinitions(DataTypeIds.Enumeration, false);
                // Local Enumeration and UInteger types are seeded into the name table so
                // dictionary EnumeratedTypes can match them. A match needs the dictionary's
                // TargetNamespace to equal the URI of the type's browse-name namespace.
                localTypesDefIds.AddRange(GetRawDataTypeDefinitions(DataTypeIds.UInteger, false));
                foreach (DataTypeDefinitionDescriptor item in localTypesDefIds)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    var typeIds = new DataTypeInfoNodeIds
                    {
                        TypeId = item.TypeId,
                        DefaultBinaryId = item.BinaryEncoding,
                        DefaultXmlId = item.XmlEncoding
                    };

                    var qn = new XmlQualifiedName(item.BrowseName.Name,
                        NamespaceUris.GetString(item.BrowseName.NamespaceIndex));
                    // The first entry per qualified name wins in this table, whereas the name map
                    // below keeps the last one written.
                    if (!dataTypeDefinitionIds.ContainsKey(qn))
                    {
                        dataTypeDefinitionIds[qn] = typeIds;
                    }

                    m_localDataTypesQualifiedNameNodeIds[qn] =
                        ExpandedNodeId.ToNodeId(typeIds.TypeId, NamespaceUris);
                }

                // iterate over all dictionaries
                foreach (NodeId dictionaryId in dictionaryIds)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // Per-dictionary guard: any failure inside is traced and the loop moves on, so
                    // one unreadable dictionary does not stop the others.
                    try
                    {
                        // load dictionary value (contains xsd)
                        DataValue dictValue = ReadValue(dictionaryId);
                        // ReadValue returns an empty DataValue rather than null on failure, so a
                        // failed read is normally rejected by the byte[] check below.
                        if (dictValue == null)
                        {
                            Utils.Trace(
                                "LoadDataTypeDictionaries - Cannot load type dictionary with NodeId: {0}.",
                                dictionaryId);
                            continue;
                        }
                        if (!(dictValue.Value is byte[] dictionaryNodeData))
                        {
                            Utils.Trace(
                                "LoadDataTypeDictionaries - Cannot load type dictionary with NodeId: {0}.",
                                dictionaryId);
                            continue;
                        }

                        // The bytes are deserialized as an XML TypeDictionary; malformed content
                        // throws and lands in the per-dictionary catch.
                        var istrm = new MemoryStream(dictionaryNodeData);
                        var decoder = new XmlSerializer(typeof(Schema.TypeDictionary));
                        var schema = (Schema.TypeDictionary)decoder.Deserialize(istrm);

                        if (schema == null)
                        {
                            Utils.Trace(
                                "LoadDataTypeDictionaries - Cannot decode type dictionary with NodeId: {0}.",
                                dictionaryId);
                            continue;
                        }
                        if (schema.Items == null)
                        {
                            Utils.Trace(
                                "LoadDataTypeDictionaries - No items found in ictionary with NodeId: {0}.",
                                dictionaryId);
                            continue;
                        }

                        // Each HasComponent child of the dictionary node has its browse name used
                        // as a type name, qualified with the dictionary's TargetNamespace.
                        ReferenceDescriptionCollection refDescr =
                            Browse(dictionaryId, ReferenceTypeIds.HasComponent, BrowseDirection.Forward);
                        foreach (ReferenceDescription refDesc in refDescr)
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            try
                            {
                                var nodeId = ExpandedNodeId.ToNodeId(refDesc.NodeId, NamespaceUris);
                                // Walks from description to encoding to data type: the inverse
                                // HasDescription gives the binary encoding node, whose inverse
                                // HasEncoding gives the data type. Children without exactly one
                                // HasDescription source are skipped.
                                ReferenceDescriptionCollection refDescr1 = Browse(
                                    nodeId,
                                    ReferenceTypeIds.HasDescription,
                                    BrowseDirection.Inverse);
                                if (refDescr1.Count == 1)
                                {
                                    var typeIds = new DataTypeInfoNodeIds
                                    {
                                        DefaultBinaryId = NormalizeExpandedNodeId(refDescr1[0].NodeId)
                                    };

                                    var encodingNodeId = ExpandedNodeId.ToNodeId(refDescr1[0].NodeId, NamespaceUris);
                                    ReferenceDescriptionCollection refDescr2 = Browse(
                                        encodingNodeId,
                                        ReferenceTypeIds.HasEncoding,
                                        BrowseDirection.Inverse);
                                    // If the encoding has no single owning data type, TypeId stays
                                    // unset, but the entry is still stored under its name below.
                                    if (refDescr2.Count == 1)
                                    {
                                        var typeNodeId = ExpandedNodeId.ToNodeId(refDescr2[0].NodeId, NamespaceUris);
                                        typeIds.TypeId = NodeId.ToExpandedNodeId(typeNodeId, NamespaceUris);

                                        // DefaultXml is optional
                                        foreach (ReferenceDescription enc in Browse(
                                            typeNodeId,
                                            ReferenceTypeIds.HasEncoding,
                                            BrowseDirection.Forward))
                                        {
                                            // Matched by browse-name text only; the first "Default
                                            // XML" encoding wins, and without one DefaultXmlId
                                            // stays unset.
                                            if (enc.BrowseName.Name == "Default XML")
                                            {
                                                NodeId defaultXmlId =
                                                    ExpandedNodeId.ToNodeId(enc.NodeId, NamespaceUris);
                                                typeIds.DefaultXmlId = NodeId.ToExpandedNodeId(defaultXmlId, NamespaceUris);
                                                break;
                                            }
                                        }
                                    }

                                    // Keyed by child browse name plus TargetNamespace, the same
                                    // form the schema items receive below, so the two lookups line
                                    // up.
                                    var qn = new XmlQualifiedName(refDesc.BrowseName.Name,
                                        schema.TargetNamespace);
                                    if (!dataTypeDefinitionIds.ContainsKey(qn))
                                    {
                                        dataTypeDefinitionIds.Add(qn, typeIds);
                                    }
                                    else
                                    {
                                        // Duplicates keep the first entry, including one seeded
                                        // from the local types above; later ones are only logged.
                                        Utils.Trace(Utils.TraceMasks.Error,
                                            $"Dictionary {dictionaryId} contains a duplicated data type name: '{qn}'.");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing child is traced and skipped; the remaining children of
                                // the same dictionary are still processed.
                                Utils.Trace(ex, "LoadDataTypeDictionaries -  Cannot load {0} type", refDesc.BrowseName.Name);
                            }
                        }

                        // Create ComplexType infos which will be added to the Factory.
                        foreach (Schema.TypeDescription type in schema.Items)
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            if (type is Schema.StructuredType structuredType)
                            {
                                // QName is written onto the deserialized schema item, so the
                                // lookup and TypeName both use the namespace-qualified name.
                                structuredType.QName = new XmlQualifiedName(structuredType.Name, schema.TargetNamespace);

                                // Only schema types with a matched name, and whose TypeId the
                                // factory does not already resolve to a system type, are built;
                                // all others are skipped.
                                if (dataTypeDefinitionIds.TryGetValue(structuredType.QName, out DataTypeInfoNodeIds defs) &&
                                    Factory.GetSystemType(defs.TypeId) == null)
                                {
                                    var typeInfo = new StructuredTypeInfo(structuredType, defs.DefaultBinaryId, defs.TypeId, defs.DefaultXmlId)
                                    {
                                        TypeName = structuredType.QName
                                    };

                                    ReferenceDescriptionCollection refD = Browse(
                                        ExpandedNodeId.ToNodeId(defs.TypeId, NamespaceUris), ReferenceTypeIds.HasSubtype, BrowseDirection.Inverse);
                                    if (refD != null && refD.Count == 1)
                                    {
                                        typeInfo.BaseDataType = ExpandedNodeId.ToNodeId(refD[0].NodeId, NamespaceUris);
                                    }

                                    // Dictionary.Add throws on a TypeId already collected, for
                                    // example from an earlier dictionary. The per-dictionary catch
                                    // then traces it, and the rest of that dictionary's items are
                                    // not processed.
                                    complexTypeInfos.Add(defs.TypeId, typeInfo);

                                    m_localDataTypesQualifiedNameNodeIds[typeInfo.TypeName] =
                                        ExpandedNodeId.ToNodeId(defs.TypeId, NamespaceUris);
                                }
                            }
                            else if (type is Schema.EnumeratedType enumeratedType)
                            {
                                enumeratedType.QName = new XmlQualifiedName(enumeratedType.Name, schema.TargetNamespace);
                                // Same filtering as for structures: a matched enumeration is built
                                // only if the factory has no system type for its TypeId.
                                if (dataTypeDefinitionIds.TryGetValue(enumeratedType.QName, out DataTypeInfoNodeIds defs) &&
                                    Factory.GetSystemType(defs.TypeId) == null)
                                {
                                    var typeInfo = new EnumTypeInfo(enumeratedType, defs.DefaultBinaryId, defs.TypeId, defs.DefaultXmlId)
                                    {
                                        TypeName = enumeratedType.QName
                                    };

                                    ReferenceDescriptionCollection refD = Browse(
                                        ExpandedNodeId.ToNodeId(defs.TypeId, NamespaceUris), ReferenceTypeIds.HasSubtype, BrowseDirection.Inverse);
                                    if (refD != null && refD.Count == 1)
                                    {
                                        typeInfo.BaseDataType = ExpandedNodeId.ToNodeId(refD[0].NodeId, NamespaceUris);
                                    }

                                    complexTypeInfos.Add(defs.TypeId, typeInfo);

                                    m_localDataTypesQualifiedNameNodeIds[typeInfo.TypeName] =
                                        ExpandedNodeId.ToNodeId(defs.TypeId, NamespaceUris);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.Trace(ex,"LoadDataTypeDictionaries -  Cannot load type dictionary with NodeId: {0}",dictionaryId);
                    }
                }

                // Runs after every dictionary has been read, so definitions are completed only
                // once all types of all dictionaries are collected.
                foreach (BaseComplexTypeInfo complexTypeInfo in complexTypeInfos.Values)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    if (complexTypeInfo is StructuredTypeInfo)
                    {
                        UpdateStructuredTypeInfoStructureDefinition((StructuredTypeInfo)complexTypeInfo);
                    }
                    else if (complexTypeInfo is EnumTypeInfo enumTypeInfo)
                    {
                        // Same HasProperty lookup as in LoadDataTypeDefinitions; here, however,
                        // enumerations are registered below even when no EnumDefinition results.
                        ReferenceDescription refDesc = Browse(
                                ExpandedNodeId.ToNodeId(enumTypeInfo.TypeId, NamespaceUris),
                                ReferenceTypeIds.HasProperty,
                                BrowseDirection.Forward)
                            .FirstOrDefault();
                        if (refDesc != null)
                        {
                            UpdateEnumTypeInfoEnumDefinition(enumTypeInfo, refDesc.NodeId, refDesc.BrowseName);
                        }
                    }
                }

                // Add ComplexTypes to Factory (type and XML encoding).
                foreach (BaseComplexTypeInfo complexTypeInfo in complexTypeInfos.Values)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // Every collected info is added before base-type merging, as in
                    // LoadDataTypeDefinitions.
                    Factory.AddComplexTypeInfo(complexTypeInfo, NamespaceUris);
                }

                // The StructureFieldTypes of a StructureDefintion contain the basetype of the structure.
                // So we have to modify the StructureDefintions so that the StructureFieldTypes coantain the fields of the base class (resursively).
                // Without that changes the moified structure definitions don't give the interpretation tree when serializing the sructures additionaly to the fields of subclasses.
                foreach (BaseComplexTypeInfo complexTypeInfo in complexTypeInfos.Values)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    if (complexTypeInfo is StructuredTypeInfo)
                    {
                        (complexTypeInfo as StructuredTypeInfo).UpdateFieldsFromBaseType(Factory);
                    }
                }


                // Test if default values can be evaluated for all StructuredTypes.
                foreach (BaseComplexTypeInfo complexTypeInfo in complexTypeInfos.Values)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // Only structured types are checked here; enumerations are not evaluated.
                    if (complexTypeInfo is StructuredTypeInfo)
                    {
                        var typeId = ExpandedNodeId.ToNodeId(complexTypeInfo.TypeId, NamespaceUris);
                        DataTypeUtils.GetDefaultValueForDataType(typeId, Factory, ValueRanks.Scalar, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.Trace(ex, "ServerDataProvider.LoadDataTypesDictionaries");
                // Only failures outside the per-dictionary catch, such as those in seeding or the
                // final passes, reach this point and are rethrown.
                throw;
            }
            Utils.Trace("Server - LoadDataTypeDictionaries ENDED.");
        }

        /// <summary>
        /// Returns the result of the "Browse" service call.
        /// </summary>
        /// <param name="nodeId">Identifies the node to browse.</param>
        /// <param name="referenceTypeId">Specifies the reference type id</param>
        /// <param name="browseDirection">Specifies the browse direction.</param>
        internal override ReferenceDescriptionCollection Browse(
            NodeId nodeId,
            NodeId referenceTypeId,
            BrowseDirection browseDirection = BrowseDirection.Forward)
        {
            try
            {
                // The context is built from an empty RequestHeader, not from any client request.
                var context = new OperationContext(new RequestHeader(), RequestType.Browse, null);
                var nodesToBrowse = new BrowseDescriptionCollection
                {
                    new BrowseDescription
                    {
                        // ResultMask All requests every field of each reference, including the
                        // NodeId and BrowseName that callers read.
                        NodeId = nodeId,
                        BrowseDirection = browseDirection,
                        ReferenceTypeId = referenceTypeId,
                        ResultMask = (uint)BrowseResultMask.All
                    }
                };

                // A null view and a maximum of 0 references per node, which in OPC UA Browse means
                // no limit; diagnostics are discarded.
                m_serverInternal.NodeManager.Browse(
                    context,
                    null,
                    0,
                    nodesToBrowse,
                    out BrowseResultCollection results,
                    out DiagnosticInfoCollection _);

                // One node was requested, so one result is expected; any other count falls through
                // to the empty collection.
                if (results.Count == 1)
                {
                    return results[0].References;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced, not thrown, so callers cannot tell a failed browse from a
                // node without matching references.
                Utils.Trace(ex, "ServerComplexDataProvider.Browse");
            }

            return new ReferenceDescriptionCollection();
        }

        /// <summary>
        /// Reads the value of the specified node attribtue.
        /// </summary>
        /// <param name="nodeId">Identifies the node attribute to read.</param>
        /// <returns></returns>
        public override DataValue ReadValue(NodeId nodeId)
        {
            try
            {
                var context = new OperationContext(new RequestHeader(), RequestType.Read, null);
                var nodesToRead = new ReadValueIdCollection
                {
                    new ReadValueId { NodeId = nodeId, AttributeId = Attributes.Value }
                };

                // A maxAge of 0 asks for a current value, with both timestamps returned;
                // diagnostics are discarded.
                m_serverInternal.NodeManager.Read(
                    context,
                    0,
                    TimestampsToReturn.Both,
                    nodesToRead,
                    out DataValueCollection results,
                    out DiagnosticInfoCollection _);

                if (results.Count == 1)
                {
                    return results[0];
                }
            }
            catch (Exception ex)
            {
                Utils.Trace(ex, "ServerComplexDataProvider.ReadValue");
            }

            // Failure yields a new empty DataValue rather than null, and the dictionary loader's
            // byte[] check then rejects it.
            return new DataValue();
        }

        /// <summary>
        /// Reads nodes attribtues.
        /// </summary>
        /// <param name="itemsToRead">Identifies the nodes and attribtues to be read.</param>
        /// <returns></returns>
        public override DataValueCollection Read(ReadValueIdCollection itemsToRead)
        {
            try
            {
                var context = new OperationContext(new RequestHeader(), RequestType.Read, null);

                m_serverInternal.NodeManager.Read(
                    context,
                    0,
                    TimestampsToReturn.Both,
                    itemsToRead,
                    out DataValueCollection results,
                    out DiagnosticInfoCollection _);

                // Results are returned as the node manager produced them, one per requested item.
                return results;
            }
            catch (Exception ex)
            {
                Utils.Trace(ex, "ServerComplexDataProvider.ReadValues");
            }

            // On an exception the returned collection is empty, so its count need not match
            // itemsToRead; callers should check before indexing by position.
            return new DataValueCollection();
        }
    }
}
