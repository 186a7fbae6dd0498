/*
 * Encodes an AgentCommand, frames it as a received packet and parses it with
 * SocketUtil.processPacketReceived, checking that header fields and parameters, empty ones
 * included, come back unchanged.
 */
using System;
using POMDesktopAPI;
using Xunit;

public class PacketTests
{
    [Fact]
    public void CommandPacketParsesBackIntoTheSameCommand()
    {
        AgentCommand command = new AgentCommand(AgentAPIList.AGTWrapupContact, "agent 7", 42, "101;Sale", "", "sessionID=s-1");
        // The parser is handed the encoded text followed by one ETX character, the same framing
        // used again for the second parse below.
        byte[] packet = System.Text.Encoding.UTF8.GetBytes(command.encode() + (char)SocketUtil.ETX);

        Message message = SocketUtil.processPacketReceived(packet);

        Assert.Equal(AgentAPIList.AGTWrapupContact, message.getCommandHeader().getCommandName());
        Assert.Equal(MessageTypeList.C, message.getCommandHeader().getCommandType());
        Assert.Equal("agent 7", message.getCommandHeader().getAgentId());
        Assert.Equal(42, message.getCommandHeader().getPacketID());
        Assert.Equal(new[] { "101;Sale", "", "sessionID=s-1" }, message.getCommandParams());

        // A parameter appended to the parsed message must survive a second encode through
        // getCommandPacket and a second parse.
        message.addParameter(new[] { "more" });
        Message parsed = SocketUtil.processPacketReceived(System.Text.Encoding.UTF8.GetBytes(message.getCommandPacket() + (char)SocketUtil.ETX));
        Assert.Equal(new[] { "101;Sale", "", "sessionID=s-1", "more" }, parsed.getCommandParams());
        Assert.Throws<NullReferenceException>(() => new AgentCommand(AgentAPIList.AGTLogon, "1003", "1003", null).encode());
    }
}
