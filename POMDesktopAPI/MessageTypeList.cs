namespace POMDesktopAPI
{
    /// <summary>
    /// Type of a packet: C - command, R - response, N - notification.
    /// </summary>
    enum MessageTypeList
    {
        C,
        /// <summary>
        /// Only R packets get the result field in getCommandPacket.
        /// </summary>
        R,
        N
    }
}
