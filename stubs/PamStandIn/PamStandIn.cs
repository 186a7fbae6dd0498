/*
 * PamStandIn : a plain stand-in for the POM Aggregation Point (PAM) server, which cannot be had here.
 * It lets the SDK's code run: it listens with TLS, answers every command the SDK sends with the data of
 * a small data file (stubs/pam-data.txt), and sends as a notification each event pushed to it.
 * It has no dialer, routing or PAM logic of its own.
 *
 * Start: mono PamStandIn.exe <host> <port> [<data file>]
 * Push : each line on standard input, <agentId> <EventName> <param>|<param>|..., sent as a notification;
 *        an <EventName> that ends in RESP is sent as the response of that command, its first param the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using POMDesktopAPI;

public class PamStandIn
{
    private readonly string host;
    private readonly int port;
    private readonly Dictionary<string, List<string>> data = new Dictionary<string, List<string>>();
    private readonly X509Certificate2 certificate;
    private readonly Dictionary<string, Connection> agentConnections = new Dictionary<string, Connection>();
    private readonly List<Connection> connections = new List<Connection>();
    private readonly Dictionary<string, List<string>> agentNotes = new Dictionary<string, List<string>>();
    private readonly List<string> dncNumbers = new List<string>();
    private TcpListener listener;
    private int nextSessionId = 1;

    public static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: mono PamStandIn.exe <host> <port> [<data file>]");
            Environment.Exit(2);
        }
        PamStandIn pam = new PamStandIn(args[0], int.Parse(args[1]), args.Length > 2 ? args[2] : null);
        pam.Start();
        Console.WriteLine("PAM stand-in listening on " + args[0] + ":" + args[1]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                pam.Push(line);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("PAM stand-in: cannot push '" + line + "': " + e.Message);
            }
        }
        Thread.Sleep(Timeout.Infinite);
    }

    public PamStandIn(string host, int port, string dataFile)
    {
        this.host = host;
        this.port = port;
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string line in File.ReadAllLines(dataFile ?? Path.Combine(folder, "pam-data.txt")))
        {
            int space = line.IndexOf(' ');
            if (line.StartsWith("#") || space < 0)
            {
                continue;
            }
            string key = line.Substring(0, space);
            if (!data.ContainsKey(key))
            {
                data[key] = new List<string>();
            }
            data[key].Add(line.Substring(space + 1));
        }
        certificate = new X509Certificate2(Path.Combine(folder, "localhost.pfx"), "standin");
    }

    public void Start()
    {
        listener = new TcpListener(IPAddress.Parse(host), port);
        listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listener.Start();
        TcpListener current = listener;
        new Thread(() => Accept(current)) { IsBackground = true }.Start();
    }

    /// <summary> Stops listening and closes every connection; Start serves the same port again. </summary>
    public void Stop()
    {
        listener.Stop();
        lock (connections)
        {
            foreach (Connection connection in connections)
            {
                connection.Close();
            }
            connections.Clear();
        }
    }

    /// <summary> Sends "&lt;agentId&gt; &lt;EventName&gt; &lt;param&gt;|&lt;param&gt;|..." as a notification to the agent's connection. </summary>
    public bool Push(string line)
    {
        string[] parts = line.Trim().Split(new char[] { ' ' }, 3);
        Connection connection;
        lock (agentConnections)
        {
            if (parts.Length < 2 || !agentConnections.TryGetValue(parts[0], out connection))
            {
                Console.Error.WriteLine("PAM stand-in: no connection serves agent " + parts[0]);
                return false;
            }
        }
        string[] parameters = parts.Length > 2 ? parts[2].Split('|') : new string[0];
        if (parts[1].EndsWith("RESP"))
        {
            //a response: its first param is the result
            AgentAPIList command = (AgentAPIList)Enum.Parse(typeof(AgentAPIList), parts[1].Substring(0, parts[1].Length - 4));
            connection.Send(command, MessageTypeList.R, parts[0], 999, parameters[0], parameters.Skip(1).ToArray());
            return true;
        }
        AgentAPIList eventName = (AgentAPIList)Enum.Parse(typeof(AgentAPIList), parts[1]);
        connection.Send(eventName, MessageTypeList.N, parts[0], 999, null, parameters);
        return true;
    }

    private List<string> Values(string key)
    {
        return data.ContainsKey(key) ? data[key] : new List<string>();
    }

    private string Value(string key)
    {
        return Values(key).Count > 0 ? Values(key)[0] : "";
    }

    //the value of a "<code> <value>" entry
    private string Lookup(string key, string code)
    {
        foreach (string entry in Values(key))
        {
            if (entry.StartsWith(code + " "))
            {
                return entry.Substring(code.Length + 1);
            }
        }
        return null;
    }

    private void Accept(TcpListener current)
    {
        try
        {
            while (true)
            {
                TcpClient client = current.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception)
        {
            //the listener was stopped
        }
    }

    private void Serve(TcpClient client)
    {
        Connection connection = null;
        try
        {
            SslStream stream = new SslStream(client.GetStream(), false);
            stream.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
            connection = new Connection(client, stream);
            lock (connections)
            {
                connections.Add(connection);
            }
            List<byte> packet = new List<byte>();
            byte[] buffer = new byte[4096];
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    packet.Add(buffer[i]);
                    if (buffer[i] == SocketUtil.ETX)
                    {
                        Message command = SocketUtil.processPacketReceived(packet.ToArray());
                        packet.Clear();
                        if (command != null)
                        {
                            Answer(connection, command);
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            //the connection is closed or broken
        }
        if (connection != null)
        {
            connection.Close();
        }
    }

    private static readonly HashSet<AgentAPIList> sessionLast = new HashSet<AgentAPIList> {
        AgentAPIList.AGTReleaseLine, AgentAPIList.AGTHoldCall, AgentAPIList.AGTUnholdCall, AgentAPIList.AGTGetCompCodes,
        AgentAPIList.AGTWrapupContact, AgentAPIList.AGTConsultCall, AgentAPIList.AGTGetConsultTypes, AgentAPIList.AGTGetConsultDestsForType,
        AgentAPIList.AGTCompleteTransfer, AgentAPIList.AGTCancelConsult, AgentAPIList.AGTStartConf, AgentAPIList.AGTEndConf,
        AgentAPIList.AGTConfChangeOwnership, AgentAPIList.AGTExtendWrapup, AgentAPIList.AGTSendDTMF, AgentAPIList.AGTGetCallbackTypes,
        AgentAPIList.AGTCreateCallback, AgentAPIList.AGTPreviewDial, AgentAPIList.AGTPreviewCancel, AgentAPIList.AGTManualCallConnect,
        AgentAPIList.AGTGetCustomerDetails, AgentAPIList.AGTSetCustomerDetail, AgentAPIList.AGTIsInDNC, AgentAPIList.AGTGetWorkRequestId };

    private void Answer(Connection connection, Message command)
    {
        AgentAPIList name = command.getCommandHeader().getCommandName();
        string agentId = command.getCommandHeader().getAgentId();
        int packetID = command.getCommandHeader().getPacketID();
        string[] args = command.getCommandParams();
        if (name == AgentAPIList.POMClientAlive)
        {
            return;
        }

        string sessionID = "";
        if (sessionLast.Contains(name))
        {
            sessionID = args[args.Length - 1];
        }
        else if (name == AgentAPIList.AGTGetCallbackDestsForType)
        {
            sessionID = args[1];
        }
        List<string> answer = new List<string> { sessionID == "" ? "" : "sessionID=" + sessionID };
        string result = "0";

        switch (name)
        {
            case AgentAPIList.AgentSDKConnected:
                foreach (string agent in args[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Register(agent, connection);
                }
                foreach (string zone in Values("zone"))
                {
                    answer.Add(zone + "=" + host + ":" + port);
                }
                break;
            case AgentAPIList.GetPAMForZone:
                answer.Add(args[0] + "=" + (Values("zone").Contains(args[0]) ? host + ":" + port : ""));
                break;
            case AgentAPIList.GetZoneList:
                foreach (string zone in Values("zone"))
                {
                    answer.Add(zone + ";" + host + ";" + port);
                }
                break;
            case AgentAPIList.AGTGetZoneList:
                answer.AddRange(Values("zone"));
                break;
            case AgentAPIList.GetOrganizationList:
                answer.AddRange(Values("organization"));
                break;
            case AgentAPIList.AGTLogon:
                string password = Lookup("agent", agentId);
                result = password == null ? "2" : password == args[1] ? "0" : "4";
                Register(agentId, connection);
                break;
            case AgentAPIList.AGTStateChange:
                answer.Add(args[0]);
                break;
            case AgentAPIList.AGTReleaseLine:
            case AgentAPIList.AGTPreviewCancel:
            case AgentAPIList.AGTLostNailing:
            case AgentAPIList.AGTExtendWrapup:
                answer.Add(Value("wrapup"));
                break;
            case AgentAPIList.AGTCompleteTransfer:
                answer.Add("true");
                answer.Add(Value("wrapup"));
                break;
            case AgentAPIList.AGTGetCompCodes:
                answer.Add(string.Join(";", Values("compcode")) + ";");
                break;
            case AgentAPIList.AGTGetConsultTypes:
                answer.Add(Value("consulttypes"));
                answer.Add(Value("allowfreeform"));
                break;
            case AgentAPIList.AGTGetConsultDestsForType:
                answer.Add(args[0]);
                answer.Add(string.Join(";", Values("consultdest")) + ";");
                break;
            case AgentAPIList.AGTGetCallbackTypes:
                answer.Add(Value("callbacktypes"));
                answer.Add(Value("callbackexpiry"));
                break;
            case AgentAPIList.AGTGetCallbackDestsForType:
                answer.Add(args[0]);
                answer.Add(string.Join(";", Values("callbackdest")) + ";");
                break;
            case AgentAPIList.AGTGetErrorString:
                string errorString = Lookup("errorstring", args[0]);
                if (errorString == null)
                {
                    result = "1001";
                    break;
                }
                answer.AddRange(errorString.Split('|'));
                break;
            case AgentAPIList.AGTGetErrorInfo:
                string errorInfo = Lookup("errorinfo", args[0].Split(';')[0]);
                answer.Add(errorInfo ?? "");
                result = errorInfo == null ? "1001" : "0";
                break;
            case AgentAPIList.AGTGetCustomerDetails:
                answer.AddRange(Value("customer").Split('|'));
                break;
            case AgentAPIList.AGTGetContactAttributes:
                answer.AddRange(Values("contactattribute"));
                break;
            case AgentAPIList.AGTGetTimezones:
                answer.AddRange(Values("timezone"));
                break;
            case AgentAPIList.AGTGetWorkRequestId:
                answer.Add(Value("workrequest"));
                break;
            case AgentAPIList.AGTAddAgentNote:
                lock (agentNotes)
                {
                    if (!agentNotes.ContainsKey(agentId))
                    {
                        agentNotes[agentId] = new List<string>();
                    }
                    agentNotes[agentId].Add(args[0]);
                }
                break;
            case AgentAPIList.AGTRefreshAgentNotes:
                lock (agentNotes)
                {
                    if (agentNotes.ContainsKey(agentId))
                    {
                        answer.AddRange(agentNotes[agentId]);
                    }
                }
                break;
            case AgentAPIList.AGTAddToDNC:
                lock (dncNumbers)
                {
                    foreach (string attribute in args[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        dncNumbers.Add(attribute.Split('=')[1].Split('~')[0]);
                    }
                }
                break;
            case AgentAPIList.AGTIsInDNC:
                lock (dncNumbers)
                {
                    answer.Add(dncNumbers.Contains(args[0]) ? "true" : "false");
                }
                break;
        }

        connection.Send(name, MessageTypeList.R, agentId, packetID, result, answer.ToArray());

        if (name == AgentAPIList.AGTStateChange)
        {
            connection.Send(AgentAPIList.AGTStateChangedNotify, MessageTypeList.N, agentId, 999, null, new string[] { "", args[0] });
            if (args[0] == "Ready")
            {
                List<string> contact = new List<string> { "sessionID=s" + Interlocked.Increment(ref nextSessionId) };
                contact.AddRange(Value("contact").Split('|'));
                connection.Send(AgentAPIList.AGTCallNotify, MessageTypeList.N, agentId, 999, null, contact.ToArray());
            }
        }
        else if (name == AgentAPIList.AGTSetCustomerDetail)
        {
            connection.Send(AgentAPIList.AGTCustomerDetailsChanged, MessageTypeList.N, agentId, 999, null, new string[] { answer[0], args[0] });
        }
    }

    private void Register(string agentId, Connection connection)
    {
        lock (agentConnections)
        {
            agentConnections[agentId] = connection;
        }
    }

    private class Connection
    {
        private readonly TcpClient client;
        private readonly SslStream stream;

        public Connection(TcpClient client, SslStream stream)
        {
            this.client = client;
            this.stream = stream;
        }

        public void Send(AgentAPIList name, MessageTypeList type, string agentId, int packetID, string result, string[] parameters)
        {
            Message message = new Message(name, type, agentId, packetID);
            message.setResult(result);
            message.addParameter(parameters);
            byte[] packet = Encoding.UTF8.GetBytes(message.getCommandPacket() + (char)SocketUtil.ETX);
            lock (this)
            {
                try
                {
                    stream.Write(packet, 0, packet.Length);
                    stream.Flush();
                }
                catch (Exception)
                {
                    //the connection is closed or broken
                }
            }
        }

        public void Close()
        {
            stream.Close();
            client.Close();
        }
    }
}
