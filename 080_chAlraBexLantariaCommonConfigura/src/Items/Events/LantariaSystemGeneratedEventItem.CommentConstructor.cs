using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
	public partial class LantariaSystemGeneratedEventItem
	{
		public LantariaSystemGeneratedEventItem(ILantariaSystemGeneratedEventEntity entity, DateTime timeStamp, DateTime lastUpdate, string comment)
			: this(entity, timeStamp, lastUpdate, comment, false)
		{
		}
	}
}
