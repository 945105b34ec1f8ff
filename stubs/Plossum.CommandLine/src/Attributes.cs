// Stands in for the Plossum command line library's attributes and option styles.
using System;

namespace Plossum.CommandLine
{
	[Flags]
	public enum OptionStyles
	{
		None = 0,
		Group = 1,
		ShortUnix = 2,
		LongUnix = 4,
		Windows = 8,
		Plus = 16,
		Plossum = ShortUnix | LongUnix | Windows
	}

	public enum OptionGroupRequirement
	{
		None,
		ExactlyOne
	}

	public enum BoolFunction
	{
		Value,
		TrueIfPresent
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class CommandLineOptionGroupAttribute : Attribute
	{
		public CommandLineOptionGroupAttribute(string id)
		{
			Id = id;
		}

		public string Id { get; }

		public string Name { get; set; }

		public OptionGroupRequirement Require { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class CommandLineManagerAttribute : Attribute
	{
		public OptionStyles EnabledOptionStyles { get; set; } = OptionStyles.Windows | OptionStyles.ShortUnix | OptionStyles.LongUnix;
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class CommandLineOptionAttribute : Attribute
	{
		public string Name { get; set; }

		public string Aliases { get; set; }

		public string Description { get; set; }

		public int MinOccurs { get; set; }

		public int MaxOccurs { get; set; } = 1;

		public string GroupId { get; set; }

		public bool RequireExplicitAssignment { get; set; }

		public BoolFunction BoolFunction { get; set; }
	}

	public class InvalidOptionValueException : Exception
	{
		public InvalidOptionValueException(string message)
			: base(message)
		{
		}
	}
}
