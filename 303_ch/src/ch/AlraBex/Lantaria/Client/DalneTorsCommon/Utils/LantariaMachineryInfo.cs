/*
 * Plain data holder for the IDs and names of a machine, channel, point and output, exposed as
 * public get and set properties over private fields.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public class LantariaMachineryInfo
	{
		// ReSharper disable InconsistentNaming
		public long OutputID
		{
			get { return m_outputId; }
			set { m_outputId = value; }
		}
		public string OutputName
		{
			get { return m_outputName; }
			set { m_outputName = value; }
		}
		public long PointID
		{
			get { return m_pointId; }
			set { m_pointId = value; }
		}
		public string PointName
		{
			get { return m_pointName; }
			set { m_pointName = value; }
		}
		public long ChannelID
		{
			get { return m_channelId; }
			set { m_channelId = value; }
		}
		public string ChannelName
		{
			get { return m_channelName; }
			set { m_channelName = value; }
		}
		public int MachineID
		{
			get { return m_machineId; }
			set { m_machineId = value; }
		}
		public string MachineName
		{
			get { return m_machineName; }
			set { m_machineName = value; }
		}

		/// <summary>
		/// Names default to empty strings rather than null, and IDs default to 0. MachineID is an
		/// int while the other IDs are long.
		/// </summary>
		private string m_machineName = string.Empty;
		private string m_channelName = string.Empty;
		private string m_pointName = string.Empty;
		private string m_outputName = string.Empty;
		
		private int m_machineId = 0;
		private long m_channelId = 0;
		private long m_pointId = 0;
		private long m_outputId = 0;
		// ReSharper restore InconsistentNaming
	}
}
