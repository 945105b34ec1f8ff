/*
 * Forwards every insert, update, delete, file creation and mapping call to one shared states
 * writer while giving each caller its own disposable handle. Because of this, many wrappers can be
 * created and disposed over the same writer without closing it or losing its state between
 * callers.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal class HdaStatesWriterWrapper : IHdaStatesWriter
	{
		private readonly HdaStatesWriter _baseWriter;

		public HdaStatesWriterWrapper(HdaStatesWriter baseWriter)
		{
			_baseWriter = baseWriter;
		}

		public void Insert(ILantariaStateItem stateItem)
		{
			_baseWriter.Insert(stateItem);
		}

		public void Update(ILantariaStateItem stateItem)
		{
			_baseWriter.Update(stateItem);
		}

		public void Delete(ILantariaStateItem stateItem)
		{
			_baseWriter.Delete(stateItem);
		}

		public HdStatesFileWriter CreateStatesFile(string statesGroupName, Guid configurationNodeId, int revision)
		{
			return _baseWriter.CreateStatesFile(statesGroupName, configurationNodeId, revision);
		}

		public void SetMappingInformation(HdStatesFileWriter fileWriter, Guid entityId, int entityRevision, DateTime timeStampBegin, DateTime timeStampEnd)
		{
			_baseWriter.SetMappingInformation(fileWriter, entityId, entityRevision, timeStampBegin, timeStampEnd);
		}

		// The shared writer is owned by the states access and disposed there.
		public void Dispose()
		{
		}
	}
}
