/*
 * Turns script parameter lines into Parameter objects and groups them in ParameterList with an
 * optional main and extra value. A parameter line is a leading space, a name, '=' or '!=', then a
 * value. Parse splits the line by regex and strips a trailing [n] index from the name. It then
 * runs ParseValue, a character state machine that splits the value at commas outside single
 * quotes. When this yields one item, Value becomes its unquoted text; with several items, Value
 * keeps the raw text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO.Compression;


namespace DevExpress.EasyTest.Framework
{
	[Serializable]
	public class MainParameter {
		public MainParameter() { }
		public MainParameter(string value) {
			this.Value = value;
		}
		string paramValue;
		public string Value {
			get { return paramValue; }
			set { paramValue = value; }
		}
	}
	[Serializable]
	public class ParameterList : System.Collections.Generic.List<Parameter>
	{
		MainParameter mainParameter;
		/// <summary>
		/// Linear, case-sensitive search that returns the first match or null. An array parameter
		/// written as Grid[2] is stored under Name Grid, so it must be looked up as Grid.
		/// </summary>
		public Parameter this[string name] {
			get {
				foreach(Parameter parameter in this)
				{
					if (parameter.Name == name) return parameter;
				}
				return null;
			}
		}
		public MainParameter MainParameter {
			get { return mainParameter; }
			set { mainParameter = value; }
		}

		MainParameter extraParameter;
		public MainParameter ExtraParameter {
			get { return extraParameter; }
			set { extraParameter = value; }
		}
		public override string ToString() {
			string result = "";
			if (MainParameter != null) result = "  MainParameter = " + MainParameter.Value + "\n";
			foreach (Parameter parameter in this)
			{   
				result += "  " + parameter.Name + (parameter.IsEqual? "=" : "!=") + parameter.Value + "\n";
			}
			return result;
		}
	}
	[Serializable]
	public class Parameter
	{
		string name;
		bool isEqual;
		PositionInScript positionInScript;

		bool isArray = false;
		int index = 0;

		/// <summary>
		/// The name part is a character class built from the delimiter text, so with "\!\=|\="
		/// names cannot contain '!', '=' or '|'. The pattern is not anchored and may match anywhere
		/// in the line.
		/// </summary>
		private static string RegExString(string delimiter) {
			return string.Format(@"\s(?<ParameterName>[^{0}]+)\s({0})\s(?<ParameterValue>[^\n]+)", delimiter);
		}
		public static bool IsValid(string line){
			// The match also needs whitespace around the operator, so ' A=1' is rejected while ' A
			// = 1' passes.
			if (!line.StartsWith(" ")) return false;
			Match m = new Regex(RegExString(@"\!\=|\=")).Match(line);
			return m.Success;
		}
		public Parameter(string Line, PositionInScript position)
		{
			// Assigned before Parse so that the ParserException for an invalid line carries this
			// position.
			this.positionInScript = position;
			Parse (Line);
		}
		public Parameter(string name, string paramValue, bool isEqual, PositionInScript position) {
			this.name = name;
			this.paramValue = paramValue;
			this.isEqual = isEqual;
			this.positionInScript = position;
		}
		/// <summary>
		/// Grid[3] becomes name Grid, index 3, IsArray true. For Grid[x], int.Parse throws before
		/// name is changed, so the name stays whole and IsArray stays false.
		/// </summary>
		private void ExtractIndex(){
			int startBracketPos = name.LastIndexOf('[');
			if (startBracketPos != -1 && name[name.Length - 1] == ']') {
				try {
					index = int.Parse(name.Substring(startBracketPos + 1, name.Length - startBracketPos - 2));
					isArray = true;
					name = name.Substring(0, startBracketPos);
				} catch(Exception) {
					isArray = false;
				}
			}
		}
		private void Parse (string line)
		{
			if (IsValid(line)) {
				Match m = new Regex(RegExString(@"\!\=|\=")).Match(line);
				name = m.Groups["ParameterName"].ToString().Trim();
				ExtractIndex();
				initParamValue = m.Groups["ParameterValue"].ToString().Trim();
				paramValue = initParamValue;
				// ParseValue overwrites Value from initParamValue, so Value keeps a parsed item
				// only when exactly one comes back. For 'a,b', c the two items leave the raw text
				// in Value.
				string[] result = ParseValue();
				if (result.Length == 1) {
					paramValue = result[0];
				}
				// A second match that allows only '=' tells the operators apart: ' A = 1' gives
				// IsEqual true, while ' A != 1' has no whitespace right before '=' and gives
				// false.
				m = new Regex(RegExString(@"\=")).Match(line);
				isEqual = m.Success;
			}
			else throw new ParserException("Invalid parameter string",
				positionInScript);
		}
		/// <summary>
		/// Drops one pair of enclosing quotes if the value is at least two characters long. It then
		/// turns \\ into \ and \' into ' in any case, so 'It\'s' gives It's.
		/// </summary>
		private string ExtractQuotedValue(string value) {
			string result = value;
			if(!string.IsNullOrEmpty(value)) {
				if(value.Length > 1) {
					if(value[0] == '\'' && value[value.Length - 1] == '\'') {
						result = value.Substring(1, value.Length - 2);
					}
				}
				result = result.Replace(@"\\", @"\");
				result = result.Replace(@"\'", @"'");
			}
			return result;
		}
		public string Name{
			get{ return name; }
		}
		public bool IsArray {
			get { return isArray; }
		}
		public int Index {
			get { return index; }
		}
		public PositionInScript PositionInScript {
			get { return positionInScript; }
		}
		enum ParserState { WaitForValue, Value, QuotedValue, EndQuotedValue };

		/// <summary>
		/// Reads initParamValue, which only the line-parsing constructor sets, turns the literal
		/// text \r\n into a real line break, and stores that text in Value as a side effect. Inside
		/// quotes, commas are kept, and a quote after an odd run of backslashes does not close the
		/// item.
		/// </summary>
		public string[] ParseValue(){
			List<string> result = new List<string>();

			string currentValue = "";
			bool hasEscapeChar = false;

			Value = initParamValue.Replace(@"\r\n", "\r\n");

			ParserState state = ParserState.WaitForValue;
			for (int i = 0; i < Value.Length; i++) {
				switch(state) {
					case ParserState.WaitForValue: {
							switch(Value[i])
							{
								case '\'':
									state = ParserState.QuotedValue;
									currentValue += Value[i];
									break;
								case ',':
									result.Add("");
									break;
								default:
									if(!Char.IsWhiteSpace(Value[i]))
									{
										state = ParserState.Value;
										currentValue += Value[i];
									}
									break;
							}
							break;
						}
					case ParserState.Value: {
							switch(Value[i])
							{
								case ',':
									state = ParserState.WaitForValue;
									result.Add(currentValue.Trim());
									currentValue = "";
									break;
								default:
									currentValue += Value[i];
									break;
							}
							break;
						}
					case ParserState.QuotedValue: {
							switch(Value[i]) {
								case '\'':
									if (!hasEscapeChar) state = ParserState.EndQuotedValue;
									currentValue += Value[i];
									hasEscapeChar = false;
									break;
								case '\\':
									hasEscapeChar = !hasEscapeChar;
									currentValue += Value[i];
									break;
								default:
									currentValue += Value[i];
									hasEscapeChar = false;
									break;
							}
							break;
						}
					case ParserState.EndQuotedValue: {
						switch(Value[i])
						{
							case ',':
								state = ParserState.WaitForValue;
								result.Add(ExtractQuotedValue(currentValue.Trim()));
								currentValue = "";
								break;
							default:
								if(!Char.IsWhiteSpace(Value[i]))
								{
									state = ParserState.Value;
								}
								currentValue += Value[i];
								break;
						}
						break;
					}
				}
			}
			// Flushes the last item, so the result always has at least one entry. An unterminated
			// 'abc keeps its quote. An empty value gives one empty string, and 'a,' gives a plus
			// an empty string.
			switch(state) {
				case ParserState.Value: {
					result.Add(currentValue.Trim());
				}
				break;
				case ParserState.QuotedValue: {
					result.Add(currentValue.Trim());
				}
				break;
				case ParserState.EndQuotedValue: {
					result.Add(ExtractQuotedValue(currentValue.Trim()));
				}
				break;
				case ParserState.WaitForValue: {
					result.Add("");
				}
				break;
			}
			return result.ToArray();
		}
		public bool IsEqual{
			get{ return isEqual; }
		}
		protected string initParamValue;
		protected string paramValue;

		public string Value {
			get { return paramValue; }
			set { paramValue = value; }
		}
	}
}
