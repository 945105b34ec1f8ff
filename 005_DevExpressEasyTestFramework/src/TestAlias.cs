/*
 * Typed wrappers: a CollectionBase list that casts to and from TestAlias through the base IList,
 * and a name, value and profile triple that XmlSerializer stores as attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;

namespace DevExpress.EasyTest.Framework {
	public class TestAliasList : CollectionBase {
		public void Add(TestAlias alias) {
			((IList)this).Add(alias);
		}
		public TestAlias this[int index] {
			get { return (TestAlias)((IList)this)[index]; }
		}
	}
	public class TestAlias {
		[XmlAttribute]
		public string Name { get; set; }
		[XmlAttribute]
		public string Value { get; set; }
		[XmlAttribute]
		public string ProfileName { get; set; }

		public override string ToString() {
			return string.Format("Name: {0}, Value: {1}, ProfileName: {2}", this.Name, this.Value, this.ProfileName);
		}
	}
}
