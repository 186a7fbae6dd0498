namespace POMDesktopAPI
{
    /// <summary> Address of a POM Aggregation Point (PAM): its host and port. </summary>
    public class PAMSocketInfo
    {
        /// <summary>
        /// Used as the value type of the zone-keyed maps passed to the handler callbacks.
        /// </summary>
        public string ipAddress;

        public int port;
    }
}
