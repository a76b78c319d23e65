using System;

namespace Adrastea
{
    /// <summary>
    /// AT+CPIN: the SIM's PIN state.
    /// </summary>
    public static class CPIN
    {
        private const string CommandName = "+CPIN";

        public static string GetReq()
        {
            return "AT+CPIN?\r";
        }

        /// <summary>
        /// Parses "+CPIN: &lt;code&gt;", e.g. "+CPIN: SIM PIN" gives SIM_PIN. Throws FormatException for
        /// another command or an unknown code.
        /// </summary>
        public static CPIN_Response ParseResponse(string line)
        {
            ATCommand atCommand = ATCommand.ParseATResponseString(line);
            if (atCommand.CmdName != CommandName || atCommand.Parameters.Length != 1)
            {
                throw new FormatException("Not a +CPIN response: " + line);
            }

            // The enum names are the 27.007 codes with '-' and ' ' written as '_'.
            string name = atCommand.Parameters[0].Replace('-', '_').Replace(' ', '_');
            if (!Enum.IsDefined(typeof(CPIN_Response.CPIN_Code), name))
            {
                throw new FormatException("Unknown +CPIN code: " + atCommand.Parameters[0]);
            }

            return new CPIN_Response((CPIN_Response.CPIN_Code)Enum.Parse(typeof(CPIN_Response.CPIN_Code), name));
        }
    }
}
