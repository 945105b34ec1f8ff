namespace ch.AlraBex.Lantaria;

public static partial class ControlExtension
{
	public static void EnsureCreateHandle(this Control control)
	{
		if (control != null && !control.IsHandleCreated)
		{
			IntPtr handle = control.Handle;
		}
	}
}
