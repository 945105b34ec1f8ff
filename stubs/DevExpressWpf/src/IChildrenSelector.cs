// Stand-in for DevExpress WPF: the accordion's children selector (DevExpress.Xpf.Accordion).
using System.Collections;

namespace DevExpress.Xpf.Accordion
{
	public interface IChildrenSelector
	{
		IEnumerable SelectChildren(object item);
	}
}
