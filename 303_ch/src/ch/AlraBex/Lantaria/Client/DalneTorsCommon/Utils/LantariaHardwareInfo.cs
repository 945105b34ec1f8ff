/*
 * Plain data holder for the ID and name of a rack and of a card, with public get and set
 * properties over private fields.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public class LantariaHardwareInfo
	{
		// ReSharper disable InconsistentNaming
		public long RackID
		{
			get { return m_rackId; }
			set { m_rackId = value; }
		}
		public string RackName
		{
			get { return m_rackName; }
			set { m_rackName = value; }
		}
		public long CardID
		{
			get { return m_cardId; }
			set { m_cardId = value; }
		}
		public string CardName
		{
			get { return m_cardName; }
			set { m_cardName = value; }
		}

		/// <summary>
		/// Names default to empty strings rather than null, and IDs default to 0.
		/// </summary>
		private string m_cardName = string.Empty;
		private string m_rackName = string.Empty;
		
		private long m_cardId = 0;
		private long m_rackId = 0;
		// ReSharper restore InconsistentNaming
	}
}
