/*
 * Locates a script line by zero-based line number and an optional file name. ToString shows the
 * number one-based, as a suffix starting with a comma so it can be appended to messages.
 */
using System;

namespace DevExpress.EasyTest.Framework {
	[Serializable]
	public class PositionInScript {
		private int lineNumber;
		private string fileName;
		public PositionInScript(int lineNumber) {
			this.lineNumber = lineNumber;
		}
		public PositionInScript(int lineNumber, string fileName) {
			this.lineNumber = lineNumber;
			this.fileName = fileName;
		}
		public int LineNumber {
			get { return lineNumber; }
		}
		public string FileName {
			get { return fileName; }
		}
		public override string ToString() {
			if(FileName != null) {
				return string.Format(", file '{0}' line {1}", fileName, LineNumber + 1);
			}
			return string.Format(", line {0}", LineNumber + 1);
		}
	}
}
