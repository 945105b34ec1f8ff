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
		Write
	}

	public enum ArchiveSaveMode
	{
		Default,
		Overwrite,
		Immediate
	}

	public enum ArchiveProblemType
	{
		ItemNotFound,
		InvalidPassword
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
