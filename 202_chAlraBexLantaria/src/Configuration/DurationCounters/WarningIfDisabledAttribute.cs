using System;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class WarningIfDisabledAttribute : Attribute
	{
		public WarningIfDisabledAttribute(WarningDisabledChildItemTypeLabel childItemTypeLabel, bool isMandatory)
		{
			ChildItemTypeLabel = childItemTypeLabel;
			IsMandatory = isMandatory;
		}

		public WarningDisabledChildItemTypeLabel ChildItemTypeLabel { get; }

		public bool IsMandatory { get; }
	}
}
