namespace Adrastea.GNSS
{
    /// <summary>
    /// AT%IGNSSACT: switches the GNSS receiver on or off.
    /// </summary>
    public static class IGNSSACT
    {
        public enum GNSS_Mode
        {
            INACTIVE = 0,
            ACTIVE = 1
        }

        public static string SetReq(GNSS_Mode mode, int n)
        {
            return "AT%IGNSSACT=" + (int)mode + "," + n + "\r";
        }
    }
}
