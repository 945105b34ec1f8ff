namespace ch.AlraBex.Lantaria;

public static partial class ControlExtension
{
	public static System.Threading.Tasks.Task ExecuteTask(this Control control, Action action, Logger logger)
	{
		return control.ExecuteTask(action, logger, action.Method.Name);
	}
}
