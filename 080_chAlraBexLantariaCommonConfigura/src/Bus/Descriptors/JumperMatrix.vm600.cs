using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class JumperMatrix
{
	public string Name { get; }

	public int FirstIndex { get; }

	public int LastIndex { get; }

	public List<InputOutputIdentifier> InputIoIdentifiers { get; } = new List<InputOutputIdentifier>();

	public List<InputOutputIdentifier> OutputIoIdentifiers { get; } = new List<InputOutputIdentifier>();

	public IList<VirtualJumper> VirtualJumpers { get; } = new List<VirtualJumper>();

	public JumperMatrix(int firstIndex, int lastIndex, string name)
		: this(ConnectionType.Unknown, new List<JumperGroup>())
	{
		FirstIndex = firstIndex;
		LastIndex = lastIndex;
		Name = name;
	}

	public JumperGroup AddGroup(string inputName, string outputName)
	{
		JumperGroup jumperGroup = new JumperGroup(inputName, outputName);
		JumperGroups.Add(jumperGroup);
		jumperGroup.Matrix = this;
		return jumperGroup;
	}

	public VirtualJumper AddVirtualJumper(string jumperName, params string[] jumperNames)
	{
		List<string> names = new List<string> { jumperName };
		names.AddRange(jumperNames);
		VirtualJumper virtualJumper = new VirtualJumper(VirtualJumpers.Count, names);
		VirtualJumpers.Add(virtualJumper);
		return virtualJumper;
	}
}
