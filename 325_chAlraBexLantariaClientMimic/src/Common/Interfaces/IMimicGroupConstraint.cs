/*
 * A rule checked for a component against a group, with its message.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicGroupConstraint
	{
		string Message { get; }

		bool IsSatisfied(IMimicComponent component, IMimicGroup group);
	}
}
