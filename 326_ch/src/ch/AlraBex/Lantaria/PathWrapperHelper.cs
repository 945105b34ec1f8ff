/*
 * Breaks a file path into lines no wider than a limit, preferring breaks at directory separators.
 * Both overloads greedily pack whole folder names into a line and end a full line with a trailing
 * separator. The character overload then cuts any still-too-long line into fixed chunks, while the
 * pixel overload measures text with the window's Graphics and never cuts inside a folder name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ch.AlraBex.Lantaria
{
    public static class PathWrapperHelper
    {
        public static string Wrap(string path, int maxSize)
        {
            if (path.Length == 0) { return "";}

            string[] folders = path.Split(Path.DirectorySeparatorChar);
            List<string> wrapedParts = new List<string>();
            string part = "";

            foreach (string folder in folders)
            {
                // The limit test adds the two lengths without counting the separator that will
                // join them, so a packed line can exceed maxSize before the chunking pass.
                if (part.Length + folder.Length > maxSize && part != "")
                {
                    part = part + Path.DirectorySeparatorChar;
                    wrapedParts.Add(part);
                    part = "";
                } 
                if (part != "")
                {
                    part = part + Path.DirectorySeparatorChar + folder;
                }
                else
                {
                    part = part + folder;
                }
            }
            if (part != "")
            {
                wrapedParts.Add(part);
            }

            string wrapedPath = string.Empty;
            foreach (string wrapedPart in wrapedParts)
            {
                part = wrapedPart;
                // maxSize must be positive, or this loop never shortens part. Example with "\"
                // separators and maxSize 4: "ab\cde\f" packs into "ab\" and "cde\f", and the
                // second is cut, giving "ab\", "cde\", "f", each followed by "\n".
                while (part.Length > maxSize)
                {
                    wrapedPath = wrapedPath + part.Substring(0, maxSize) + "\n";
                    part = part.Substring(maxSize);
                }
                // Every line, including the last, ends with "\n".
                wrapedPath = wrapedPath + part + "\n"; 
            }
            
            return wrapedPath;
        }

        public static string Wrap(string path, System.IntPtr hwnd, Font font, float maxSize)
        {
            if (path.Length == 0) { return "" ; }

            string[] folders = path.Split(Path.DirectorySeparatorChar);
            List<string> wrapedParts = new List<string>();
            string part = "";
            using (var g = Graphics.FromHwnd(hwnd))
            {

                foreach (string folder in folders)
                {
                    float partWidth = g.MeasureString(part, font).Width;
                    float folderWidth = g.MeasureString(folder, font).Width;
                    if (partWidth + folderWidth > maxSize && part != "")
                    {
                        part = part + Path.DirectorySeparatorChar;
                        wrapedParts.Add(part);
                        part = "";
                    }
                    if (part != "")
                    {
                        part = part + Path.DirectorySeparatorChar + folder;
                    }
                    else
                    {
                        part = part + folder;
                    }
                }
                if (part != "")
                {
                    wrapedParts.Add(part);
                }

                var wrapedPath = string.Empty;
                foreach (var wrapedPart in wrapedParts)
                {
                    part = wrapedPart;
                    // This overload ends lines with "\r\n" instead.
                    wrapedPath = wrapedPath + part + "\r\n";
                }

                return wrapedPath;
            }
        }
    }
}
