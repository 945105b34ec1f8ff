// Stands in for the Rebex archive enumerations that the callers name.
namespace Rebex.IO.Compression
{
	public enum ArchiveOpenMode
	{
		Open,
		CreateNew,
		Create
	}

	public enum ArchiveAccessMode
	{
		Read,
		Write,
		ReadWrite
	}

	public enum ArchiveSaveMode
	{
		Default,
		Overwrite,
		Immediate,
		Delayed
	}

	public enum ArchiveSaveAction
	{
		None,
		Auto,
		Shrink
	}

	public enum ArchiveStreamCloseMode
	{
		Close,
		DoNotClose,
		Keep
	}

	public enum ArchiveProblemType
	{
		ItemNotFound,
		InvalidPassword,
		InvalidArchive,
		ItemExists
	}

	public enum CompressionMethod
	{
		Stored,
		Deflate,
		Deflate64
	}

	public enum EncryptionAlgorithm
	{
		None,
		Aes256
	}
}

namespace Rebex.IO
{
	public enum TraversalMode
	{
		Recursive,
		NonRecursive,
		MatchFilesShallow,
		MatchFilesDeep
	}

	public enum ActionOnExistingFiles
	{
		ThrowException,
		OverwriteAll
	}
}
