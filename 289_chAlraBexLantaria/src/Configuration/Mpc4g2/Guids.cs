using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public static class Guids
{
	public static readonly Guid Mpc4g2RotorPositionCollarAlarmSection = new Guid("F741A09A-D844-4D83-894B-122993E8732D");

	public static readonly Guid Mpc4g2RotorAxialPositionCollarAlarmSection = new Guid("41C8705B-DB8D-4170-A784-B294E32057E8");

	public static readonly Guid Mpc4g2ShaftAxialPositionCollarProcessingBlock = new Guid("7031A8CD-412F-42AF-8C51-7E7F45CBB44B");

	public static readonly Guid Mpc4g2ShaftAxialPositionShaftEndProcessingBlock = new Guid("39FA5886-3887-4EA1-AF97-C55B3E5B82CC");
}
