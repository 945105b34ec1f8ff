using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters
{
	public interface IFilterConstraint : IEquatable<IFilterConstraint>
	{
	}
}
