/*
 * Notification about a job, identified by a Guid, that carries one of three payloads: completion
 * info, progression change info, or an information string. Each public constructor fills exactly
 * one payload and sets NotificationType to match, leaving the other two payloads null, so a
 * receiver reads NotificationType to know which property holds data.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement
{
	[ProtoContract]
	public class ProgressNotification
	{
		[ProtoMember(1)]
		public Guid JobId { get; private set; }

		[ProtoMember(2)]
		public WorkCompletedInfo WorkCompletedInfo { get; private set; }

		[ProtoMember(3)]
		public ProgressionChangedInfo ProgressionChangedInfo { get; private set; }

		[ProtoMember(4)]
		public string Information { get; private set; }

		[ProtoMember(5)]
		public ProgressNotificationType NotificationType { get; private set; }

		private ProgressNotification() { }

		public ProgressNotification(Guid jobId, WorkCompletedInfo workCompletedInfo)
		{
			this.JobId = jobId;
			this.WorkCompletedInfo = workCompletedInfo;
			this.NotificationType = ProgressNotificationType.WorkCompleted;
		}

		public ProgressNotification(Guid jobId,  ProgressionChangedInfo progressionChangedInfo)
		{
			this.JobId = jobId;
			this.ProgressionChangedInfo = progressionChangedInfo;
			this.NotificationType = ProgressNotificationType.ProgressionChanged;
		}

		/// <summary>
		/// A string payload selects the Information type even when the string is null, since no
		/// check is made.
		/// </summary>
		public ProgressNotification(Guid jobId, string information)
		{
			this.JobId = jobId;
			this.Information = information;
			this.NotificationType = ProgressNotificationType.Information;
		}
	}
}
