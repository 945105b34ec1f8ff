using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class VirtualJumper
{
	public string Name { get; private set; }

	public IList<string> JumperNames { get; } = new List<string>();

	public VirtualJumper(string name)
		: this(CreateId(name), ParseIndex(name), Enumerable.Empty<JumperConfiguration>())
	{
		Name = name;
	}

	public VirtualJumper(int index, IEnumerable<string> jumperNames)
		: this(CreateId(string.Join("+", jumperNames)), index, Enumerable.Empty<JumperConfiguration>())
	{
		Name = string.Join("+", jumperNames);
		foreach (string jumperName in jumperNames)
		{
			JumperNames.Add(jumperName);
		}
	}

	private static int ParseIndex(string name)
	{
		string digits = new string((name ?? string.Empty).Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
		return digits.Length == 0 ? 0 : int.Parse(digits);
	}

	public override string ToString()
	{
		return Name ?? base.ToString();
	}
}
