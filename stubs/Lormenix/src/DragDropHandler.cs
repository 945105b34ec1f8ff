// Stand-in for the form designer's handler of a drop of a registered data format: it returns the components the drop
// adds to the designed form
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Lormenix.FormDesigner
{
	public delegate IComponent[] DragDropHandler(string format, object serializedObject, IDesignerHost host);
}
