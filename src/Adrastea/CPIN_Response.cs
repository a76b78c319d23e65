/*
 * Holds one parsed +CPIN reply as a single immutable code, built by CPIN.ParseResponse.
 */
namespace Adrastea
{
    public class CPIN_Response
    {
        /// <summary>
        /// READY, ERROR and the PIN/PUK requests of 3GPP TS 27.007 +CPIN.
        /// </summary>
        public enum CPIN_Code
        {
            /// <summary>
            /// CPIN.ParseResponse finds these members by name after turning '-' and ' ' into '_',
            /// so renaming one makes that reply text fail to parse.
            /// </summary>
            READY,
            ERROR,
            SIM_PIN,
            SIM_PUK,
            PH_SIM_PIN,
            PH_FSIM_PIN,
            PH_FSIM_PUK,
            SIM_PIN2,
            SIM_PUK2,
            PH_NET_PIN,
            PH_NET_PUK,
            PH_NETSUB_PIN,
            PH_NETSUB_PUK,
            PH_SP_PIN,
            PH_SP_PUK,
            PH_CORP_PIN,
            PH_CORP_PUK
        }

        public CPIN_Code Code { get; }

        public CPIN_Response(CPIN_Code code)
        {
            Code = code;
        }
    }
}
