using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class PhysicalJumper
{
	public string Name { get; }

	public PhysicalJumper(string name, int index)
		: this(CreateId(name), index, Enumerable.Empty<JumperConfiguration>())
	{
		Name = name;
	}

	public override string ToString()
	{
		return Name ?? base.ToString();
	}
}
