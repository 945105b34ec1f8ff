/*
 * Encodes and decodes a union as the inherited field list plus a selector, SwitchFieldPosition,
 * where 0 means no member is selected and n selects the n-th field. Encode writes the selector
 * only for reversible encodings and then writes the selected field. Decode always reads the
 * selector first, after initializing the fields from the decoder's factory, and then reads only
 * the selected field. Namespace pushes around each field use the field's type namespace, or the
 * value's own type namespace when binary-schema types meet XML. Exceptions raised during encoding
 * or decoding are rethrown as ServiceResultException.
 */
using System;
using System.Xml;
using System.Runtime.Serialization;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server.Types
{
    /// <summary>
    /// A structured value providing the struture of a union.
    /// </summary>
    [DataContract(Namespace = Namespaces.OpcUaXsd)]
    public class UnionStructuredValue : StructuredValue
    {
        /// <summary>
        /// Used as the selector's element name in both directions, always under the binary schema
        /// namespace.
        /// </summary>
        private const string SwitchFieldName = "SwitchValue";
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnionStructuredValue()
        {
        }

        #region private members
        /// <summary>
        /// Counts from 1: the value 2 selects m_fields[1], and 0 selects no field.
        /// </summary>
        [DataMember]
        public uint SwitchFieldPosition { get; set; }
        #endregion private members

        /// <summary>
        /// Encodes the union structure using an IEncoder.
        /// </summary>
        /// <param name="encoder"></param>
        public override void Encode(IEncoder encoder)
        {
            // A position equal to the field count is valid, because it selects the last field; a
            // larger one is rejected before anything is written.
            if (SwitchFieldPosition > m_fields.Count)
            {
                throw new ServiceResultException(StatusCodes.BadOutOfRange, $"Encode: The Union offset field position is out of range: {SwitchFieldPosition} > {m_fields.Count}");
            }

            try
            {
                string StructuredValueName = null;

                // Only the reversible form carries the selector and wraps the member in a Value
                // element; the non-reversible form writes just the chosen member with a null name.
                if (encoder.UseReversibleEncoding)
                {
                    encoder.PushNamespace(Namespaces.OpcBinarySchema);
                    encoder.WriteUInt32(SwitchFieldName, SwitchFieldPosition);
                    encoder.PopNamespace();
                    StructuredValueName = "Value";
                }  

                if (SwitchFieldPosition > 0)
                {
                    StructuredField field = m_fields[(int)SwitchFieldPosition - 1];
                    string ns = field.TypeName != null ? field.TypeName.Namespace : Namespaces.OpcUaXsd;
                    // When an XmlEncoder writes a field typed in the binary schema namespace, the
                    // field is placed in the value's own type namespace instead.
                    if (field.TypeName != null && field.TypeName.Namespace == Namespaces.OpcBinarySchema && encoder is XmlEncoder && TypeName != null)
                    {
                        ns = TypeName.Namespace;
                    }
                    encoder.PushNamespace(ns);
                    EncodeField(encoder, StructuredValueName, field);
                    encoder.PopNamespace();
                }
                else
                {
                    if (!encoder.UseReversibleEncoding)
                    {
                        // An empty union in non-reversible form is written as the string "null".
                        encoder.WriteString(null, "null");
                    }
                }
            }
            catch (Exception e)
            {
                throw new ServiceResultException(StatusCodes.Bad, "Union encode exception: " + e.Message, e);
            }
        }

        /// <summary>
        /// Decodes the union structure using an IDecoder.
        /// </summary>
        /// <param name="decoder"></param>
        public override void Decode(IDecoder decoder)
        {
            // Fields are initialized from the decoder's factory before any read, and
            // m_fields.Count is then used for the range check below.
            Initialize(decoder.Context.Factory);

            try
            {
                decoder.PushNamespace(Namespaces.OpcBinarySchema);
                SwitchFieldPosition = decoder.ReadUInt32(SwitchFieldName);
                decoder.PopNamespace();
                    
                // With no member selected, decoding stops and the fields keep their initialized
                // state.
                if (SwitchFieldPosition == 0)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                throw new ServiceResultException(StatusCodes.Bad, "Union decode exception: " + e.Message, e);
            }

            if (SwitchFieldPosition > m_fields.Count)
            {
                throw new ServiceResultException(StatusCodes.BadOutOfRange, $"Decode: The Union offset field position is out of range: {SwitchFieldPosition} > {m_fields.Count}");
            }

            try
            {
                StructuredField field = m_fields[(int)SwitchFieldPosition - 1];

                if (decoder is XmlDecoder xmlDecoder)
                {
                    // For XML the namespace of the next element replaces the field's type
                    // namespace, so the field's TypeName keeps that namespace after decoding.
                    var nextElement = xmlDecoder.Peek(XmlNodeType.Element);
                    if (nextElement != null && field.TypeName != null)
                    {
                        field.TypeName = new XmlQualifiedName(field.TypeName.Name, nextElement.Namespace);
                    }
                }

                string ns = field.TypeName != null ? field.TypeName.Namespace : Namespaces.OpcUaXsd;
                if (field.TypeName != null && field.TypeName.Namespace == Namespaces.OpcBinarySchema && decoder is XmlEncoder && TypeName != null)
                {
                    ns = TypeName.Namespace;
                }
                decoder.PushNamespace(ns);
                DecodeField(decoder, "Value", field);
                decoder.PopNamespace();
            }
            catch (Exception e)
            {
                throw new ServiceResultException(StatusCodes.Bad, "Union decode exception: " + e.Message, e);
            }
        }

        /// <summary>
        /// Returns a display string for the union structure
        /// </summary>
        /// <returns>A display string for the structured value</returns>
        public override string ToString()
        {
            // Returns "(null)" when no member is selected or the position is out of range;
            // otherwise it returns the member as "Name: Value".
            if (SwitchFieldPosition == 0 || SwitchFieldPosition > Fields.Count)
            {
                return "(null)";
            }

            return String.Format("{0}: {1}", Fields[(int)SwitchFieldPosition - 1].Name, Fields[(int)SwitchFieldPosition - 1].Value);
        }
    }
}
