using System;
using System.Collections.Generic;
using System.Text;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    public static class CommandLine
    {
        public static String[] SplitArgs(String commandLine)
        {
            List<String> result = new List<String>();
            if (String.IsNullOrWhiteSpace(commandLine))
            {
                return result.ToArray();
            }
            StringBuilder current = new StringBuilder();
            Boolean inQuotes = false;
            Boolean hasArg = false;
            foreach (Char c in commandLine)
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                    hasArg = true;
                }
                else if (Char.IsWhiteSpace(c) && !inQuotes)
                {
                    if (hasArg)
                    {
                        result.Add(current.ToString());
                        current.Clear();
                        hasArg = false;
                    }
                }
                else
                {
                    current.Append(c);
                    hasArg = true;
                }
            }
            if (hasArg)
            {
                result.Add(current.ToString());
            }
            return result.ToArray();
        }
    }
}
