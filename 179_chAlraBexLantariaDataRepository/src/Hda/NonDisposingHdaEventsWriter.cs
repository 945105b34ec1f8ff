/*
 * Passes every IHdaEventsWriter call to the wrapped HdaEventsWriter except Dispose, which does
 * nothing. Disposing this wrapper, as in a using block, therefore leaves the shared writer open
 * for whoever owns it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;


namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	class NonDisposingHdaEventsWriter : IHdaEventsWriter
	{



		readonly HdaEventsWriter baseWriter;
		/// <summary>
		/// There is no null check, so a null writer fails only on the first forwarded call.
		/// </summary>
		public NonDisposingHdaEventsWriter( HdaEventsWriter baseWriter )
		{
			this.baseWriter = baseWriter;
		}



		public void Insert( ILantariaEventItem item )
		{
			baseWriter.Insert( item );
		}



		public void Update( ILantariaEventItem item )
		{
			baseWriter.Update( item );
		}

		public void Delete( ILantariaEventItem item )
		{
			baseWriter.Delete( item );
		}

		/// <summary>
		/// Returns the wrapped writer's file writer itself, not a copy.
		/// </summary>
		public HdEventsFileWriter CreateEventsFile( LantariaEventType eventType, Guid definitionId, Guid configurationNodeId, int revision )
		{
			return baseWriter.CreateEventsFile( eventType, definitionId, configurationNodeId, revision );
		}

		public void SetMappingInformation( HdEventsFileWriter fileWriter, Guid entityId, int entityRevision, Guid definitionId, DateTime timeStamp )
		{
			baseWriter.SetMappingInformation( fileWriter, entityId, entityRevision, definitionId, timeStamp );
		}

		public void SetMappingInformation( HdEventsFileWriter fileWriter, DateTime timeStamp )
		{
			baseWriter.SetMappingInformation( fileWriter, timeStamp );
		}

        public void Dispose()
        {
            
        }
    }
}
