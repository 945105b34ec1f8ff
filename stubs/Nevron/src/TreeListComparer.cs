// Stand-in for Nevron UI tree list comparer: orders tree list nodes by their text
using System;
using System.Collections;

namespace Nevron.UI.WinForm.Controls
{
	public class NTreeListComparer : IComparer
	{
		public bool Ascending { get; set; } = true;

		public virtual int Compare(object o1, object o2)
		{
			string strA = (o1 as NTreeListNode)?.Text ?? o1?.ToString();
			string strB = (o2 as NTreeListNode)?.Text ?? o2?.ToString();
			int num = string.Compare(strA, strB, StringComparison.CurrentCulture);
			return Ascending ? num : -num;
		}
	}
}
