/*
 * Finds the custom data types below a root data type and turns schema or property information into
 * OPC UA data type definitions. Derived loaders supply the namespace table, the encodeable
 * factory, Browse and Read. GetRawDataTypeDefinitions walks the HasSubtype tree breadth-first,
 * keeps the types the factory cannot map, records their default binary and XML encodings, and then
 * fetches their DataTypeDefinition attributes in one batched read.
 * UpdateStructuredTypeInfoStructureDefinition converts a binary-schema structured type into a
 * StructureDefinition. UpdateEnumTypeInfoEnumDefinition builds an EnumDefinition from an
 * EnumStrings, EnumValues or OptionSetValues property. Field type names are resolved through
 * built-in schema names or m_localDataTypesQualifiedNameNodeIds.
 */
using Opc.Ua;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using Binary = Opc.Ua.Schema.Binary;

namespace Calrito.Opc.Ua.Server.Types
{
    /// <summary>
    /// One entry per subtype found by GetRawDataTypeDefinitions that has no system type in the
    /// factory; DataTypeDefinition stays null when the attribute read is skipped, fails or returns
    /// no DataTypeDefinition, and the encoding ids stay null when no matching HasEncoding reference
    /// exists.
    /// </summary>
    public class DataTypeDefinitionDescriptor
    {
        /// <summary>
        /// ExpandedNodeId of a structured Opc type.
        /// </summary>
        internal ExpandedNodeId TypeId;
        /// <summary>
        /// The browse name of the structured Opc type.
        /// </summary>
        internal QualifiedName BrowseName;
        /// <summary>
        /// The data type definition of the structured Opc type.
        /// </summary>
        internal DataTypeDefinition DataTypeDefinition;
        /// <summary>
        /// The root base type of the this custom structured Opc type in case the DictionaryDataTypeDefinition node is used.
        /// </summary>
        internal NodeId RootBaseTypeId;
        /// <summary>
        /// The base type of the this structured Opc type as defined in the OPC UA AddressSpace.
        /// </summary>
        internal NodeId BaseTypeId;
        /// <summary>
        /// ExpandedNodeId of the encoding for the binary encoding of the structured Opc type.
        /// </summary>
        internal ExpandedNodeId BinaryEncoding;
        /// <summary>
        /// ExpandedNodeId of the encoding for the XML encoding of the structured Opc type.
        /// </summary>
        internal ExpandedNodeId XmlEncoding;
    }

    public abstract class BaseComplexTypesLoader
    {
        /// <summary>
        /// Groups a type's node id with its default binary and default XML encoding ids.
        /// </summary>
        protected struct DataTypeInfoNodeIds
        {
            public ExpandedNodeId TypeId;
            public ExpandedNodeId DefaultBinaryId;
            public ExpandedNodeId DefaultXmlId;
        }

        /// <summary>
        /// Every conversion between ExpandedNodeId and NodeId in this class resolves namespace
        /// indexes and URIs against this table.
        /// </summary>
        public abstract NamespaceTable NamespaceUris { get; }
        /// <summary>
        /// GetRawDataTypeDefinitions uses it to skip types that already have a system type and to
        /// register built-in stack types; when it is null that method returns an empty list as soon
        /// as it reaches the first subtype reference.
        /// </summary>
        public abstract IEncodeableFactory Factory { get; }

        #region Types
        /// <summary>
        /// GetRawDataTypeDefinitions treats a null result as an empty collection.
        /// </summary>
        internal abstract ReferenceDescriptionCollection Browse(NodeId nodeId, NodeId referenceTypeId, BrowseDirection browseDirection = BrowseDirection.Forward);
        /// <summary>
        /// Reads the attributes value
        /// </summary>
        public abstract DataValue ReadValue(NodeId nodeId);

        /// <summary>
        /// Read the attributes value using multiservice request.
        /// </summary>
        public abstract DataValueCollection Read(ReadValueIdCollection itemsToRead);

        /// <summary>
        /// Loads the dictionaries in Server for a complex data type
        /// </summary>
        public abstract void LoadDataTypeDictionaries(IList<NodeId> dictionaryIds, CancellationToken cancellationToken);

        /// <summary>
        /// Loads the custom complex data types from the companion specification in Server
        /// </summary>
        public abstract void LoadDataTypeDefinitions(CancellationToken cancellationToken);

        /// <summary>
        /// Derived loaders can return true to abort GetRawDataTypeDefinitions with an empty list at
        /// its check points: after a failed browse, after each new descriptor, and after a failed
        /// read.
        /// </summary>
        public virtual bool IsLoadingStopped
        {
            get { return false; }
        }

