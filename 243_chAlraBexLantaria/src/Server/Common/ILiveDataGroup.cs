/*
 * Live data subscription group keyed by GroupId: it holds a read-only list of data entity
 * identifiers changed through Add, Remove and Clear, an update rate and asynchronous mode, and is
 * switched by Start and Stop; ILiveDataManager creates and removes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Server.Common
{
	public interface ILiveDataGroup
	{
		Guid GroupId { get; }

		string Name { get; set; }

		bool Active { get; }

		TimeSpan UpdateRate { get; set; }

		LiveDataMode AsynchronousMode { get; set; }

    	ReadOnlyCollection<ILantariaDataEntityIdentifier> Identifiers { get; }

        void Add(IEnumerable<ILantariaDataEntityIdentifier> identifiers);

        void Remove(IEnumerable<ILantariaDataEntityIdentifier> identifiers);
    
    	bool Contains(ILantariaDataEntityIdentifier identifier);

    	void Clear();
    	ILantariaDataEntityIdentifier[] GetIdentifiers();

		void ChangeUpdateRate( TimeSpan rate );

		void Start();
		void Stop();
	}
}
