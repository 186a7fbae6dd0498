using Galdevia.POM.Agent.ObjectModel;

/// <summary> POMServerHandlerInterface defines the asynchronous answers to the POMServer queries </summary>
namespace POMDesktopAPI
{
    /// <summary>
    /// An implementation is registered with POMServer.SetHandler, and both answers must be
    /// implemented. Until then POMServer.GetHandler returns null.
    /// </summary>
    public abstract class POMServerHandlerInterface
    {
        /// <summary>
        /// Provides the answer of 'POMServer.GetZoneList()'.
        /// </summary>
        /// <param name="zoneInfo"> Zones of the POM with the address of their PAM
        /// </param>
        public abstract void GetZoneListRESP(POMZoneInfo[] zoneInfo);

        /// <summary>
        /// Provides the answer of 'POMServer.GetOrganizationList()'.
        /// </summary>
        /// <param name="organizationInfo"> Organizations of the POM with their zones
        /// </param>
        public abstract void GetOrganizationListRESP(POMOrganizationInfo[] organizationInfo);
    }
}
