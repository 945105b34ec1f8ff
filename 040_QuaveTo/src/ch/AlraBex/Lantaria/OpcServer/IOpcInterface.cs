using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.OpcServer
{
	public interface IOpcInterface
	{
		int GetNewTagId();

		void AddTag(int tagId, string fullTagName, object initialValue);

		void SetTagValue(int tagId, object value, LantariaQuality quality, DateTime timeStamp);

		void DeleteTag(int tagId);

		void NotifyDisconnection(int tagId, object lastKnownValue, DateTime dateTime);
	}
}
