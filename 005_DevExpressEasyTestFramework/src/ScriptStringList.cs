/*
 * Ordered list of ScriptLine objects in an ArrayList, read by integer index. Enumeration yields
 * untyped objects, and Clone copies every line with its own position.
 */
using System.Collections.Generic;
using System.Collections;

namespace DevExpress.EasyTest.Framework {
	public class ScriptStringList : IEnumerable
	{
		ArrayList Items = new ArrayList();
		/// <summary>
		/// Numbers the strings from zero with no file name, as consecutive lines of one script.
		/// </summary>
		public ScriptStringList(params string[] Strings)
		{
			int lineIndex = 0;
			foreach(string s in Strings)
			{
				Add(new ScriptLine(s, new PositionInScript(lineIndex)));
				lineIndex ++;
			}
		}
		public ScriptLine this[int index]
		{
			get { return (ScriptLine)Items[index]; }
		}
		public void Add(ScriptLine scriptLine) {
			Items.Add(scriptLine);
		}
		public void Clear() {
			Items.Clear();
		}
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
		#endregion
		public int Count
		{
			get { return Items.Count; }
		}

		internal ScriptStringList Clone() {
			ScriptStringList result = new ScriptStringList();
			foreach(ScriptLine line in Items) {
				result.Add(line.Clone());
			}
			return result;
		}
	}
}
