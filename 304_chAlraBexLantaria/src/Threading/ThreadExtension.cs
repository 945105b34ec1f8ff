using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
	public static class ThreadExtension
	{
		public static void Stop(this Thread thread)
		{
			if (thread == null || !thread.IsAlive || thread == Thread.CurrentThread)
			{
				return;
			}
			thread.Abort();
		}
	}
}
