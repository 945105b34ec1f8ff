/*
 * Lists the ordering, grouping, flip and colour operations applied to mimic components at design
 * time.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
	public enum MimicComponentDesignOperation
	{
		BringToFront,
		SendToBack,
		BringForward,
		SendBackward,
		Group,
		Ungroup,
		HFlip,
		VFlip,
		ChangeOutlineColor,
		ChangeFillColor
	}
}
