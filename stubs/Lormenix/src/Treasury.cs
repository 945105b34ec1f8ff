// Stand-in for the form designer's treasury: the components and designer host a designer keeps its designed
// components in
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Lormenix.FormDesigner
{
	public class Treasury : Component
	{
		public IList Components { get; set; }

		public IDesignerHost DesignerHost { get; set; }

		public string LogFile { get; set; }
	}
}
