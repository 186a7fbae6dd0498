using POMDesktopAPI;
using Xunit;

public class PacketTests
{
    [Fact]
    public void CommandPacketParsesBackIntoTheSameCommand()
    {
        AgentCommand command = new AgentCommand(AgentAPIList.AGTWrapupContact, "agent 7", 42, "101;Sale", "", "sessionID=s-1");
        byte[] packet = System.Text.Encoding.UTF8.GetBytes(command.encode() + (char)SocketUtil.ETX);

        Message message = SocketUtil.processPacketReceived(packet);

        Assert.Equal(AgentAPIList.AGTWrapupContact, message.getCommandHeader().getCommandName());
        Assert.Equal(MessageTypeList.C, message.getCommandHeader().getCommandType());
        Assert.Equal("agent 7", message.getCommandHeader().getAgentId());
        Assert.Equal(42, message.getCommandHeader().getPacketID());
        Assert.Equal(new[] { "101;Sale", "", "sessionID=s-1" }, message.getCommandParams());
    }
}
