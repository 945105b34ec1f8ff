namespace System.IO
{
    public static partial class PathEx
    {
        public static bool IsValidFilePath(string fileName, bool absolute)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(fileName) || fileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    return false;
                }
                if (absolute && !Path.IsPathRooted(fileName))
                {
                    return false;
                }
                return Path.GetFullPath(fileName).Length > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
