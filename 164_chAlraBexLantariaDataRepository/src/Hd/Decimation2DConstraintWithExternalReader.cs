using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class Decimation2DConstraintWithExternalReader : IDataFilterConstraint, IFilterConstraint, IEquatable<IFilterConstraint>
	{
		public Decimation2DConstraint Constraint { get; }

		public IHdDataFilesReader ExternalReader { get; }

		public Decimation2DConstraintWithExternalReader(Decimation2DConstraint constraint, IHdDataFilesReader externalReader)
		{
			Constraint = constraint ?? throw new ArgumentNullException("constraint");
			ExternalReader = externalReader ?? throw new ArgumentNullException("externalReader");
		}

		public bool Equals(IFilterConstraint other)
		{
			if (other is Decimation2DConstraintWithExternalReader decimation2DConstraintWithExternalReader && Constraint.Equals(decimation2DConstraintWithExternalReader.Constraint))
			{
				return ExternalReader == decimation2DConstraintWithExternalReader.ExternalReader;
			}
			return false;
		}
	}
}
