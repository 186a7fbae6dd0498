/*
 * Holds the wire constants of a packet (fixed header field widths, the ETX terminator, queue sizes
 * and the separators used inside parameters) and parses a received packet into a Message. Parsing
 * moves a position through the fixed-width header, reads the result field only for R packets, and
 * then reads each parameter as a 4-character length followed by that many characters. The widths
 * must match those used when a packet is built with Message.getCommandPacket, or every later field
 * shifts.
 */
using System;
using System.Text;

namespace POMDesktopAPI
{
    class SocketUtil
    {
        //field widths of <CommandName><MessageType><AgentId><PacketID><NumberOfDataSegments>[<Result>]
        public static readonly int commandNameLength = 40;
        public static readonly int agentIdLength = 40;
        public static readonly int numberOfPacketIDLength = 10;
        public static readonly int numberOfDataSegmentsLength = 4;
        public static readonly int resultLength = 6;
        public static readonly int paramSizeLength = 4;

        //end of a packet on the wire
        public static readonly byte ETX = 0x03;

        public static readonly int SC_RECEIVER_QUEUE_SIZE = 5000;
        public static readonly int SC_SENDER_QUEUE_SIZE = 5000;

        //separators of the values inside a parameter
        public static readonly char responseItemDelimeter = ';';
        public static readonly char responseIntraItemDelimeter = ',';
        public static readonly char KEY_VALUE_SEPERATOR = '=';
        public static readonly char[] COMPLEX_MEMBER_ITEMS_SEPERATOR = new char[] { '^' };
        public static readonly string KEYVALUE_ATTRIBUTE_SEPERATOR = "~";

        /// <summary>
        /// Builds the Message of a packet received from the PAM: the inverse of Message.getCommandPacket().
        /// Returns null when the packet cannot be parsed.
        /// </summary>
        public static Message processPacketReceived(byte[] packet)
        {
            try
            {
                // Sizes are applied to the decoded string, so they count UTF-16 characters, not
                // bytes. TrimEnd removes every trailing ETX.
                String data = Encoding.UTF8.GetString(packet).TrimEnd((char)ETX);
                int pos = 0;
                // The name is padded to 40 characters. An unknown name makes Enum.Parse throw, and
                // the method returns null.
                AgentAPIList commandName = (AgentAPIList)Enum.Parse(typeof(AgentAPIList), data.Substring(pos, commandNameLength).Trim());
                pos += commandNameLength;
                // A single letter, C, R or N; any other letter gives null.
                MessageTypeList commandType = (MessageTypeList)Enum.Parse(typeof(MessageTypeList), data.Substring(pos, 1));
                pos += 1;
                String agentId = data.Substring(pos, agentIdLength).Trim();
                pos += agentIdLength;
                int packetID = int.Parse(data.Substring(pos, numberOfPacketIDLength).Trim());
                pos += numberOfPacketIDLength;
                int numberOfDataSegments = int.Parse(data.Substring(pos, numberOfDataSegmentsLength).Trim());
                pos += numberOfDataSegmentsLength;

                Message message = new Message(commandName, commandType, agentId, packetID);
                if (MessageTypeList.R == commandType)
                {
                    // Only responses carry the 6-character result, so for C and N packets the
                    // parameters start right after the segment count.
                    message.setResult(data.Substring(pos, resultLength).Trim());
                    pos += resultLength;
                }

                String[] parameters = new String[numberOfDataSegments];
                // For example, 2 segments with "0003abc0002de" give "abc" and "de"; a count of 0
                // gives an empty array.
                for (int i = 0; i < numberOfDataSegments; i++)
                {
                    int size = int.Parse(data.Substring(pos, paramSizeLength).Trim());
                    pos += paramSizeLength;
                    // A packet shorter than a declared size makes Substring throw, so the whole
                    // packet yields null.
                    parameters[i] = data.Substring(pos, size);
                    pos += size;
                }
                message.addParameter(parameters);
                return message;
            }
            catch (Exception e)
            {
                Tracer.getTracer().error("SocketUtil::processPacketReceived() - Exception : " + e.Message);
                // Every malformed packet ends here, so callers must check for null before using
                // the result.
                return null;
            }
        }
    }
}
