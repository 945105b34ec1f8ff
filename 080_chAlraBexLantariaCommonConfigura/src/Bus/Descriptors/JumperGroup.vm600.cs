using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class JumperGroup
{
	public string InputName { get; }

	public string OutputName { get; }

	public JumperGroup(string inputName, string outputName)
		: this(new InputOutputIdentifier(Jumper.CreateId(inputName + "/" + outputName)), new List<Jumper>(), new List<IList<JumperConfiguration>>())
	{
		InputName = inputName;
		OutputName = outputName;
	}

	public VirtualJumper AddVirtualJumper(string jumperName, params string[] jumperNames)
	{
		List<string> names = new List<string> { jumperName };
		names.AddRange(jumperNames);
		List<Jumper> jumpers = new List<Jumper>(Jumpers);
		VirtualJumper virtualJumper = new VirtualJumper(jumpers.Count, names);
		jumpers.Add(virtualJumper);
		Jumpers = jumpers;
		return virtualJumper;
	}
}
