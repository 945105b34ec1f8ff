/*
 * Reads a decoded device packet as XML, validated against a schema embedded in the assembly, and
 * turns it into processing-block objects. For each of three block types it selects the matching
 * nodes and parses each hex id. It then fetches each output's value, flags and severity elements
 * through XPath expressions built from those ids. An output whose id maps to an entity with a
 * data-entity speed reference also gets a speed value from the tachometer extraction data. All
 * results are appended to a list the caller supplies.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	public partial class XnpMpc4g2GenericDataParser : GenericDataParser
	{
		/// <summary>
		/// Names the node that holds extracted data under the extractor data root.
		/// </summary>
		private const string EXTRACTED_DATA = @"Mpc4g2ExtractedData";

		/// <summary>
		/// The schema is loaded as a manifest resource of the executing assembly, using its fully
		/// qualified resource name.
		/// </summary>
		public XnpMpc4g2GenericDataParser( string packetDescription ) : 
			base( packetDescription, new LantariaXmlSchemaValidator( Assembly.GetExecutingAssembly(), @"ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.XnpMpc4g2GenericDataParser.Definition.DecodedOutputs.Mpc4g2Outputs.xsd" ) )
		{
		}
		/// <summary>
		/// Builds the path as extractor data, then extracted data, then the element name, with the
		/// type suffix appended.
		/// </summary>
		public ValueElement GetExtractedDataValueElement( string elementName )
		{
			return GetValueElement( $"{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{EXTRACTED_DATA}{XnpConstants.XpathSeparator}{elementName}{LANTARIA_XML_EXTRACTOR_TYPE}" );
		}
		/// <summary>
		/// Blocks appear in the list in this order: compliance first, then displayRisk, then
		/// protectionFunction.
		/// </summary>
		public IEnumerable<ProcessingBlockElement> GetProcessingBlockElements( Dictionary<uint, IMpc4g2StaticDataEntity> entities )
		{
			List<ProcessingBlockElement> list = new List<ProcessingBlockElement>();
			ExtractProcessingBlockElements( @"compliance", list, entities );
			ExtractProcessingBlockElements( @"displayRisk", list, entities );
			ExtractProcessingBlockElements( @"protectionFunction", list, entities );
			return list;
		}
		public void ExtractProcessingBlockElements( string processingBlockType, List<ProcessingBlockElement> processingBlocks, Dictionary<uint, IMpc4g2StaticDataEntity> entities )
		{
			// Every XPath below is evaluated from the document element, so a document without a
			// root cannot be read.
			if( XmlDocument.DocumentElement == null )
			{
				throw new FileFormatException( @"The Xml Document misses main Element" );
			}
			XmlElement documentElement = XmlDocument.DocumentElement;
			XmlNodeList xmlNodeList = documentElement.SelectNodes( $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{processingBlockType}", NamespaceManager );
			if( xmlNodeList == null )
			{
				throw new FileFormatException( @"Missing ProcessingBlock Node" );
			}
			foreach( XmlNode? item in xmlNodeList )
			{
				if( item.Attributes == null )
				{
					// A node without attributes ends the whole call, so later nodes of this block
					// type are not read.
					return;
				}
				string value = item.Attributes[ @"id" ].Value;
				// Ids are hexadecimal, so "1A" parses to 26. Text that is not valid hex raises a
				// FileFormatException.
				if( !uint.TryParse( value, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out uint result ) )
				{
					throw new FileFormatException( @"Value not expected at this place: " + value );
				}
				ProcessingBlockElement processingBlockElement = new ProcessingBlockElement( result );
				processingBlocks.Add( processingBlockElement );
				XmlElement documentElement2 = XmlDocument.DocumentElement;
				// The raw id text, not the parsed number, goes into the path, so it matches the
				// document's own spelling of the id.
				XmlNodeList xmlNodeList2 = documentElement2.SelectNodes( $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{processingBlockType}{XnpConstants.XpathCondition}{value}{XnpConstants.XpathSeparator}output]", NamespaceManager );
				if( xmlNodeList2 == null )
				{
					throw new FileFormatException( @"Missing OutputBlock Node for processing Block with id : " + value );
				}
				foreach( XmlNode? item2 in xmlNodeList2 )
				{
					if( item2.Attributes == null )
					{
						// Break stops only this block's outputs; the block stays in the list with
						// the outputs added so far.
						break;
					}
					string value2 = item2.Attributes[ @"id" ].Value;
					if( !uint.TryParse( value2, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out uint result2 ) )
					{
						throw new FileFormatException( @"Value not expected at this place: " + value2 );
					}
					OutputBlockElement outputBlockElement = new OutputBlockElement( result2 );
					processingBlockElement.OutputBlocks.Add( outputBlockElement );
					// Each of the four lookups uses the same block and output predicate and
					// differs only in the child element name.
					string xPath = $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{processingBlockType}{XnpConstants.XpathCondition}{value}{XnpConstants.XpathSeparator}output{XnpConstants.XpathCondition}{value2}{XnpConstants.XpathSeparator}value]";
					outputBlockElement.Value = GetValueElement( xPath );
					string xPath2 = $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{processingBlockType}{XnpConstants.XpathCondition}{value}{XnpConstants.XpathSeparator}output{XnpConstants.XpathCondition}{value2}{XnpConstants.XpathSeparator}flags]";
					outputBlockElement.Flags = GetValueElement( xPath2 );
					string xPath3 = $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{processingBlockType}{XnpConstants.XpathCondition}{value}{XnpConstants.XpathSeparator}output{XnpConstants.XpathCondition}{value2}{XnpConstants.XpathSeparator}severityProtection]";
					outputBlockElement.SeverityProtection = GetValueElement( xPath3 );
					string xPath4 = $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{processingBlockType}{XnpConstants.XpathCondition}{value}{XnpConstants.XpathSeparator}output{XnpConstants.XpathCondition}{value2}{XnpConstants.XpathSeparator}severityMonitoring]";
					outputBlockElement.SeverityMonitoring = GetValueElement( xPath4 );
					// The entity is looked up by the parsed output id. A missing entry, or a speed
					// reference of another type, leaves SpeedValue unset.
					if( entities.TryGetValue( result2, out var value3 ) && value3.SpeedReference is Mpc4g2DataEntity )
					{
						uint externalSpeedMeasurementReferenceOnDevice = Mpc4g2DeviceReference.GetExternalSpeedMeasurementReferenceOnDevice( value3 );
						// X1 formats the reference as uppercase hex with at least one digit,
						// placed after five literal zeros. For example, 10 gives "00000A" and 0x1F
						// gives "000001F".
						string xPath5 = $"{XnpConstants.XpathSeparator}{LANTARIA_XML_EXTRACTOR_DATA}{XnpConstants.XpathSeparator}{@"extractedDataOfTachoMeasurement"}{XnpConstants.XpathCondition}00000{externalSpeedMeasurementReferenceOnDevice:X1}{XnpConstants.XpathSeparator}{@"value"}]";
						outputBlockElement.SpeedValue = GetValueElement( xPath5 );
					}
				}
			}
		}
	}
}
