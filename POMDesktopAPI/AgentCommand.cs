/*
 * Holds one outgoing command for one agent: the API it names, the agent id, optional string
 * parameters and a packet id that defaults to 999. encode turns these into text by building a
 * Message of type C with the same agent id and packet id, appending the parameters when there are
 * any, and returning what Message.getCommandPacket renders.
 */
using System;

namespace POMDesktopAPI
{
    sealed class AgentCommand
    {

        private AgentAPIList agentAPIList;
        private String[] commandParameters;
        private String agentId;
        private static Tracer tracer = Tracer.getTracer();


        public AgentAPIList getAgentAPIList()
        {
            return this.agentAPIList;
        }

        /// <summary>
        /// Stays 999 unless the packet-id constructor sets it, and is passed unchanged into the
        /// Message header by encode.
        /// </summary>
        public int packetID = 999;
        public AgentCommand(AgentAPIList agentAPIName, String agentId)
        {
            this.agentAPIList = agentAPIName;
            this.agentId = agentId;
        }

        public AgentCommand(AgentAPIList agentAPIName, String agentId, params String[] args)
        {
            this.agentAPIList = agentAPIName;
            this.agentId = agentId;
            this.commandParameters = args;
        }

        public AgentCommand(AgentAPIList agentAPIName, String agentId, int packetID, params String[] args)
        {
            this.agentAPIList = agentAPIName;
            this.agentId = agentId;
            this.packetID = packetID;
            this.commandParameters = args;
        }

        public String encode()
        {
            Message message = new Message(this.agentAPIList, MessageTypeList.C, this.agentId, this.packetID);
            // This is null only after the two-argument constructor; a params call with no
            // arguments yields an empty array, which adds no segments.
            if (this.commandParameters != null)
            {
                message.addParameter(this.commandParameters);
            }
            return message.getCommandPacket();
        }


        public String getAgentId()
        {
            return this.agentId;
        }

        public void setAgentId(String agentId)
        {
            this.agentId = agentId;
        }
    }
}
