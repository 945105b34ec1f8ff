// Stands in for Rebex ZipException: an archive error with its problem type.
using System;

namespace Rebex.IO.Compression
{
	[Serializable]
	public class ZipException : Exception
	{
		public ArchiveProblemType ProblemType { get; }

		public ZipException(string message, ArchiveProblemType problemType)
			: base(message)
		{
			ProblemType = problemType;
		}
	}
}
