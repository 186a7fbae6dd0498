/*
 * Holds the fields of a packet header and renders them as fixed-width text in this order: command
 * name, message type, agent id, packet id and data segment count. Every field except the type is
 * right-padded with spaces. The segment count starts at zero and is raised once for each parameter
 * that Message.addParameter appends.
 */
using System;

namespace POMDesktopAPI
{
    class MessageHeader
    {

        //command format: <CommandName><MessageType><AgentId><PacketID><NumberOfDataSegments>

        private AgentAPIList commandName;
        private MessageTypeList commandType;
        private int numberOfDataSegments;
        /// <summary>
        /// Both constructors overwrite this default, even when they are given null.
        /// </summary>
        private String agentId = "0";
        /// <summary>
        /// This value stays 999 when the three-argument constructor is used.
        /// </summary>
        private int packetID = 999;



        public MessageHeader(AgentAPIList commandName, MessageTypeList commandType, String agentId)
        {
            this.commandName = commandName;
            this.commandType = commandType;
            this.agentId = agentId;
        }



        public MessageHeader(AgentAPIList commandName, MessageTypeList commandType, String agentId, int packetID)
        {
            this.commandName = commandName;
            this.commandType = commandType;
            this.agentId = agentId;
            this.packetID = packetID;
        }

        public String getAgentId()
        {
            return agentId;
        }

        public AgentAPIList getCommandName()
        {
            return commandName;
        }

        public MessageTypeList getCommandType()
        {
            return commandType;
        }

        public int getNumberOfDataSegments()
        {
            return numberOfDataSegments;
        }

        public void incrementDataSegmentCount()
        {
            numberOfDataSegments++;
        }

        public String pad(String str, int expectedSize)
        {
            return str.PadRight(expectedSize);
        }

        public void setAgentId(String agentId)
        {
            this.agentId = agentId;
        }

        public void setCommandName(AgentAPIList commandName)
        {
            this.commandName = commandName;
        }

        public void setCommandType(MessageTypeList commandType)
        {
            this.commandType = commandType;
        }

        public void setNumberOfDataSegments(int numberOfDataSegments)
        {
            this.numberOfDataSegments = numberOfDataSegments;
        }

        /// <summary>
        /// This lowercase method is separate from object.ToString, so concatenating a header
        /// directly does not render the packet.
        /// </summary>
        public String toString()
        {
            String commandNamePacket = pad(commandName.ToString(), SocketUtil.commandNameLength);
            // The type is not padded, so it takes the length of its enum member name; for example
            // MessageTypeList.C gives the single character C.
            String commandTypePacket = commandType.ToString();
            // A null agent id throws NullReferenceException here, and an id longer than
            // agentIdLength is not truncated.
            String commandAgentIdPacket = pad(this.agentId,SocketUtil.agentIdLength);
            String commandPacketID = pad(packetID.ToString(), SocketUtil.numberOfPacketIDLength);
            // For example, after two addParameter values this renders "2" padded to
            // numberOfDataSegmentsLength.
            String commandNoOfDataSegements = pad(numberOfDataSegments.ToString(), SocketUtil.numberOfDataSegmentsLength);
            String packet = commandNamePacket + commandTypePacket + commandAgentIdPacket
                + commandPacketID + commandNoOfDataSegements;
            return packet;
        }

        public int getPacketID()
        {
            return packetID;
        }

        public void setPacketID(int packetID)
        {
            this.packetID = packetID;
        }
    }
}
