using System;

namespace POMDesktopAPI
{
    /// <summary>
    /// Queries on the POM server, sent as the SDK's internal agent over the management connection.
    /// The answers reach the POMServerHandlerInterface set with SetHandler.
    /// </summary>
    public class POMServer
    {
        private static Tracer tracer = Tracer.getTracer();
        private POMServerHandlerInterface handler = null;

        /// <summary>
        /// Instances are created only inside this assembly; callers receive one rather than
        /// constructing it.
        /// </summary>
        internal POMServer()
        {
        }

        public void SetHandler(POMServerHandlerInterface handler)
        {
            this.handler = handler;
        }

        public POMServerHandlerInterface GetHandler()
        {
            return handler;
        }

        /**
         * Method to ask the PAM for the Primary PAM server of a zone. The answer updates the zone map of the SDK.
         * @param zoneName - Zone to be requested
         * @return string - "0" if the request was sent over the management connection. Otherwise the error code.
         */
        public string GetPAMForZone(string zoneName)
        {
            tracer.finest("POMServer::GetPAMForZone() - " + zoneName);
            SocketClient mgmtSock = POMAgentFactory.GetMgmtSocketClient();
            POMAgent internalAgent = POMAgentFactory.getExistingPOMAgent(POMAgentFactory.INTERNAL_CMD_AGENTID);
            // The request needs both a connected management socket and the internal agent; if
            // either is missing, the socket read/write error code is returned as text instead.
            if (mgmtSock == null || !mgmtSock.IsConnected() || internalAgent == null)
            {
                tracer.finest("POMServer::GetPAMForZone() - management connection is down.");
                return ((int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE).ToString();
            }
            return internalAgent.GetPAMForZone(zoneName).ToString();
        }

        /**
         * Method to get the zones of the POM. The answer reaches GetZoneListRESP.
         * @return int - Return code 0 if successful. 9996 meaning the management connection is down.
         */
        public int GetZoneList()
        {
            return sendOnManagementConnection(AgentAPIList.GetZoneList);
        }

        /**
         * Method to get the organizations of the POM. The answer reaches GetOrganizationListRESP.
         * @return int - Return code 0 if successful. 9996 meaning the management connection is down.
         */
        public int GetOrganizationList()
        {
            return sendOnManagementConnection(AgentAPIList.GetOrganizationList);
        }

        /// <summary>
        /// Only a missing socket gives the error code. A socket that exists but is not connected
        /// still takes the command into its sender queue, so a zero return means the command was
        /// queued, not that it was answered.
        /// </summary>
        private int sendOnManagementConnection(AgentAPIList command)
        {
            tracer.finest("POMServer::" + command.ToString() + "()");
            SocketClient mgmtSock = POMAgentFactory.GetMgmtSocketClient();
            if (mgmtSock == null)
            {
                tracer.error("POMServer::" + command.ToString() + "() - management connection is down.");
                return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
            }
            // The command carries the internal agent ID, so its answer belongs to the SDK and not
            // to a logged-in agent.
            mgmtSock.send(new AgentCommand(command, POMAgentFactory.INTERNAL_CMD_AGENTID));
            return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
        }
    }
}
