/*
 * Holds one process-wide ExecutionMode value, reached through the static Instance.
 */
namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{
	public class InstanceContext
	{
		public static InstanceContext Instance { get; } = new InstanceContext();

		public ExecutionMode ExecutionMode { get; set; }
		private InstanceContext()
		{
		}
	}
}
