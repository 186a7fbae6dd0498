namespace POMDesktopAPI
{
    /// <summary>
    /// Return codes of the POMAgent commands.
    /// </summary>
    enum ErrorCodes
    {
        /// <summary>
        /// Command submitted to the PAM.
        /// </summary>
        SDK_ERROR_CODE_NONE = 0,
        /// <summary>
        /// SDK Error. Operation Failed. May be due to network failures.
        /// </summary>
        SDK_ERROR_SOCKET_READ_WRITE = 9996,
        /// <summary>
        /// Invalid input.
        /// </summary>
        POM_INVALID_DATA = 9997,
        /// <summary>
        /// PAM not available for the zone.
        /// </summary>
        SDK_ERROR_PAM_NOT_AVAILABLE_FOR_ZONE = 9998
    }
}
