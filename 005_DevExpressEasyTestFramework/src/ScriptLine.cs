/*
 * Pairs one script line's text with its position. Clone gives the copy its own PositionInScript,
 * and ToString prints the zero-based number, a tab, then the text.
 */
namespace DevExpress.EasyTest.Framework
{
	public class ScriptLine
	{
		string line;
		PositionInScript position;
		public string Line{
			get { return line; }
		}
		public PositionInScript Position {
			get { return position; }
		}
		public ScriptLine(string line, PositionInScript position){
			this.line = line;
			this.position = position;
		}
		public override string ToString() {
			return position.LineNumber.ToString() + ":\t" + Line;
		}
		internal ScriptLine Clone() {
			ScriptLine result = new ScriptLine(line, new PositionInScript(this.Position.LineNumber, this.Position.FileName));
			return result;
		}
	}
}
