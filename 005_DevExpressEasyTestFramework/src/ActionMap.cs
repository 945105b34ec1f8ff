/*
 * Plain record that XmlSerializer reads and writes with all four of its string properties stored
 * as XML attributes.
 */
using System.Xml.Serialization;

namespace DevExpress.EasyTest.Framework {
	public class ActionMap {
		[XmlAttribute]
		public string AppName { get; set; }
		[XmlAttribute]
		public string OldAction { get; set; }
		[XmlAttribute]
		public string NewAction { get; set; }
		[XmlAttribute]
		public string NewParameter { get; set; }
	}
}
