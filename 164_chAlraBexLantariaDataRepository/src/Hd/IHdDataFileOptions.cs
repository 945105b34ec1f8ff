using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataFileOptions : ICloneable, IEquatable<IHdDataFileOptions>
	{
		HdDataFormat DataFormat { get; set; }

		FloatRange ScaleRange { get; }

		int MaximumStandardFileSizeInBytes { get; set; }

		int MaximumVariableFileSizeInBytes { get; set; }

		Dictionary<string, int> MaximumStandardFileSizeInBytesOverridePerType { get; }

		Dictionary<string, int> MaximumVariableSizeFileSizeInBytesOverridePerType { get; }

		new IHdDataFileOptions Clone();
	}
}
