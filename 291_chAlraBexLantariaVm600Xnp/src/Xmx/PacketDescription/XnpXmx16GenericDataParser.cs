/*
 * Parses an XMX16 packet description checked against an embedded XSD and finds value elements in
 * it. GetProcessingBlockElements fills one list from the status, supervision and processing-block
 * groups, in that order. For each processing block it builds output blocks that carry Value, Flags
 * and Severity value elements. It adds a speed value element when the caller's entity map links
 * the output block to a scalar domain entity. RefIds are read as hexadecimal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription
{
  /// <summary>
  /// GenericDataParser for Xmx16.
  /// </summary>
  public class XnpXmx16GenericDataParser : GenericDataParser
  {
    #region METHODS

    /// <summary>
    /// Initializes a new instance of the <see cref="XnpXmx16GenericDataParser"/> class.
    /// </summary>
    /// <param name="packetDescription">Packet description to parse.</param>
    public XnpXmx16GenericDataParser( String packetDescription )
      : base( packetDescription, new LantariaXmlSchemaValidator( Assembly.GetExecutingAssembly(), "Vm600.Xnp.Xmx.PacketDescription.XmxConfiguration.xsd" ) )
    {
    }

    /// <summary>
    /// Gets the extracted data value element.
    /// </summary>
    /// <param name="elementName">Name of the element.</param>
    /// <returns>The value element</returns>
    public ValueElement GetExtractedDataValueElement( String elementName )
    {
      // For example, "DataConfigId" gives SectionDescriptor/ExtractedData[Name='DataConfigId'],
      // which matches by the Name child element's text.
      var xpath = "SectionDescriptor/ExtractedData[Name='" + elementName + "']";

      return GetValueElement( xpath );
    }

    /// <summary>
    /// Read all processing block elements.
    /// </summary>
    /// <param name="entities">The entities contained in the packet. This is the result of a previous call to RegisterEntity for each entity from the ConfigurationPacket.</param>
    /// <returns>A list of all known processing block elements.</returns>
    public IEnumerable<ProcessingBlockElement> GetProcessingBlockElements( Dictionary<UInt32, XmxStaticDataEntity> entities )
    {
      // One shared list is passed to all three calls, so the result order follows the group order
      // below.
      var result = new List<ProcessingBlockElement>();

      ExtractProcessingBlockElements( "StatusGroup", result, entities );
      ExtractProcessingBlockElements( "SupervisionGroup", result, entities );
      ExtractProcessingBlockElements( "ProcessingBlockGroup", result, entities );

      return result;
    }

    /// <summary>
    /// Extract the input block elements.
    /// </summary>
    /// <param name="processingBlockType">Type of the processing block.</param>
    /// <param name="processingBlocks">The processing blocks.</param>
    /// <param name="entities">The entities.</param>
    /// <exception cref="FileFormatException"></exception>
    public void ExtractProcessingBlockElements( String processingBlockType, List<ProcessingBlockElement> processingBlocks, Dictionary<UInt32, XmxStaticDataEntity> entities )
    {
      if( XmlDocument.DocumentElement == null )
      {
        throw new FileFormatException( "Cannot find root element of packet description" );
      }

      // Only ProcessingBlock elements directly under the named group inside SectionDescriptor are
      // selected.
      XmlNodeList processingBlockNodes = XmlDocument.DocumentElement.SelectNodes( "./SectionDescriptor/" + processingBlockType + "/ProcessingBlock", NamespaceManager );

      if( processingBlockNodes == null )
      {
        throw new FileFormatException( "Cannot find any ProcessingBlock elements in packet description" );
      }

      foreach( XmlNode processingBlockNode in processingBlockNodes )
      {
        String pbRefId = processingBlockNode.Attributes?["RefId"].Value;

        // RefId is parsed as hexadecimal, so "1A" gives 26. A "0x" prefix or a non-hex character
        // makes parsing fail and raises FileFormatException.
        var pbRefIdUInt32 = UInt32.TryParse( pbRefId, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out UInt32 result );
        if( !pbRefIdUInt32 )
        {
          throw new FileFormatException( $"Unknown RefId {pbRefId}" );
        }
 
        // The block is added to the caller's list before its output blocks are attached, so the
        // list holds this same object as it is filled below.
        var processingBlockElement = new ProcessingBlockElement( result );

        processingBlocks.Add( processingBlockElement );

        // Output blocks are found by comparing the block's Id child with the RefId text as a
        // string. Ids must therefore match the RefId text exactly, not just by numeric value.
        XmlNodeList outputBlockNodes = XmlDocument.DocumentElement.SelectNodes( $"./SectionDescriptor/{processingBlockType}/ProcessingBlock[./Id='{pbRefId}']/OutputBlocks/OutputBlock", NamespaceManager );
        if( outputBlockNodes == null )
        {
          throw new FileFormatException( $"Cannot find any OutputBlock elements for ProcessingBlock {pbRefId} in packet description" );
        }

        foreach( XmlNode outputBlockNode in outputBlockNodes )
        {
          String refId = outputBlockNode.Attributes?["RefId"].Value;

          if( !UInt32.TryParse( refId, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out UInt32 result2 ) )
          {
            throw new FileFormatException( $"Unknown RefId {refId}" );
          }

          var outputBlockElement = new OutputBlockElement( result2 );

          processingBlockElement.OutputBlocks.Add( outputBlockElement );

          // Value, Flags and Severity are each looked up under the output block whose Id text
          // equals this RefId.
          String valueXpath = $"./SectionDescriptor/{processingBlockType}/ProcessingBlock[./Id='{pbRefId}']/OutputBlocks/OutputBlock[Id='{refId}']/Value";
          outputBlockElement.Value = GetValueElement( valueXpath ); 
          
          String flagsXpath = $"./SectionDescriptor/{processingBlockType}/ProcessingBlock[./Id='{pbRefId}']/OutputBlocks/OutputBlock[Id='{refId}']/Flags";
          outputBlockElement.Flags = GetValueElement( flagsXpath );

          String severityXpath = $"./SectionDescriptor/{processingBlockType}/ProcessingBlock[./Id='{pbRefId}']/OutputBlocks/OutputBlock[Id='{refId}']/Severity";
          outputBlockElement.Severity = GetValueElement( severityXpath );

          // A speed value is set only when the entity map contains this output block's parsed id
          // and that entity's SpeedReference is a scalar domain entity. Otherwise SpeedValue is
          // left unset.
          if (entities.TryGetValue(result2, out XmxStaticDataEntity entity) && entity.SpeedReference is XmxScalarDomainDataEntity scalarDomainDataEntity)
          {
            var domainDataEntityValueReferences = XmxDeviceReference.GetReferenceOnDevice(scalarDomainDataEntity);
            // The direct cast needs the entity's processing block to be an
            // XmxSpeedProcessingBlock, and throws InvalidCastException for any other type.
            var spd = (XmxSpeedProcessingBlock)scalarDomainDataEntity.ProcessingBlock;
            // This path searches under Configuration rather than SectionDescriptor, using unquoted
            // numeric Ids in invariant culture and only the first device reference of the entity.
            // For example, block reference 5 and value reference 12 give
            // ./Configuration/ProcessingBlock[Id=5]/OutputBlocks/OutputBlock[Id=12]/Value.
            String speedXpath = $"./Configuration/ProcessingBlock[Id={XmxDeviceReference.GetReferenceOnDevice(spd).ToString(CultureInfo.InvariantCulture)}]/OutputBlocks/OutputBlock[Id={domainDataEntityValueReferences[0].ToString(CultureInfo.InvariantCulture)}]/Value";
            outputBlockElement.SpeedValue = GetValueElement(speedXpath);
          }
        }
      }
    }

    #endregion METHODS
  }
}
