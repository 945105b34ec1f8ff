// Stands in for the OPC DA client library: the machine and the account used to reach it.
namespace OPC.Common
{
	public class Host
	{
		public string HostName { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		public string Domain { get; set; }

		public Host()
			: this("localhost")
		{
		}

		public Host(string hostName)
		{
			HostName = string.IsNullOrEmpty(hostName) ? "localhost" : hostName;
		}
	}
}
