using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdFileMapping : IHdFileMapping, IDefinedObject, IDefinitionCapableObject
	{
		public static PersistedElementDefinition<HdFileMapping> PersistanceDefinition;

		private DateTime _timeRangeFrom = DateTime.MaxValue;

		private DateTime _timeRangeTo = DateTime.MinValue;

		public string FilePath { get; private set; }

		public Guid FileTypeIdentifier { get; private set; }

		public Version FileVersion { get; set; }

		public bool HasVariableSizeData => !string.IsNullOrEmpty(VariableSizeDataFilePath);

		public DateTime TimeRangeFrom
		{
			get
			{
				return _timeRangeFrom;
			}
			set
			{
				if (value < _timeRangeFrom)
				{
					_timeRangeFrom = value;
				}
			}
		}

		public Func<HdFileMapping, DateTime> TimeRangeToGetter { get; set; }

		public DateTime TimeRangeTo
		{
			get
			{
				Func<HdFileMapping, DateTime> timeRangeToGetter = TimeRangeToGetter;
				if (timeRangeToGetter != null)
				{
					DateTime dynamicTimeRangeTo = timeRangeToGetter(this);
					return dynamicTimeRangeTo > _timeRangeTo ? dynamicTimeRangeTo : _timeRangeTo;
				}
				return _timeRangeTo;
			}
			set
			{
				if (value > _timeRangeTo)
				{
					_timeRangeTo = value;
				}
			}
		}

		public string VariableSizeDataFilePath { get; private set; }

		public int? Revision { get; set; }

		public long InternalEndOfFilePosition { get; set; } = -1L;

		public long InterndralaNixbleFileEndOfFilePosition { get; set; } = -1L;

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		static HdFileMapping()
		{
			PersistanceDefinition = new PersistedElementDefinition<HdFileMapping>(nameof(HdFileMapping), new IPropertyDefinition<HdFileMapping>[]
			{
				new ObjectDefinition<HdFileMapping, string>(nameof(FilePath), m => m.FilePath, (m, v) => m.FilePath = v, true),
				new ObjectDefinition<HdFileMapping, Guid>(nameof(FileTypeIdentifier), m => m.FileTypeIdentifier, (m, v) => m.FileTypeIdentifier = v, true),
				new ObjectDefinition<HdFileMapping, string>(nameof(FileVersion), m => m.FileVersion?.ToString(), (m, v) => m.FileVersion = string.IsNullOrEmpty(v) ? null : new Version(v), true),
				new ObjectDefinition<HdFileMapping, string>(nameof(VariableSizeDataFilePath), m => m.VariableSizeDataFilePath, (m, v) => m.VariableSizeDataFilePath = v, true),
				new ObjectDefinition<HdFileMapping, DateTime>(nameof(TimeRangeFrom), m => m.TimeRangeFrom, (m, v) => m.TimeRangeFrom = v, true),
				new ObjectDefinition<HdFileMapping, DateTime>(nameof(TimeRangeTo), m => m.TimeRangeTo, (m, v) => m.TimeRangeTo = v, true)
			}, () => new HdFileMapping());
		}

		private HdFileMapping()
		{
		}

		public HdFileMapping(string filePath, Guid fileTypeIdentifier, Version fileVersion, string variableSizeDataFilePath, int? revision = null)
		{
			FilePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
			FileTypeIdentifier = fileTypeIdentifier;
			FileVersion = fileVersion;
			VariableSizeDataFilePath = variableSizeDataFilePath;
			Revision = revision;
		}

		public HdFileMapping(string filePath, Guid fileTypeIdentifier, Version fileVersion, int? revision)
			: this(filePath, fileTypeIdentifier, fileVersion, null, revision)
		{
		}

		public void ResetFromTo()
		{
			_timeRangeFrom = DateTime.MaxValue;
			_timeRangeTo = DateTime.MinValue;
		}

		public bool Equals(IHdFileMapping other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			return string.Equals(FilePath, other.FilePath, StringComparison.OrdinalIgnoreCase) && string.Equals(VariableSizeDataFilePath, other.VariableSizeDataFilePath, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IHdFileMapping);
		}

		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(FilePath ?? string.Empty);
		}

		public int CompareTo(IHdFileMapping other)
		{
			if (other == null)
			{
				return 1;
			}
			int result = TimeRangeFrom.CompareTo(other.TimeRangeFrom);
			if (result == 0)
			{
				result = string.Compare(FilePath, other.FilePath, StringComparison.OrdinalIgnoreCase);
			}
			return result;
		}

		public override string ToString()
		{
			return FilePath;
		}
	}
}
