using System;
using System.Collections.Generic;
using System.Globalization;

namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel : IEquatable<SeverityLevel>, IComparable<SeverityLevel>
	{
		private const byte NegativeFlag = 128;

		public static readonly SeverityLevel Severity0 = new SeverityLevel(0);

		public static readonly SeverityLevel Severity1 = new SeverityLevel(1);

		public static readonly SeverityLevel Severity2 = new SeverityLevel(2);

		public static readonly SeverityLevel Severity3 = new SeverityLevel(3);

		public static readonly SeverityLevel Severity4 = new SeverityLevel(4);

		public static readonly SeverityLevel NegativeSeverity0 = new SeverityLevel(128);

		public static readonly SeverityLevel NegativeSeverity1 = new SeverityLevel(129);

		public static readonly SeverityLevel NegativeSeverity2 = new SeverityLevel(130);

		public static readonly SeverityLevel NegativeSeverity3 = new SeverityLevel(131);

		public static readonly SeverityLevel NegativeSeverity4 = new SeverityLevel(132);

		public static readonly SeverityLevel NotApplicable = new SeverityLevel(254);

		public static readonly SeverityLevel Unknown = new SeverityLevel(255);

		private static readonly Dictionary<string, SeverityLevel> _levelsByName = new Dictionary<string, SeverityLevel>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Severity0", Severity0 },
			{ "Severity1", Severity1 },
			{ "Severity2", Severity2 },
			{ "Severity3", Severity3 },
			{ "Severity4", Severity4 },
			{ "NegativeSeverity0", NegativeSeverity0 },
			{ "NegativeSeverity1", NegativeSeverity1 },
			{ "NegativeSeverity2", NegativeSeverity2 },
			{ "NegativeSeverity3", NegativeSeverity3 },
			{ "NegativeSeverity4", NegativeSeverity4 },
			{ "NotApplicable", NotApplicable },
			{ "Unknown", Unknown }
		};

		public static readonly SeverityLevel[] AllSeverities = new SeverityLevel[12] { Severity0, Severity1, Severity2, Severity3, Severity4, NegativeSeverity0, NegativeSeverity1, NegativeSeverity2, NegativeSeverity3, NegativeSeverity4, NotApplicable, Unknown };

		public static readonly SeverityLevel[] StandardSeverities = new SeverityLevel[5] { Severity0, Severity1, Severity2, Severity3, Severity4 };

		public static SeverityInfoSet SeverityInfoSet { get; set; } = SeverityInfoSetProvider.DefaultSet;

		public byte Value { get; }

		public bool IsNegative => (Value & NegativeFlag) != 0;

		public SeverityLevel(byte value)
		{
			Value = value;
		}

		public string GetName(bool appendValue)
		{
			string name = null;
			foreach (KeyValuePair<string, SeverityLevel> pair in _levelsByName)
			{
				if (pair.Value.Value == Value)
				{
					name = pair.Key;
					break;
				}
			}
			if (name == null)
			{
				return Value.ToString(CultureInfo.InvariantCulture);
			}
			if (appendValue)
			{
				return name + " (" + Value.ToString(CultureInfo.InvariantCulture) + ")";
			}
			return name;
		}

		public System.Drawing.Color GetColor()
		{
			switch (Value & ~NegativeFlag)
			{
			case 0:
				return System.Drawing.Color.LimeGreen;
			case 1:
				return System.Drawing.Color.Yellow;
			case 2:
				return System.Drawing.Color.Orange;
			case 3:
				return System.Drawing.Color.Red;
			case 4:
				return System.Drawing.Color.DarkRed;
			default:
				return this == NotApplicable ? System.Drawing.Color.LightGray : System.Drawing.Color.Gray;
			}
		}

		public static SeverityLevel Max(params SeverityLevel[] severityLevels)
		{
			SeverityLevel max = NotApplicable;
			if (severityLevels != null)
			{
				foreach (SeverityLevel severityLevel in severityLevels)
				{
					if (severityLevel.CompareTo(max) > 0)
					{
						max = severityLevel;
					}
				}
			}
			return max;
		}

		public int CompareTo(SeverityLevel other)
		{
			int result = GetRank().CompareTo(other.GetRank());
			if (result != 0)
			{
				return result;
			}
			return Value.CompareTo(other.Value);
		}

		private int GetRank()
		{
			if (this == NotApplicable)
			{
				return -2;
			}
			if (this == Unknown)
			{
				return -1;
			}
			return Value & ~NegativeFlag;
		}

		public static bool TryParseByName(string name, out SeverityLevel severityLevel)
		{
			if (name != null && _levelsByName.TryGetValue(name.Trim(), out severityLevel))
			{
				return true;
			}
			severityLevel = Unknown;
			return false;
		}

		public static bool TryParse(string text, out SeverityLevel severityLevel)
		{
			if (TryParseByName(text, out severityLevel))
			{
				return true;
			}
			if (text != null && byte.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out byte value))
			{
				severityLevel = new SeverityLevel(value);
				return true;
			}
			severityLevel = Unknown;
			return false;
		}

		public bool Equals(SeverityLevel other)
		{
			return Value == other.Value;
		}

		public bool Equals(SeverityLevel other, bool ignoreSign)
		{
			if (!ignoreSign || this == NotApplicable || this == Unknown || other == NotApplicable || other == Unknown)
			{
				return Equals(other);
			}
			return (Value & ~NegativeFlag) == (other.Value & ~NegativeFlag);
		}

		public override bool Equals(object obj)
		{
			if (obj is SeverityLevel other)
			{
				return Equals(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return GetName(false);
		}

		public static bool operator ==(SeverityLevel left, SeverityLevel right)
		{
			return left.Value == right.Value;
		}

		public static bool operator !=(SeverityLevel left, SeverityLevel right)
		{
			return left.Value != right.Value;
		}

		public static explicit operator byte(SeverityLevel severityLevel)
		{
			return severityLevel.Value;
		}

		public static explicit operator SeverityLevel(byte value)
		{
			return new SeverityLevel(value);
		}
	}
}
