using System;

namespace ch.AlraBex.Lantaria.Client.Plot;

public interface IDocumentModel : ICloneable
{
	Guid Id { get; }

	string Name { get; }
}
