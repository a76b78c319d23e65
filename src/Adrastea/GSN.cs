namespace Adrastea
{
    /// <summary>
    /// AT+GSN: the module's serial number.
    /// </summary>
    public static class GSN
    {
        public static string GetReq()
        {
            return "AT+GSN=1\r";
        }
    }
}
