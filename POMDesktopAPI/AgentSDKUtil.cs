/*
 * Shared string constants for the SDK. They are a key and its call-type values, two callback type
 * names, preview dialing status texts, a label for the preview timer value, and customer and local
 * timezone keys.
 */
using Galdevia.POM.Agent.ObjectModel;
namespace POMDesktopAPI
{
    class AgentSDKUtil
    {
        public static readonly string CUSTOMER_TZ = "CUSTOMER_TZ";

        /// <summary>
        /// This key is used with one of the five call-type values below.
        /// </summary>
        public static readonly string callTypeKey = "callType";
        public static readonly string callTypeValSimple = "Simple";
        public static readonly string callTypeValXfer = "Xfer";
        public static readonly string callTypeValConf = "Conf";
        public static readonly string callTypeValAOR = "Recall";
        public static readonly string callTypeValPreview = "Preview";

        public static readonly string CALLBACK_TYPE_STANDARD = "STANDARD";
        public static readonly string CALLBACK_TYPE_ENTERPRISE = "ENTERPRISE";

        /// <summary>
        /// These five strings describe the state of a preview dial attempt.
        /// </summary>
        public static readonly string PREVIEW_STATUS_DIALING = "Dialing";
        public static readonly string PREVIEW_STATUS_NA = "NA";
        public static readonly string PREVIEW_STATUS_BUSY = "Busy";
        public static readonly string PREVIEW_STATUS_UNKNOWN = "Unknown";
        public static readonly string PREVIEW_STATUS_CONNECTED = "Connected";

        public static readonly string PREVIEW_TIMER_VAL = "Preview Timer Value";

        public static readonly string LOCAL_TZ = "LOCAL_TZ";
    }
}
