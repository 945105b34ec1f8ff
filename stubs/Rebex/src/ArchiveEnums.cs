// Stands in for the Rebex archive enumerations that the callers name.
namespace Rebex.IO.Compression
{
	public enum ArchiveOpenMode
	{
		Open,
		CreateNew
	}

	public enum ArchiveAccessMode
	{
		Read,
		Write
	}

	public enum ArchiveSaveMode
	{
		Default
	}

	public enum ArchiveProblemType
	{
		ItemNotFound,
		InvalidPassword
	}

	public enum CompressionMethod
	{
		Stored,
		Deflate
	}

	public enum EncryptionAlgorithm
	{
		None,
		Aes256
	}
}
