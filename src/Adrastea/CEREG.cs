using System;
using System.Globalization;

namespace Adrastea
{
    /// <summary>
    /// AT+CEREG: EPS network registration status.
    /// </summary>
    public static class CEREG
    {
        public const string CommandName = "+CEREG";

        public static string GetReq()
        {
            return "AT+CEREG?\r";
        }

        /// <summary>
        /// n = 2 makes the module report registration changes with location and access technology.
        /// </summary>
        public static string SetReq(int n)
        {
            return "AT+CEREG=" + n + "\r";
        }

        public static CEREG_Response ParseResponse(string line, bool isReadResponse)
        {
            return ParseResponse(ATCommand.ParseATResponseString(line), isReadResponse);
        }

        /// <summary>
        /// A read reply is "&lt;n&gt;,&lt;stat&gt;[,&lt;tac&gt;,&lt;ci&gt;[,&lt;AcT&gt;]]", an event is
        /// "&lt;stat&gt;[,&lt;tac&gt;,&lt;ci&gt;[,&lt;AcT&gt;]]". An absent or empty AcT gives
        /// ActType.UNKNOWN. Throws FormatException for another command, a missing or non-numeric
        /// stat or a stat outside 0..10.
        /// </summary>
        public static CEREG_Response ParseResponse(ATCommand atCommand, bool isReadResponse)
        {
            if (atCommand.CmdName != CommandName)
            {
                throw new FormatException("Not a +CEREG response: " + atCommand.CmdName);
            }

            string[] parameters = atCommand.Parameters;
            int statIndex = 0;
            if (isReadResponse)
            {
                // The read reply starts with the <n> setting.
                ParseNumber(parameters, 0);
                statIndex = 1;
            }

            int stat = ParseNumber(parameters, statIndex);
            if (stat > 10)
            {
                throw new FormatException("Unknown +CEREG stat: " + stat);
            }

            var act = CEREG_Response.ActType.UNKNOWN;
            int actIndex = statIndex + 3;
            if (parameters.Length > actIndex && parameters[actIndex].Length > 0)
            {
                // AcT values the enum does not name still map to a value of their own.
                act = (CEREG_Response.ActType)ParseNumber(parameters, actIndex);
            }

            return new CEREG_Response((CEREG_Response.StatType)stat, act);
        }

        private static int ParseNumber(string[] parameters, int index)
        {
            if (parameters.Length <= index)
            {
                throw new FormatException("Missing +CEREG parameter " + index);
            }

            // Digits only: no sign, no spaces.
            return int.Parse(parameters[index], NumberStyles.None, CultureInfo.InvariantCulture);
        }
    }
}