        /// <summary>
        /// Loads the dictionaries in Server for a complex data type.
        /// </summary>
        public void LoadDataTypeDictionaries(IList<NodeId> dictionaryIds)
        {
            // Overload that cannot be cancelled.
            LoadDataTypeDictionaries(dictionaryIds, CancellationToken.None);
        }

        /// <summary>
        /// Converts to a NodeId and back against NamespaceUris, so an id written with a namespace
        /// index and the same id written with a namespace URI come out in one form.
        /// </summary>
        protected ExpandedNodeId NormalizeExpandedNodeId(ExpandedNodeId expandedNodeId)
        {
            return NodeId.ToExpandedNodeId(
                ExpandedNodeId.ToNodeId(expandedNodeId, NamespaceUris),
                NamespaceUris);
        }

        /// <summary>
        /// Breadth-first walk of the HasSubtype tree under rootDataTypeNodeId, in which subTypes is
        /// both the queue and the collected reference list and ii is its read index. Subtypes of
        /// types the factory already knows are still browsed. For example, with root R having
        /// subtypes A and B, and A having subtype C, the browse order is R, A, B, C, and the
        /// descriptors are A (base R), B (base R) and C (base A), provided none of them is known to
        /// the factory.
        /// </summary>
        internal List<DataTypeDefinitionDescriptor> GetRawDataTypeDefinitions(NodeId rootDataTypeNodeId, bool readDataTypeDefintionAttribute = true, NodeId excludeReferenceNodeId = null)
        {
            ReferenceDescriptionCollection subTypes = new ReferenceDescriptionCollection();
            List<DataTypeDefinitionDescriptor> dataTypeDefinitions = new List<DataTypeDefinitionDescriptor>();

            // Marks nodes already browsed, so a type reachable along several paths, or a reference
            // loop, is browsed only once; a pre-marked excludeReferenceNodeId keeps that whole
            // branch out of the walk.
            Dictionary<NodeId, bool> visitedNodes = new Dictionary<NodeId, bool>();
            if (excludeReferenceNodeId != null)
            {
                visitedNodes[excludeReferenceNodeId] = true;
            }

            NodeId parentNodeId = rootDataTypeNodeId;
            // Starts at -1 because the first pass handles the root itself; after each pass the
            // index moves to the next queued subtype, until the queue is exhausted.
            int ii = -1;
            while (parentNodeId != null)
            {
                if (!visitedNodes.ContainsKey(parentNodeId))
                {
                    // Starts empty so that the loop below does nothing when Browse throws.
                    ReferenceDescriptionCollection references = new ReferenceDescriptionCollection();
                    try
                    {
                        // The node is marked before browsing, so a node whose browse failed is not
                        // tried again.
                        visitedNodes[parentNodeId] = true;

                        references = Browse(parentNodeId, ReferenceTypeIds.HasSubtype) ?? new ReferenceDescriptionCollection();
                        if (references != null)
                        {
                            subTypes.AddRange(references);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed browse is logged and the node is treated as having no subtypes,
                        // unless loading was stopped, in which case the whole walk returns an
                        // empty list.
                        if (IsLoadingStopped)
                        {
                            return new List<DataTypeDefinitionDescriptor>();
                        }
                        Utils.Trace(e, "BaseComplexTypesLoader.GetRawDataTypeDefinitions");
                    }

                    foreach (ReferenceDescription r in references)
                    {
                        ExpandedNodeId child = r.NodeId;
                        if (!child.IsAbsolute)
                        {
                            // Index-based ids are brought into the same form that
                            // NormalizeExpandedNodeId produces before the factory lookup and
                            // before they are stored as TypeId.
                            child = NodeId.ToExpandedNodeId(ExpandedNodeId.ToNodeId(child, NamespaceUris), NamespaceUris);
                        }

                        if (Factory == null)
                        {
                            // Returns an empty list even if descriptors were already collected.
                            return new List<DataTypeDefinitionDescriptor>();
                        }

                        Type systemType = Factory.GetSystemType(child);
                        if (systemType == null)
                        {
                            // A namespace-0 type whose browse name is a known data type name and
                            // which exists as a class in the stack assembly (the assembly holding
                            // IdType) is registered with the factory instead of becoming a
                            // descriptor; its subtypes are already queued and are still walked.
                            NodeId childId = ExpandedNodeId.ToNodeId(child, NamespaceUris);
                            // special case if a custom stack defines new builtin types.
                            // (based on the well known nodeids defined in Opc.Ua.DataTypes.)
                            if (childId.NamespaceIndex == 0 && DataTypeUtils.GetDataTypeIdByName(r.BrowseName.Name) != null)
                            {
                                System.Reflection.TypeInfo ti = typeof(IdType).GetTypeInfo();
                                systemType = ti.Assembly.GetType("Opc.Ua." + r.BrowseName.Name);
                                if (systemType != null)
                                {
                                    Factory.AddEncodeableType(child, systemType);
                                    continue;
                                }
                            }

                            // RootBaseTypeId is the walk's root for every descriptor, while
                            // BaseTypeId is the parent that was being browsed when this subtype
                            // was found.
                            DataTypeDefinitionDescriptor typeDict = new DataTypeDefinitionDescriptor() {
                                TypeId = child,
                                BrowseName = r.BrowseName,
                                RootBaseTypeId = rootDataTypeNodeId,
                                BaseTypeId = parentNodeId
                            };
                            dataTypeDefinitions.Add(typeDict);

                            if (IsLoadingStopped)
                            {
                                return new List<DataTypeDefinitionDescriptor>();
                            }

                            // Reassigning references here does not disturb the enclosing foreach,
                            // which captured the subtype collection when it began; unlike the
                            // subtype browse, an exception from this browse is not caught and
                            // leaves the method.
                            references = Browse(ExpandedNodeId.ToNodeId(child, NamespaceUris), ReferenceTypeIds.HasEncoding) ?? new ReferenceDescriptionCollection();
                            foreach (ReferenceDescription encodingReference in references)
                            {
                                // Relative encoding ids are rewritten in place on the reference,
                                // so the stored encodings use the same id form as TypeId.
                                if (!encodingReference.NodeId.IsAbsolute)
                                {
                                    childId = ExpandedNodeId.ToNodeId(encodingReference.NodeId, NamespaceUris);
                                    encodingReference.NodeId = NodeId.ToExpandedNodeId(childId, NamespaceUris);
                                }

                                // Only the DefaultBinary and DefaultXml encodings are kept, and
                                // any other encoding reference is ignored.
                                if (encodingReference.BrowseName == global::Opc.Ua.BrowseNames.DefaultBinary)
                                {
                                    typeDict.BinaryEncoding = encodingReference.NodeId;
                                }
                                else if (encodingReference.BrowseName == global::Opc.Ua.BrowseNames.DefaultXml)
                                {
                                    typeDict.XmlEncoding = encodingReference.NodeId;
                                }
                            }
                        }
                    }
                }

                // Moves to the next queued subtype; once every entry has been browsed parentNodeId
                // becomes null and the loop ends.
                ii++;

                if (ii < subTypes.Count)
                {
                    parentNodeId = ExpandedNodeId.ToNodeId(subTypes[ii].NodeId, NamespaceUris);
                }
                else
                {
                    parentNodeId = null;
                }
            }

            // Reads all DataTypeDefinition attributes in one request; results are matched back to
            // descriptors by position, so Read must return one value per item, in request order.
            if (readDataTypeDefintionAttribute && dataTypeDefinitions != null && dataTypeDefinitions.Count > 0)
            {
                ReadValueIdCollection itemsToRead = new ReadValueIdCollection();
                foreach (var typeDefinition in dataTypeDefinitions)
                {
                    NodeId structureTypeId = ExpandedNodeId.ToNodeId(typeDefinition.TypeId, NamespaceUris);
                    itemsToRead.Add(new ReadValueId {
                        NodeId = structureTypeId,
                        AttributeId = Attributes.DataTypeDefinition
                    });
                }

                DataValueCollection dataDefinitions = null;
                try
                {
                    dataDefinitions = Read(itemsToRead);
                }
                catch (Exception e)
                {
                    // When the read fails, the error is logged and the descriptors are returned
                    // without definitions; only a stopped load discards them.
                    if (IsLoadingStopped)
                    {
                        return new List<DataTypeDefinitionDescriptor>();
                    }
                    Utils.Trace(e, "BaseComplexTypesLoader.GetRawDataTypeDefinitions");
                }

                if (dataDefinitions != null)
                {
                    for (int i = 0; i < dataDefinitions.Count; i++)
                    {
                        DataValue definition = dataDefinitions[i];
                        if (definition.Value != null)
                        {
                            if (definition.Value is ExtensionObject extensionObject)
                            {
                                // A value is attached only if the ExtensionObject body is a
                                // DataTypeDefinition, such as a StructureDefinition or an
                                // EnumDefinition; other values leave the descriptor's definition
                                // null.
                                if (ExtensionObject.ToEncodeable(extensionObject) is DataTypeDefinition dataTypeDefinition)
                                {
                                    dataTypeDefinitions[i].DataTypeDefinition = dataTypeDefinition;
                                }
                            }
                        }
                    }
                }
            }

            return dataTypeDefinitions;
        }

        /// <summary>
        /// Update a StructuredTypeInfo with a StructureDefinition generated from the schema
        /// </summary>
        /// <param name="structuredTypeInfo"></param>
        protected void UpdateStructuredTypeInfoStructureDefinition(StructuredTypeInfo structuredTypeInfo)
        {
            // The definition starts as a plain Structure whose default encoding is the binary
            // encoding; the first pass below may turn it into a Union, and the second may turn it
            // into StructureWithOptionalFields. On any unsupported layout the method logs and
            // returns without assigning StructureDefinition, so structuredTypeInfo keeps whatever
            // definition it had before.
            StructureDefinition structureDefinition = new StructureDefinition {
                BaseDataType = structuredTypeInfo.BaseDataType,
                DefaultEncodingId = ExpandedNodeId.ToNodeId(structuredTypeInfo.BinaryEncoding, NamespaceUris),
                Fields = new StructureFieldCollection(),
                StructureType = StructureType.Structure
            };
            bool isSimpleStructure = true;
            bool hasBitFields = false;
            bool isUnion = false;
            // The first pass only classifies the layout. LengthInBytes, Terminator, or a nonzero
            // Length on a non-bit field cannot be expressed, any nonzero SwitchValue marks a
            // union, and bit fields are noted because they cannot be combined with a union.
            if (structuredTypeInfo.StructuredType.Field != null)
            {
                foreach (Binary.FieldType field in structuredTypeInfo.StructuredType.Field)
                {
                    if (field.IsLengthInBytes || field.Terminator != null)
                    {
                        isSimpleStructure = false;
                    }
                    if (field.SwitchValue != 0)
                    {
                        isUnion = true;
                    }
                    if(IsBitType(field.TypeName))
                    {
                        hasBitFields = true;
                    }
                    else if (field.Length != 0)
                    {
                        isSimpleStructure = false;
                    }
                }
            }

            if(!isSimpleStructure)
            {
                Utils.Trace(Utils.TraceMasks.Error, $"CustomType {structuredTypeInfo.TypeId}:" +
                    $"The structure definition uses a field with Length, LengthInBytes or Terminator, which are not supported.");
                return;
            }

            if(isUnion && hasBitFields)
            {
                Utils.Trace(Utils.TraceMasks.Error, $"CustomType {structuredTypeInfo.TypeId}:" +
                    $"The structure definition combines a Union and a bit field, both of which are not supported in a single structure.");
                return;
            }

            if(isUnion)
            {
                structureDefinition.StructureType = StructureType.Union;
            }

            // Counts the union members seen so far; member n (counting from 0) must land at
            // position n in Fields, which keeps each switch value equal to the member's position
            // plus 1.
            uint switchValue = 0;
            // Maps field names to the fields built for them, so an optional field can find the
            // switch field it names; fields skipped with continue, such as the union selector and
            // length-specified bit fields, are never recorded.
            Dictionary<string, StructureField> structureFields = new Dictionary<string, StructureField>();
            if (structuredTypeInfo.StructuredType.Field != null)
            {
                foreach (Binary.FieldType field in structuredTypeInfo.StructuredType.Field)
                {
                    StructureField structureField = new StructureField {
                        Name = field.Name,
                        Description = null,
                        IsOptional = false,
                        MaxStringLength = 0,
                        ArrayDimensions = null,
                        ValueRank = ValueRanks.Scalar,
                        DataType = GetTypeNodeId(field.TypeName)
                    };

                    // An array in the binary schema is a count field directly followed by the
                    // element field. The count entry already in Fields is rewritten in place into
                    // the array field, so NoOfItems followed by Items (LengthField NoOfItems)
                    // becomes a single field Items with ValueRank OneDimension.
                    if (field.LengthField != null)
                    {
                        var lastField = structureDefinition.Fields.Last();
                        if(lastField.Name != field.LengthField)
                        {
                            Utils.Trace(Utils.TraceMasks.Error, $"CustomType {structuredTypeInfo.TypeId}:" +
                                $"The length field must precede the type field of an array.");
                            return;
                        }

                        lastField.Name = field.Name;
                        lastField.DataType = GetTypeNodeId(field.TypeName);
                        lastField.ValueRank = ValueRanks.OneDimension;
                    }
                    else
                    {
                        if (isUnion)
                        {
                            // In a union, a field without a SwitchField is accepted only as the
                            // very first field, which is the selector and is not added as a
                            // member; any later such field aborts.
                            if(field.SwitchField == null)
                            {
                                if (structureDefinition.Fields.Count == 0)
                                {
                                    //the first element is the the switch field
                                    continue;
                                }
                                Utils.Trace(Utils.TraceMasks.Error, $"CustomType {structuredTypeInfo.TypeId}:" +
                                    $"The switch field of a union must be the first field in the complex type.");
                                return;
                            }

                            // For example, members A and B arrive with switchValue 0 and 1 while
                            // Fields holds 0 and then 1 entries; a gap or reordering makes the
                            // count differ and aborts.
                            if (structureDefinition.Fields.Count != switchValue)
                            {
                                Utils.Trace(Utils.TraceMasks.Error, $"CustomType {structuredTypeInfo.TypeId}:" +
                                    $"The count of the switch field of the union member is not matching the field position.");
                                return;
                            }
                            switchValue++;
                        }
                        else
                        {
                            if (field.SwitchField != null)
                            {
                                structureDefinition.StructureType = StructureType.StructureWithOptionalFields;
                                structureField.IsOptional = true;
                                // The switch bit was added to Fields when it was met; it is
                                // removed here once an optional field refers to it, so only the
                                // data fields remain, with IsOptional marking the optional ones.
                                if (structureFields.TryGetValue(field.SwitchField, out StructureField switchField))
                                {
                                    structureDefinition.Fields.Remove(switchField);
                                }
                                else
                                {
                                    Utils.Trace(Utils.TraceMasks.Error, $"CustomType {structuredTypeInfo.TypeId}: The switch field {field.SwitchField} for {field.Name} shall be specified before.");
                                    return;
                                }
                            }
                        }

                        // A bit field with an explicit positive Length is padding or a multi-bit
                        // flag group, and it is left out of the definition.
                        if(field.LengthSpecified && field.Length > 0 && IsBitType(field.TypeName))
                        {
                            // do not add this bit field
                            continue;
                        }
                        structureDefinition.Fields.Add(structureField);
                    }

                    structureFields[field.Name] = structureField;
                }
            }
            structuredTypeInfo.StructureDefinition = structureDefinition;
        }

        /// <summary>
        /// Update a EnumTypeInfo with a EnumDefinition generated from the max value
        /// </summary>
        protected void UpdateEnumTypeInfoEnumDefinition(EnumTypeInfo enumTypeInfo, ExpandedNodeId enumPropertyId, QualifiedName enumPropertyBrowseName)
        {
            // An existing EnumDefinition is never replaced or extended; only EnumerationType is
            // updated from the property kind.
            bool enumDefinitionExits = enumTypeInfo.EnumDefinition != null;

            if (enumPropertyBrowseName == global::Opc.Ua.BrowseNames.EnumStrings)
            {
                enumTypeInfo.EnumerationType = EnumerationType.Enumeration;
                if (!enumDefinitionExits)
                {
                    // A value that is not a LocalizedText array results in no fields being added.
                    LocalizedTextCollection values = ReadValue(ExpandedNodeId.ToNodeId(enumPropertyId, NamespaceUris)).Value as LocalizedText[];
                    if (values != null && values.Count > 0)
                    {
                        if (enumTypeInfo.EnumDefinition == null)
                        {
                            enumTypeInfo.EnumDefinition = new EnumDefinition {
                                Fields = new EnumFieldCollection()
                            };
                        }

                        // EnumStrings carry no numbers, so each value is its array position: for
                        // example, Off and On become Off=0 and On=1.
                        for (int i = 0; i < values.Count; i++)
                        {
                            enumTypeInfo.EnumDefinition.Fields.Add(new EnumField {
                                Name = values[i].Text,
                                DisplayName = new LocalizedText(values[i].Text),
                                Value = i
                            });
                        }
                    }
                }
            }
            else
            if (enumPropertyBrowseName == global::Opc.Ua.BrowseNames.EnumValues)
            {
                enumTypeInfo.EnumerationType = EnumerationType.Enumeration;
                if (!enumDefinitionExits)
                {
                    ExtensionObjectCollection values = ReadValue(ExpandedNodeId.ToNodeId(enumPropertyId, NamespaceUris)).Value as ExtensionObject[];
                    if (values != null && values.Count > 0)
                    {
                        if (enumTypeInfo.EnumDefinition == null)
                        {
                            enumTypeInfo.EnumDefinition = new EnumDefinition {
                                Fields = new EnumFieldCollection()
                            };
                        }

                        // EnumValues keep their explicit numbers, so gaps survive (for example,
                        // Low=1 and High=4); entries whose body is not an EnumValueType are
                        // skipped.
                        for (int i = 0; i < values.Count; i++)
                        {
                            if (values[i].Body is EnumValueType ev)
                            {
                                enumTypeInfo.EnumDefinition.Fields.Add(new EnumField {
                                    Name = ev.DisplayName.Text,
                                    DisplayName = ev.DisplayName,
                                    Value = ev.Value
                                });
                            }
                        }
                    }
                }
            }
            else
            if (enumPropertyBrowseName == global::Opc.Ua.BrowseNames.OptionSetValues)
            {
                // An OptionSet-derived type is a structure option set; any other base type, such
                // as an unsigned integer, becomes EnumerationOptionSet.
                if (enumTypeInfo.BaseDataType == DataTypeIds.OptionSet)
                {
                    enumTypeInfo.EnumerationType = EnumerationType.OptionSet;
                }
                else
                {
                    enumTypeInfo.EnumerationType = EnumerationType.EnumerationOptionSet;
                }
                    
                if (!enumDefinitionExits)
                {
                    LocalizedTextCollection values = ReadValue(ExpandedNodeId.ToNodeId(enumPropertyId, NamespaceUris)).Value as LocalizedText[];
                    if (values != null && values.Count > 0)
                    {
                        if (enumTypeInfo.EnumDefinition == null)
                        {
                            enumTypeInfo.EnumDefinition = new EnumDefinition {
                                Fields = new EnumFieldCollection()
                            };
                        }

                        int ii = 0;
                        foreach (LocalizedText value in values)
                        {
                            // Each field's Value is its array index, which for OptionSetValues is
                            // the bit position: for example, Read and Write give Read=0 and
                            // Write=1.
                            enumTypeInfo.EnumDefinition.Fields.Add(new EnumField {
                                Name = value.Text,
                                DisplayName = value,
                                Value = ii++
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find the data type information based on the XmlQualifiedName.
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns>
        /// The data type Id or null if the requested data type was not found.
        /// </returns>
        private NodeId GetTypeNodeId(XmlQualifiedName typeName)
        {
            // Names from the binary schema or UA namespaces map either through special cases or
            // through DataTypeUtils by name, and the result of that lookup is returned unchanged.
            // Names from any other namespace are resolved through the local table. An unknown name
            // from another namespace yields NodeId.Null.
            if (typeName.Namespace == Namespaces.OpcBinarySchema ||
                typeName.Namespace == Namespaces.OpcUa)
            {
                switch (typeName.Name)
                {
                    case "CharArray": return DataTypeIds.String;
                    case "Variant": return DataTypeIds.BaseDataType;
                    case "ExtensionObject": return DataTypeIds.Structure;
                    default: return DataTypeUtils.GetDataTypeIdByName(typeName.Name);
                }
            }
            else
            {
                var isLocalDataType = this.m_localDataTypesQualifiedNameNodeIds.ContainsKey(typeName);
                if(isLocalDataType)
                {
                    return this.m_localDataTypesQualifiedNameNodeIds[typeName];
                }
            }

            return NodeId.Null;
        }

        private bool IsBitType(XmlQualifiedName typeName)
        {
            // A type counts as a bit only when it is named Bit in one of the two built-in schema
            // namespaces; a Bit type from a custom namespace does not count.
            if (typeName.Namespace == Namespaces.OpcBinarySchema ||
                typeName.Namespace == Namespaces.OpcUa)
            {
                if (typeName.Name == "Bit")
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Private Fields
        /// <summary>
        /// Protected so that derived loaders can register the schema type names they define;
        /// GetTypeNodeId consults it for every name outside the built-in schema namespaces.
        /// </summary>
        protected Dictionary<XmlQualifiedName, NodeId> m_localDataTypesQualifiedNameNodeIds = new Dictionary<XmlQualifiedName, NodeId>();
        #endregion
    }
}
