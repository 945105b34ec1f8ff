/*
 * Command that can run and be undone, records whether it has executed, and holds a target.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces
{
	public interface IUndoableCommand
	{
		object Target { get; }
		bool Executed { get; set; }
		void Execute();
		void Undo();
		void TerminateConnection(object target);
	}
}
