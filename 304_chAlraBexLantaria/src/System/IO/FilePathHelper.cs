namespace System.IO
{
	public static class FilePathHelper
	{
		public const string HiddenCharacter = "*";

		public const string OpeningArchivePatternPattern = "*";

		public const string ClosingArchivePattern = ".";
	}
}
