using System;
using System.Collections.Generic;
using System.Text;

namespace Adrastea
{
    /// <summary>
    /// One AT response or event line, e.g. "+CEREG: 2,1", split into its command name and
    /// parameters.
    /// </summary>
    public class ATCommand
    {
        public string CmdName { get; }

        /// <summary>
        /// The comma separated values after the ':', trimmed and with their quotes removed.
        /// </summary>
        public string[] Parameters { get; }

        private ATCommand(string cmdName, string[] parameters)
        {
            CmdName = cmdName;
            Parameters = parameters;
        }

        /// <summary>
        /// True when the line starts with "AT" in any case.
        /// </summary>
        public static bool IsATCommandValid(string line)
        {
            return line.StartsWith("AT", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Parses "+NAME: p1,p2,...". Throws FormatException when the line does not start with '+'
        /// or '%' or has no ':'.
        /// </summary>
        public static ATCommand ParseATResponseString(string line)
        {
            if (string.IsNullOrEmpty(line) || (line[0] != '+' && line[0] != '%'))
            {
                throw new FormatException("Not an AT response: " + line);
            }

            int colon = line.IndexOf(':');
            if (colon < 0)
            {
                throw new FormatException("No ':' in AT response: " + line);
            }

            string cmdName = line.Substring(0, colon).Trim();
            string rest = line.Substring(colon + 1);

            var parameters = new List<string>();
            if (rest.Trim().Length > 0)
            {
                // Commas inside quoted strings belong to the value.
                var current = new StringBuilder();
                bool inQuotes = false;
                foreach (char c in rest)
                {
                    if (c == '"')
                    {
                        inQuotes = !inQuotes;
                    }
                    else if (c == ',' && !inQuotes)
                    {
                        parameters.Add(current.ToString().Trim());
                        current.Clear();
                    }
                    else
                    {
                        current.Append(c);
                    }
                }
                parameters.Add(current.ToString().Trim());
            }

            return new ATCommand(cmdName, parameters.ToArray());
        }
    }
}
