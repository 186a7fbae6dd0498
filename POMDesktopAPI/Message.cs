/*
 * Builds the text of one protocol packet. It starts with the header rendered by MessageHeader. For
 * response messages (type R) a padded result field follows. Then each parameter follows as a
 * padded length field and its value. addParameter keeps the header's segment count and the local
 * parameter count in step, and getCommandPacket reads only the first parameterCount entries of
 * commandParams.
 */
using System;
using System.Linq;

namespace POMDesktopAPI
{
    class Message
    {
        private MessageHeader commandHeader;
        private String[] commandParams;//<Size(4Bytes)><Param1Value>....
                                                //<Size(4Bytes) + ParamN>
        private int parameterCount;
        private String result;
        public String getResult()
        {
            // Stores the trimmed value back into result; this throws NullReferenceException if no
            // result was set.
            return result = result.Trim();
        }

        public void setResult(String result)
        {
            this.result = result;
        }

        public Message(AgentAPIList commandName, MessageTypeList commandType, String agentId)
        {
            commandHeader = new MessageHeader(commandName, commandType, agentId);
        }

        public Message(AgentAPIList commandName, MessageTypeList commandType, String agentId,int packetID)
        {
            commandHeader = new MessageHeader(commandName, commandType, agentId,packetID);
        }

        public void addParameter(String[] paramvalue)
        {
            // Appends to any earlier parameters. A null array throws inside Concat before either
            // count changes.
            commandParams = (commandParams ?? new String[0]).Concat(paramvalue).ToArray();
            // Each added value raises both counts by one; setCommandParams and setParameterCount
            // change these values without touching the header's count.
            for (int i = 0; i < paramvalue.Length; i++)
            {
                commandHeader.incrementDataSegmentCount();
                parameterCount++;
            }
        }

        public MessageHeader getCommandHeader()
        {
            return commandHeader;
        }

        //<CommandName><CommandType><AgentID><PacketID><NumberOfDataSegments>[<Result>]<Param1Size>
        //<Param1Value>....<Size(4Bytes) + ParamN>
        public String getCommandPacket()
        {
            String commandPacket = commandHeader.toString();


            try
            {
                if (MessageTypeList.R == commandHeader.getCommandType())
                {
                    // A response with no result set is sent as -1, and that value is also kept in
                    // the field.
                    if (result == null)
                    {
                        result = "-1";
                    }
                    // PadRight only widens the value, so a result longer than
                    // SocketUtil.resultLength is written in full and shifts the fields after it.
                    result = pad(result, SocketUtil.resultLength);
                    commandPacket += result;
                }

                // Each value gets its character count as a prefix. For example "abc" becomes "3"
                // padded to paramSizeLength, then "abc". A null entry throws on Length.
                for (int i = 0; i < parameterCount; i++)
                {
                    string paramValue = commandParams[i];
                    String paramSize = pad(paramValue.Length.ToString(), SocketUtil.paramSizeLength);
                    commandPacket = commandPacket + paramSize + paramValue;
                }
            }
            catch (Exception e)
            {
                Tracer.getTracer().error("Exception : " + e.Message);
                // The exception is logged, then rethrown with its original stack trace.
                throw;
            }
            return commandPacket;
        }


        public String[] getCommandParams()
        {
            return commandParams;
        }

        public int getParameterCount()
        {
            return parameterCount;
        }

        /// <summary>
        /// Adds trailing spaces up to expectedSize and never truncates.
        /// </summary>
        public String pad(String str, int expectedSize)
        {
            return str.PadRight(expectedSize);
        }


        public void setCommandHeader(MessageHeader commandHeader)
        {
            this.commandHeader = commandHeader;
        }

        public void setCommandParams(String[] commandParams)
        {
            this.commandParams = commandParams;
        }

        public void setParameterCount(int parameterCount)
        {
            this.parameterCount = parameterCount;
        }

    }
}
