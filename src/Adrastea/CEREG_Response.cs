namespace Adrastea
{
    public class CEREG_Response
    {
        /// <summary>
        /// The &lt;stat&gt; values of 3GPP TS 27.007 +CEREG.
        /// </summary>
        public enum StatType
        {
            NOT_REGISTERED_NOT_SEARCHING = 0,
            REGISTERED_HOME_NETWORK = 1,
            NOT_REGISTERED_SEARCHING = 2,
            REGISTRATION_DENIED = 3,
            UNKNOWN = 4,
            REGISTERED_ROAMING = 5,
            REGISTERED_SMS_HOME_NETWORK = 6,
            REGISTERED_SMS_ROAMING = 7,
            EMERGENCY_BEARER_SERVICES_ONLY = 8,
            REGISTERED_CSFB_HOME_NETWORK = 9,
            REGISTERED_CSFB_ROAMING = 10
        }

        /// <summary>
        /// The &lt;AcT&gt; values in use; other 27.007 numbers are kept as unnamed values.
        /// UNKNOWN means the reply carried no AcT.
        /// </summary>
        public enum ActType
        {
            UNKNOWN = -1,
            E_UTRAN = 7,
            NB_IOT = 9
        }

        public StatType Stat { get; }

        public ActType Act { get; }

        public CEREG_Response(StatType stat, ActType act)
        {
            Stat = stat;
            Act = act;
        }
    }
}
