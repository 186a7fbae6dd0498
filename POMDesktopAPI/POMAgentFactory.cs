/*
 * Keeps the process-wide connection state between the desktop library and its PAM servers. init
 * records the configured PAM addresses, opens the first management socket that connects, and binds
 * the internal "-1" agent and the event listener to it. It also starts a keep-alive thread and a
 * pool loop that serves reconnect requests from mgmtQueue. Agents are tracked twice: agentMap maps
 * IDs to handlers and agentSocketMap maps agent objects to sockets. Per-zone sockets are opened on
 * demand from the addresses in zoneIPMap. Every map is null until init succeeds and again after
 * deinit, so most members need init to run first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Collections;
using POMDesktopAPI;

public class POMAgentFactory
{
    /// <summary>
    /// Read only by sendPOMNotAvailableNotificationToPOMProxy, where it decides whether a
    /// not-available message goes to the event listener or to this client's receiver queue.
    /// </summary>
    private static SocketClient sockClient = null;
    /// <summary>
    /// Created by init on the management socket; also used here to inject locally built
    /// POMAvailable and POMNotAvailable messages.
    /// </summary>
    private static AgentEventListener agtEventListener = null;

    /// <summary>
    /// Agent ID to handler; its keys are the list reported to PAM by sendSDKStartedCmdToPAM.
    /// </summary>
    private static Dictionary<string, POMAgentHandlerInterface> agentMap = null;
    /// <summary>
    /// Agent object to its current socket; also the only place agents are looked up by ID, through
    /// a linear scan in getExistingPOMAgent.
    /// </summary>
    private static Dictionary<POMAgent, SocketClient> agentSocketMap = null;
    /// <summary>
    /// Zone name to the socket opened for that zone; a null value here is also what init tests to
    /// decide that initialization has not yet run.
    /// </summary>
    private static Dictionary<string, SocketClient> zoneSocketMap = null;
    /// <summary>
    /// Zone name to PAM address, filled by SetZonePAMMap and read under lockForZoneIPMap.
    /// </summary>
    private static Dictionary<string, PAMSocketInfo> zoneIPMap = null;
    /// <summary>
    /// Guards zoneIPMap; that map itself is not used as the lock object.
    /// </summary>
    private static object lockForZoneIPMap = new object();

    //Library to POM Proxy addresses.
    //Dictionary containing POM IP/Port and corresponting socket connection.
    private static Dictionary<PAMSocketInfo, SocketClient> libUserAddressMap  = null;
    /// <summary>
    /// The agent with ID INTERNAL_CMD_AGENTID; getSocketClientForZone uses it to ask PAM which
    /// server hosts a zone.
    /// </summary>
    private static POMAgent internalCmdAgent = null;
    private static InternalPOMAgentHandler internalAgentHandler = null;

    /// <summary>
    /// Used as the agent ID on management sockets, and with the zone name appended on zone sockets,
    /// e.g. "-1" + "Sales" gives "-1Sales".
    /// </summary>
    internal static string INTERNAL_CMD_AGENTID = "-1";

    internal static Tracer tracer = Tracer.getTracer();

    internal static string DESKTOP_API_INTERNAL_ZONE_NAME = "DesktopAPI@@ZONE";

    /// <summary>
    /// Created lazily by getPOMServer or getExistingPOMServer and shared by every caller.
    /// </summary>
    internal static POMServer pomServer = null;
    private static object objTryConnectingToPOMLock = new Object();

    /// <summary>
    /// Carries "search" and "stop" requests to TryConnectingToPOMThread; addToMgmtQueue and
    /// stopMgmtQueue together keep at most two items queued, so a stop can wait behind one pending
    /// search.
    /// </summary>
    private static ArrayBlockingQueue.BlockingQueue mgmtQueue = new ArrayBlockingQueue.BlockingQueue(2);

    /// <summary>
    /// Started once by init and aborted by deinit, which also resets it to null so a later init
    /// starts a new one.
    /// </summary>
    private static Thread keepSocketAliveThread = null;

    /// <summary>
    /// Read once when the class is initialized, from the assembly this code runs in.
    /// </summary>
    private static System.Version dllVersion = Assembly.GetExecutingAssembly().GetName().Version;

    /// <summary>
    /// Set by the init overloads; the one-argument overload resets it to false.
    /// </summary>
    private static bool verifyTrustedCertificates = false;

    /// <summary>
    /// When true, getSocketClientForZone skips asking PAM for an unknown zone's address and just
    /// returns null.
    /// </summary>
    internal static bool sentPAMForZone = false;


    public static bool IsVerifyTrustedCertificates()
    {
        return verifyTrustedCertificates;
    }

    public static System.Version getDLLVersion()
    {
        return dllVersion;
    }


    //Initialize all the maps.
    public static bool init(PAMSocketInfo[] pamAddress)
    {
        // The flag is reset before the initialized check, so a repeated call still clears a true
        // value set by the other overload.
        tracer.fine("POMAgentFactory::init() - Starting ...");
        verifyTrustedCertificates = false;

        // A non-null zoneSocketMap means init already succeeded; a second call only logs and
        // returns true, without reconnecting.
        if(zoneSocketMap == null)
        {
            // The log4net configuration is read from log4net.xml relative to the current working
            // directory, and is watched for later changes.
            var configFile = new System.IO.FileInfo("log4net.xml");
            log4net.Config.XmlConfigurator.ConfigureAndWatch(configFile);

            // All five maps are created together here and reset together on failure or in deinit,
            // so code can test any one of them to tell whether the factory is initialized.
            zoneSocketMap = new Dictionary<string, SocketClient>();
            agentMap = new Dictionary<string, POMAgentHandlerInterface>();
            agentSocketMap = new Dictionary<POMAgent, SocketClient>();
            zoneIPMap = new Dictionary<string, PAMSocketInfo>();
            libUserAddressMap = new Dictionary<PAMSocketInfo, SocketClient>();

            tracer.fine("POMAgentFactory::init() - Printing libUserAddress Map :");

            // Each address starts with a null socket, and tryConnectingToPOM fills in the first
            // one that connects; a key equal to an earlier one makes Add throw out of init,
            // leaving the maps already created.
            for (int i = 0; i < pamAddress.Length; i++)
            {
                libUserAddressMap.Add(pamAddress[i], null);
                tracer.fine("POMAgentFactory::init() - libUserAddressMap[" + i + "] " + pamAddress[i].ipAddress + ":" + pamAddress[i].port);
            }

            // Addresses are tried in dictionary enumeration order and the loop stops at the first
            // one that connects, so only one management socket exists after init.
            SocketClient sc = POMAgentFactory.tryConnectingToPOM();
            // With no PAM reachable, every map goes back to null so the next init call starts from
            // scratch, and false is returned.
            if (sc == null)
            {
                POMAgentFactory.tracer.error("POMAgentFactory::init() - No PAM's could be connected.");
                libUserAddressMap.Clear();
                libUserAddressMap = null;
                zoneSocketMap = null;
                agentMap = null;
                agentSocketMap = null;
                zoneIPMap = null;
                return false;
            }

            // getPOMAgent needs agentMap and agentSocketMap, so the internal agent can only be
            // created after the maps above exist; an existing "-1" agent is reused, keeping its
            // handler.
            internalCmdAgent = POMAgentFactory.getExistingPOMAgent(INTERNAL_CMD_AGENTID);
            if (internalCmdAgent == null)
            {
                internalAgentHandler = new InternalPOMAgentHandler();
                internalCmdAgent = POMAgentFactory.getPOMAgent(INTERNAL_CMD_AGENTID, internalAgentHandler);
            }

            // Binding the socket after creation matters because getPOMAgent always creates agents
            // with a null socket.
            internalCmdAgent.setSocketClient(sc);
            POMAgentFactory.setInternalCommunicationAgent(internalCmdAgent);

            // The listener reads events from the same management socket the internal agent sends
            // on.
            agtEventListener = new AgentEventListener(sc);
            agtEventListener.RunThread();

            // The thread reference survives a failed init but is cleared by deinit, so normally
            // only one keep-alive loop runs.
            if (keepSocketAliveThread == null)
            {
                keepSocketAliveThread = new Thread(POMAgentFactory.KeepClientSocketAliveThread);
                keepSocketAliveThread.Start();
            }

            // Runs the loop that waits for "search" or "stop" in mgmtQueue; deinit ends it by
            // queueing "stop".
            ThreadPool.QueueUserWorkItem(TryConnectingToPOMThread);
            POMAgentFactory.tracer.fine("POMAgentFactory::init() DONE");
        }
        else
        {
            POMAgentFactory.tracer.error("POMAgentFactory::init() ALREADY DONE.");
        }
        // True is returned both for a fresh initialization and for an already-initialized factory.
        return true;
    }

    //Initialize all the maps.
    public static bool init(PAMSocketInfo[] pamAddress, bool verifyTrustedCertificates)
    {
        tracer.fine("POMAgentFactory::init() - Starting ...");

        // The field is assigned before the initialized check, so a repeated call with a different
        // value changes what IsVerifyTrustedCertificates reports even though nothing else is
        // redone.
        POMAgentFactory.verifyTrustedCertificates = verifyTrustedCertificates;

        // From here on the steps match the one-argument overload: create the maps, connect to the
        // first reachable PAM, bind the internal agent and listener, and start the background
        // threads.
        if (zoneSocketMap == null)
        {

            var configFile = new System.IO.FileInfo("log4net.xml");
            log4net.Config.XmlConfigurator.ConfigureAndWatch(configFile);

            // Logged only inside the first-time branch; repeated calls change the flag silently.
            POMAgentFactory.tracer.fine("POMAgentFactory::init() verifyTrustedCertificates - " + verifyTrustedCertificates.ToString());

            zoneSocketMap = new Dictionary<string, SocketClient>();
            agentMap = new Dictionary<string, POMAgentHandlerInterface>();
            agentSocketMap = new Dictionary<POMAgent, SocketClient>();
            zoneIPMap = new Dictionary<string, PAMSocketInfo>();
            libUserAddressMap = new Dictionary<PAMSocketInfo, SocketClient>();

            tracer.fine("POMAgentFactory::init() - Printing libUserAddress Map :");

            for (int i = 0; i < pamAddress.Length; i++)
            {
                libUserAddressMap.Add(pamAddress[i], null);
                tracer.fine("POMAgentFactory::init() - libUserAddressMap[" + i + "] " + pamAddress[i].ipAddress + ":" + pamAddress[i].port);
            }

            // A null result means no configured address accepted a connection; the maps are reset
            // so init can be called again.
            SocketClient sc = POMAgentFactory.tryConnectingToPOM();
            if (sc == null)
            {
                POMAgentFactory.tracer.error("POMAgentFactory::init() - No PAM's could be connected.");
                libUserAddressMap.Clear();
                libUserAddressMap = null;
                zoneSocketMap = null;
                agentMap = null;
                agentSocketMap = null;
                zoneIPMap = null;
                return false;
            }

            // The existing "-1" agent, if any, keeps its handler; otherwise a fresh
            // InternalPOMAgentHandler is created for it.
            internalCmdAgent = POMAgentFactory.getExistingPOMAgent(INTERNAL_CMD_AGENTID);
            if (internalCmdAgent == null)
            {
                internalAgentHandler = new InternalPOMAgentHandler();
                internalCmdAgent = POMAgentFactory.getPOMAgent(INTERNAL_CMD_AGENTID, internalAgentHandler);
            }

            internalCmdAgent.setSocketClient(sc);
            POMAgentFactory.setInternalCommunicationAgent(internalCmdAgent);

            agtEventListener = new AgentEventListener(sc);
            agtEventListener.RunThread();

            // The same keep-alive thread is shared by both overloads, so only the first successful
            // init starts it.
            if (keepSocketAliveThread == null)
            {
                keepSocketAliveThread = new Thread(POMAgentFactory.KeepClientSocketAliveThread);
                keepSocketAliveThread.Start();
            }

            ThreadPool.QueueUserWorkItem(TryConnectingToPOMThread);
            POMAgentFactory.tracer.fine("POMAgentFactory::init() DONE");
        }
        else
        {
            POMAgentFactory.tracer.error("POMAgentFactory::init() ALREADY DONE.");
        }
        return true;
    }

    public static bool deinit()
    {
        POMAgentFactory.tracer.fine("POMAgentFactory::deinit() Starting");
        POMAgentFactory.tracer.fine("POMAgentFactory::deinit() Killing TryConnectingToPOM thread first.");
        // The stop request goes in first so the pool loop does not start a new management
        // connection while sockets are being shut down below.
        stopMgmtQueue();

        POMAgentFactory.tracer.fine("POMAgentFactory::deinit() First killing socket related threads.");
        SocketClient socketClient = null;
        try
        {
            // Only management sockets that connected have a non-null value; addresses that never
            // connected are skipped.
            if (libUserAddressMap != null)
            {
                foreach (KeyValuePair<PAMSocketInfo, SocketClient> pair in libUserAddressMap)
                {
                    if (pair.Value != null)
                    {
                        socketClient = pair.Value;
                        if (socketClient != null)
                        {
                            socketClient.StopSocketClient();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("POMAgentFactory::deinit() Exception while stopping libUserAddressMap socketclient.");
            POMAgentFactory.tracer.error("POMAgentFactory::deinit() Exception " + ex.Message);
            POMAgentFactory.tracer.error("POMAgentFactory::deinit() Exception " + ex.StackTrace);
        }

        // Each map is stopped in its own try block, so an exception while stopping management
        // sockets does not prevent zone sockets from being stopped.
        try
        {
            if (zoneSocketMap != null)
            {
                foreach (KeyValuePair<string, SocketClient> pair in zoneSocketMap)
                {
                    if (pair.Key != null && pair.Value != null)
                    {
                        socketClient = pair.Value;
                        if (socketClient != null)
                        {
                            socketClient.StopSocketClient();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("POMAgentFactory::deinit() Exception while stopping zoneSocketMap socketclient.");
            POMAgentFactory.tracer.error("POMAgentFactory::deinit() Exception " + ex.Message);
            POMAgentFactory.tracer.error("POMAgentFactory::deinit() Exception " + ex.StackTrace);
        }

        POMAgentFactory.tracer.fine("POMAgentFactory::deinit() Now killing AgentEventListener.");
        // The listener is stopped after its sockets, and is skipped when init never reached the
        // point of creating it.
        if (agtEventListener != null)
        {
            agtEventListener.StopAgentEventListener();
        }
        POMAgentFactory.tracer.fine("POMAgentFactory::deinit() What about ThreadPool. No idea what to do about it.");
        
        if (keepSocketAliveThread != null)
        {
            // The keep-alive loop spends most of its time in its 30 s sleep, so Abort usually
            // lands there.
            keepSocketAliveThread.Abort();
        }        
        // Clearing zoneSocketMap is what allows a later init to run again; internalAgentHandler,
        // pomServer and sentPAMForZone are left as they are.
        zoneSocketMap = null;
        agentMap = null;
        agentSocketMap = null;
        zoneIPMap = null;
        libUserAddressMap = null;
        internalCmdAgent = null;
        agtEventListener = null;
        keepSocketAliveThread = null;
        // True is returned even when stopping a socket threw, since those exceptions are only
        // logged.
        return true;
    }

    private static SocketClient tryConnectingToPOM()
    {
        // Stays null if the map is empty or no address connects, which is what init and the pool
        // loop treat as failure.
        SocketClient newSocketClient = null;

        // Entries that already hold a socket are tried again too, and a new client that connects
        // replaces the stored one.
        foreach(KeyValuePair<PAMSocketInfo, SocketClient> pair in libUserAddressMap)
        {
            PAMSocketInfo pamAddress = pair.Key;
                
            // Every management connection is opened under the zone name "Default", whatever zones
            // the agents use.
            newSocketClient = new SocketClient(pamAddress.ipAddress, pamAddress.port, "Default", true);

            POMAgentFactory.tracer.fine("POMAgentFactory::tryConnectingToPOM() HARDCODING - sending Default as the hard coded value for zone name. Invoking connectToServer");
            // The connection is opened as the internal agent "-1", so PAM sees it as the
            // management socket.
            if (newSocketClient.connectToServer(true, INTERNAL_CMD_AGENTID))
            {
                try
                {
                    // The write is locked because the keep-alive thread walks this map while
                    // holding the same lock.
                    lock (libUserAddressMap)
                    {
                        libUserAddressMap[pamAddress] = newSocketClient;
                    }
                    // The first success ends the search; later addresses are not attempted.
                    break;
                }
                catch (Exception)
                {
                    POMAgentFactory.tracer.error("POMAgentFactory::tryConnectingToPOM() Exception .... unable to add sc to libUserAddressMap");
                    break;
                }
            }
            else
            {
                // A client that failed to connect is stopped before moving on, so it holds no
                // resources for the next attempt.
                newSocketClient.StopSocketClient();
                newSocketClient = null;
            }
        }

        return newSocketClient;
    }

    internal static void findNewPAMForZone(string zoneName)
    {
        // getExistingPOMServer creates a server without a handler if none exists yet, so this call
        // does not fail before getPOMServer is used.
        POMServer server = POMAgentFactory.getExistingPOMServer();
        string isSocketConnected = server.GetPAMForZone(zoneName);
        POMAgentFactory.tracer.fine("POMAgentFactory::findNewPAMForZone() isConnected = "+isSocketConnected);
        // Per the trace text, a "0" result means the management socket is still connected and
        // nothing more is needed; any other string queues a reconnect search.
        if (string.Compare(isSocketConnected, "0") == 0)
        {
            POMAgentFactory.tracer.finest("POMAgentFactory::findNewPAMForZone() Mgmt socket is connected.");
            return;
        }
        else
        {
            POMAgentFactory.tracer.finest("POMAgentFactory::findNewPAMForZone() Mgmt socket is down, so invoking TryConnectingToPOM");

            addToMgmtQueue();
        }

       
    }

    //Thread that tries connecting to POM.
    public static void TryConnectingToPOMThread(Object state)
    {
        try
        {
            // Naming can fail for a pool thread that was named on an earlier use, so that error is
            // ignored.
            Thread.CurrentThread.Name = "TryConnectingToPOMThread" + Thread.CurrentThread.ManagedThreadId.ToString();
        }
        catch (InvalidOperationException)
        {
            //a thread pool thread can be named only once
        }

        POMAgentFactory.tracer.fine("POMAgentFactory::TryConnectingToPOMThread() TryConnectingToPOMThread starting ....");
        bool killthread = false;
        // The loop polls every 100 ms rather than blocking on the queue, and ends only after it
        // takes an item other than "search".
        while (!killthread)
        {
            // The count is checked before taking the lock, and the item is removed under the same
            // lock that addToMgmtQueue and stopMgmtQueue use, so those checks see a consistent
            // count.
            if (mgmtQueue.Count > 0)
            {
                POMAgentFactory.tracer.fine("POMAgentFactory::TryConnectingToPOMThread() mgmtQueue.Count = "+mgmtQueue.Count);
                // Lock the queue before accessing it.
                lock (mgmtQueue)
                {
                    POMAgentFactory.tracer.fine("POMAgentFactory::TryConnectingToPOMThread() Found item in mgmtQueue");
                    // Remove the item from the Queue. 
                    // Although BlockingQueue.Dequeue is thread safe, locking here helps us with other operations at the same time such as asserting and clearingF
                    string packetInMemory = (string)mgmtQueue.AgentDequeue();
                    // A search reconnects through tryConnectingToPOM; its result is not used here
                    // because a success is already stored in libUserAddressMap.
                    if (string.Compare(packetInMemory, "search") == 0)
                    {
                        POMAgentFactory.tracer.fine("POMAgentFactory::TryConnectingToPOMThread() search item in mgmtQueue");
                        tryConnectingToPOM();
                    }
                    else
                    {
                        POMAgentFactory.tracer.fine("POMAgentFactory::TryConnectingToPOMThread() stop item in mgmtQueue");
                        // Any item other than "search", normally the "stop" from deinit, ends the
                        // loop.
                        killthread = true;
                    }
                }
            }
            // The sleep runs on every pass, including the one that took the stop item, so the
            // thread exits about 100 ms after seeing it.
            Thread.Sleep(100);
        }
        POMAgentFactory.tracer.fine("POMAgentFactory::TryConnectingToPOMThread() TryConnectingToPOMThread ending ....");
    }

    private static POMAgent getInternalCmdAgent()
    {
        return internalCmdAgent;
    }

    /// <summary>
    /// Only init calls this, right after binding the management socket to the agent.
    /// </summary>
    private static void setInternalCommunicationAgent(POMAgent pomAgt)
    {
        internalCmdAgent = pomAgt;
    }

    internal static void sendSDKStartedCmdToPAM(SocketClient sc, string agentID)
    {
        // The list is a snapshot of agentMap keys, or null before init, in which case nothing at
        // all is sent.
        ICollection currentlyManagedAgentList = getListOfCurrentlyManagedAgents();
        string agentListString = "";

        POMAgentFactory.tracer.fine("POMAgentFactory::sendSDKStartedCmdToPAM()");


        if (currentlyManagedAgentList != null)
        {
            System.Collections.IEnumerator agentEnumerator = currentlyManagedAgentList.GetEnumerator();
            while (agentEnumerator.MoveNext())
            {
                // Each ID is prefixed with the delimiter, so IDs "-1" and "7" become delimiter,
                // "-1", delimiter, "7", and the string starts with a delimiter; no agents gives an
                // empty string.
                agentListString = agentListString + SocketUtil.responseItemDelimeter + agentEnumerator.Current;
            }

            try
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::sendSDKStartedCmdToPAM() agentListString = " + agentListString);

                // The agent named by agentID, for example the internal "-1" agent, carries the
                // notification; it is created on demand if missing.
                POMAgent pomAgent = getExistingPOMAgent(agentID);

                if (pomAgent == null)
                {
                    // A single InternalPOMAgentHandler instance is shared by every agent created
                    // on this path and by init.
                    if (internalAgentHandler == null)
                    {
                        POMAgentFactory.tracer.finest("POMAgentFactory::sendSDKStartedCmdToPAM() created new InternalAgentHandler");
                        internalAgentHandler = new InternalPOMAgentHandler();
                    }
                    // getPOMAgent creates the agent with a null socket; the socket is attached
                    // below or inside AgentSDKConnected.
                    pomAgent = getPOMAgent(agentID, internalAgentHandler);
                }

                // Without a socket from the caller, the first connected management socket is used
                // and recorded for this agent in agentSocketMap.
                if(sc == null)
                {
                    foreach (KeyValuePair<PAMSocketInfo, SocketClient> pair in libUserAddressMap)
                    {
                        if (pair.Value != null)
                        {
                            sc = pair.Value;
                            lock (agentSocketMap)
                            {
                                agentSocketMap[pomAgent] = sc;
                            }
                            break;
                        }
                    }
                }                

                // With no connected management socket, the null is only logged and still passed to
                // AgentSDKConnected.
                if(sc == null)
                {
                    POMAgentFactory.tracer.error("POMAgentFactory::sendSDKStartedCmdToPAM() sc is still null for " + pomAgent.getAgentID());
                }

                pomAgent.AgentSDKConnected(sc, agentListString);
            }
            catch (Exception ex)
            {
                POMAgentFactory.tracer.error("Message : " + ex.Message);
                POMAgentFactory.tracer.error("Stack trace : " + ex.StackTrace);
            }
        }
    }

    internal static void sendPOMAvailableNotificationToPOMProxy(SocketClient sc, int packID, string agtID)
    {
        try
        {
            POMAgentFactory.tracer.fine("POMAgentFactory::sendPOMAvailableNotificationToPOMProxy() for " + agtID);
            // Only sockets registered for a zone qualify; management sockets get no POMAvailable
            // here, and a null zoneSocketMap throws into the catch below.
            if (zoneSocketMap.ContainsValue(sc))
            {
                if (agentSocketMap != null)
                {
                    lock (agentSocketMap)
                    {
                        // Exactly one message is built, for the first agent that both uses this
                        // socket and has the requested ID.
                        foreach (POMAgent agent in agentSocketMap.Keys)
                        {
                            if (agent.getSocketClient() != null && agent.getSocketClient().Equals(sc) && agent.getAgentID().Equals(agtID))
                            {
                                Message message = new Message(AgentAPIList.POMAvailable, MessageTypeList.N, agent.getAgentID());
                                message.setParameterCount(0);
                                string[] commandParams = new string[AgentEventListener.MAX_FEEDBACK_VALUES];
                                message.setCommandParams(commandParams);

                                // Unlike the not-available path, this header carries packID so the
                                // notification can be matched to the packet that triggered it.
                                MessageHeader mHeader = new MessageHeader(AgentAPIList.POMAvailable, MessageTypeList.N, agent.getAgentID(), packID);
                                message.setCommandHeader(mHeader);

                                message.setResult(SDKReturnCodes.SUCCESS.ToString());
                                // The message is built locally and handed to the listener's
                                // internal-event path rather than read from the socket.
                                agtEventListener.processInternalEvent(message);
                                break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("Message : " + ex.Message);
            POMAgentFactory.tracer.error("Stack Trace : " + ex.StackTrace);
        }
    }

    internal static void sendPOMNotAvailableNotificationToPOMProxy(SocketClient sc)
    {
        try
        {
            POMAgentFactory.tracer.fine("POMAgentFactory::sendPOMNotAvailableNotificationToPOMProxy()");
            // As with the available notice, only zone sockets are considered.
            if (zoneSocketMap.ContainsValue(sc))
            {
                if (agentSocketMap != null)
                {
                    lock (agentSocketMap)
                    {
                        // Every agent bound to this socket gets its own message, and the per-agent
                        // try means one failing agent does not stop the others.
                        foreach (POMAgent agent in agentSocketMap.Keys)
                        {
                            POMAgentFactory.tracer.finest("agent.getSocketClient() " + agent.getSocketClient());
                            POMAgentFactory.tracer.finest("agent " + agent.getAgentID());
                            try
                            {
                                if (agent.getSocketClient() != null && agent.getSocketClient().Equals(sc))
                                {
                                    string[] commandParams = new string[AgentEventListener.MAX_FEEDBACK_VALUES];


                                    Message mssg = new Message(AgentAPIList.POMNotAvailable, MessageTypeList.N, agent.getAgentID());
                                    mssg.setParameterCount(0);
                                    mssg.setCommandParams(commandParams);
                                    MessageHeader mHeader = new MessageHeader(AgentAPIList.POMNotAvailable, MessageTypeList.N, agent.getAgentID());
                                    mssg.setCommandHeader(mHeader);
                                    // The result is POM_NOT_AVAILABLE rather than SUCCESS, which
                                    // separates this message from the POMAvailable one.
                                    mssg.setResult(SDKReturnCodes.POM_NOT_AVAILABLE.ToString());

                                    // Delivery depends on sockClient. When it is null, the
                                    // listener gets the message. When it is set and has a receiver
                                    // queue, the message is enqueued there instead. When it is set
                                    // but has no queue, the listener gets it and the enqueue that
                                    // follows throws into the per-agent catch.
                                    if (sockClient == null)
                                    {
                                        POMAgentFactory.tracer.finest("POMAgentFactory::sendPOMNotAvailableNotificationToPOMProxy() sockClient = " + sockClient);
                                        agtEventListener.processInternalEvent(mssg);
                                    }
                                    else if (sockClient.getReceiverQueue() == null)
                                    {
                                        POMAgentFactory.tracer.finest("POMAgentFactory::sendPOMNotAvailableNotificationToPOMProxy() sockClient.getReceiverQueue = " );
                                        agtEventListener.processInternalEvent(mssg);
                                    }

                                    if (sockClient != null)
                                    {
                                        sockClient.getReceiverQueue().AgentEnqueue(mssg);
                                    }
                                }
                            }
                            catch (Exception ex1)
                            {
                                POMAgentFactory.tracer.finest("POMAgentFactory::sendPOMNotAvailableNotificationToPOMProxy() : handled the exception " + ex1.Message);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("Message : " + ex.Message);
            POMAgentFactory.tracer.error("Stack Trace : " + ex.StackTrace);
        }
    }

    internal static void sendErrorCommandResponseToPOMProxy(SocketClient sc, Message errorResponse)
    {
        try
        {
            POMAgentFactory.tracer.finest("POMAgentFactory::sendErrorCommandResponseToPOMProxy()");
            // The socket argument is not used; the response goes into the listener's queue through
            // its static method.
            AgentEventListener.addPacketToQueue(errorResponse);
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("Message : " + ex.Message);
            POMAgentFactory.tracer.error("Stack Trace : " + ex.StackTrace);
        }
    }

    /**
     * This function updates the agentSocketMap with the socket connection for the agent.
     * 
     * @param agent
     * @param sc
     * 
     */
    internal static void UpdateAgentSocketMap(POMAgent agent, SocketClient sc)
    {
        try
        {
            // Indexer assignment inserts the agent or replaces its socket; before init the map is
            // null, so lock throws and the error is only logged.
            lock (agentSocketMap)
            {
                agentSocketMap[agent] = sc;        
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("UpdateAgentSocketMap- Message : " + ex.Message);
            POMAgentFactory.tracer.error("UpdateAgentSocketMap- Stack Trace : " + ex.StackTrace);
        }
    }

    /// <summary>
    /// Returns the socket for a zone, opening and registering a new connection when only the zone's
    /// PAM address is known. When even the address is unknown, it asks PAM for it and returns null,
    /// so callers must retry after SetZonePAMMap has filled zoneIPMap.
    /// </summary>
    internal static SocketClient getSocketClientForZone(string zoneName, bool exitIfCannotConnectFlag)
    {
        POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() for zone  : " + zoneName + " exitIfCannotConnectFlag = " + exitIfCannotConnectFlag);
        SocketClient sc = null;
        try
        {
            // A zone that already has a socket is returned as is, whether or not that socket is
            // currently connected.
            zoneSocketMap.TryGetValue(zoneName, out sc);
            if (sc == null)
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() zoneSocketMap does not contain : " + zoneName);
                if (zoneIPMap.ContainsKey(zoneName))
                {
                    POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() zoneIPMap contains : " + zoneName);
                    PAMSocketInfo socketInfo = null;

                    // The scan keeps the last key that compares equal to zoneName, using a
                    // culture-sensitive string comparison.
                    lock (lockForZoneIPMap)
                    {
                        foreach (KeyValuePair<string, PAMSocketInfo> pair in zoneIPMap)
                        {
                            if (pair.Key.CompareTo(zoneName) == 0)
                            {
                                socketInfo = pair.Value;
                            }
                        }
                    }
                    // sc is still null at this point, so this branch is always taken.
                    if (sc == null)
                    {
                        sc = new SocketClient(socketInfo.ipAddress, socketInfo.port, zoneName, exitIfCannotConnectFlag);

                        try
                        {

                            // The socket is registered before connecting, so concurrent lookups
                            // for this zone find it instead of opening a second one;
                            // AddToZoneSocketMap logs and absorbs its own errors.
                            AddToZoneSocketMap(zoneName, sc);
                        }
                        catch (Exception ex)
                        {
                            POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Stack Trace :" + ex.Message);
                            POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Stack Trace :" + ex.StackTrace);
                            RemoveFromZoneSocketMap(sc, zoneName);
                        }

                        POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Adding zoneName to sc map even without connecting. Is this right ?? for " + zoneName);
                        POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Invoking connectToServer");
                        // Retry is turned off for this first connect so that a failure comes back
                        // right away; it is turned back on below once the connection stands.
                        sc.setRetry(false);
                        // The agent ID is "-1" plus the zone name, the same form
                        // KeepClientSocketAliveThread uses for its keep-alives on zone sockets.
                        if (sc.connectToServer(true, INTERNAL_CMD_AGENTID + zoneName))
                        {
                            POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Trying to kill any management socket connection.");
                            // Both outcomes of this check leave the management socket open; only a
                            // trace line is written.
                            if (internalCmdAgent.getSocketClient() != null)
                            {                                
                                POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() NOT shutting down socket connection for -1");
                            }
                        }
                        else
                        {
                            // On failure the socket is unregistered and stopped, and null is
                            // returned, so the next call starts a fresh attempt.
                            RemoveFromZoneSocketMap(sc, zoneName);
                            POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Stopping socket client");
                            sc.StopSocketClient();
                            sc = null;
                        }

                        if (sc != null)
                        {
                            sc.setRetry(true);
                        }
                        
                    }
                }
                else
                {
                    // Unknown zone: a connected management socket asks PAM for the zone's address
                    // through the internal agent; otherwise a reconnect search is queued first.
                    if (sentPAMForZone == false)
                    {
                        POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() zoneIPMap does not contain : " + zoneName);
                        SocketClient mgmtSock = GetMgmtSocketClient();

                        if (mgmtSock != null && mgmtSock.IsConnected())
                        {
                            internalCmdAgent.GetPAMForZone(zoneName);
                        }
                        else
                        {
                            POMAgentFactory.tracer.finest("POMAgentFactory::getSocketClientForZone() Adding to search management socket");
                            addToMgmtQueue();
                        }
                        // Null is returned on both paths because the address arrives
                        // asynchronously.
                        return null;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Retry is re-enabled on a socket caught mid-setup before the reference is dropped,
            // and the caller gets null.
            if (sc != null)
            {
                sc.setRetry(true);
            }
            sc = null;
            POMAgentFactory.tracer.error("Message : " + ex.Message);
            POMAgentFactory.tracer.error("Stack Trace : " + ex.StackTrace);
        }

        POMAgentFactory.tracer.finest("getSocketClientForAgent() - sc = " + sc);
        return sc;
    }

    internal static SocketClient GetMgmtSocketClient()
    {
        POMAgentFactory.tracer.finest("POMAgentFactory::GetMgmtSocketClient()");
        SocketClient sc = null;
        //Get the 1st one thats not null.
        try
        {
            // The first non-null value in enumeration order wins; before init the map is null, and
            // the exception is caught so null comes back.
            foreach (SocketClient item in libUserAddressMap.Values)
            {
                if (item != null)
                {
                    sc = item;
                    break;
                }
            }
        }
        catch (Exception)
        {
            POMAgentFactory.tracer.finest("Errors in GetMgmtSocketClient");
        }

        return sc;
    }

    internal static void AddToZoneSocketMap(string zoneName, SocketClient sc)
    {
        lock (zoneSocketMap)
        {
            POMAgentFactory.tracer.fine("POMAgentFactory::AddToZoneSocketMap() - Adding zone - " + zoneName);
            try
            {

                // A zone that is already present makes Add throw; the existing socket stays in
                // place and the exception is only logged, not passed to the caller.
                zoneSocketMap.Add(zoneName, sc);
            }
            catch (Exception ex)
            {
                POMAgentFactory.tracer.error("POMAgentFactory::AddToZoneSocketMap() - Exception message - " + ex.Message);
                POMAgentFactory.tracer.error("POMAgentFactory::AddToZoneSocketMap() - Exception stack trace - " + ex.StackTrace);
            }
        }
    }


    internal static SocketClient GetSocketClientForZoneName(string zoneName)
    {
        POMAgentFactory.tracer.finest("POMAgentFactory::GetSocketClientForZoneName() - " + zoneName);
        SocketClient sc = null;
        // The lookup is done under the zoneSocketMap lock that add and remove also take.
        lock (zoneSocketMap)
        {
            if (zoneSocketMap.ContainsKey(zoneName))
            {
                sc = zoneSocketMap[zoneName];
                POMAgentFactory.tracer.finest("POMAgentFactory::GetSocketClientForZoneName() - Found socketClient.");
            }
        }
        return sc;
    }

    internal static void RemoveFromZoneSocketMap(SocketClient socketClient, string zoneName)
    {
        lock (zoneSocketMap)
        {
            POMAgentFactory.tracer.fine("POMAgentFactory::RemoveFromZoneSocketMap() - zone - " + zoneName);
            try
            {
                // The check asks whether socketClient is stored under any zone, while the removal
                // goes by zoneName alone.
                if (zoneSocketMap.ContainsValue(socketClient))
                {
                    POMAgentFactory.tracer.error("POMAgentFactory::RemoveFromZoneSocketMap() - contains SocketClient " + socketClient.pamAddress.ipAddress + ":" + socketClient.pamAddress.port + " in the map - " + zoneName);
                    // Removing a zone that is not present returns false rather than throwing; that
                    // case is only logged.
                    bool responseFlag = zoneSocketMap.Remove(zoneName);
                    if (responseFlag == false)
                    {
                        POMAgentFactory.tracer.error("POMAgentFactory::RemoveFromZoneSocketMap() - zone cannot be removed as it is not there in the map - " + zoneName);
                    }
                }
            }
            catch (Exception ex)
            {
                POMAgentFactory.tracer.error("POMAgentFactory::RemoveFromZoneSocketMap() - Exception - " + ex.Message);
                POMAgentFactory.tracer.error("POMAgentFactory::RemoveFromZoneSocketMap() - Exception - " + ex.StackTrace);
            }
        }
    }


    internal static void ModifyPOMAgentToSocketClientMapping(string zone)
    {
        POMAgentFactory.tracer.finest("POMAgentFactory::ModifyPOMAgentToSocketClientMapping()");
        // The lock order here is zoneSocketMap then agentSocketMap, so every agent of the zone is
        // moved to the zone's current socket in one step.
        lock (zoneSocketMap)
        {
            if (zoneSocketMap.ContainsKey(zone))
            {
                SocketClient sc = zoneSocketMap[zone];
                if (agentSocketMap != null)
                {
                    lock (agentSocketMap)
                    {
                        foreach (POMAgent agent in agentSocketMap.Keys)
                        {
                            // Agents are matched by their zoneName field, and both the agent's own
                            // socket and its entry in agentSocketMap are updated, so the two
                            // agree.
                            if (agent.zoneName.Equals(zone))
                            {
                                POMAgentFactory.tracer.finest("POMAgentFactory::ModifyPOMAgentToSocketClientMapping() Changing socketClient for agent " + agent.getAgentID());
                                agent.setSocketClient(sc);
                                agentSocketMap[agent] = sc;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The local variable shadows the static field of the same name and is always null, so every
    /// agent starts without a socket until setSocketClient or UpdateAgentSocketMap is called.
    /// </summary>
    public static POMAgent getPOMAgent(string id, POMAgentHandlerInterface pAgtHdlrInt) {
        SocketClient sockClient = null;
        POMAgentFactory.tracer.finest("POMAgentFactory::getPOMAgent() - id: " + id);

        // Reusing an ID replaces the agent: the old object is dropped from agentSocketMap and its
        // handler from agentMap before the new pair is added; before init agentMap is null and
        // this line throws to the caller.
        if (agentMap.ContainsKey(id)) {
            POMAgent exAgnt = getExistingPOMAgent(id);
            if (exAgnt != null) {
                if (agentSocketMap.ContainsKey(exAgnt)) {
                    lock (agentSocketMap) {
                        agentSocketMap.Remove(exAgnt);
                    }
                    POMAgentFactory.tracer.finest("POMAgentFactory::getPOMAgent() Removed existing agent.");
                }
            }

            lock (agentMap)
            {
                agentMap.Remove(id);
            }
        }
        
        // A new POMAgent object is created even for a known ID, so callers must use the returned
        // object rather than one they held before.
        POMAgent agent = new POMAgent(id, sockClient);
        lock (agentMap)
        {
            agentMap.Add(id, pAgtHdlrInt);
        }

        lock (agentSocketMap)
        {
            // Add (not the indexer) is safe from duplicates here only because any older agent with
            // this ID was removed above.
            agentSocketMap.Add(agent,sockClient);
        }

        return agent;
    }

    /// <summary>
    /// Reuses the shared server and replaces its handler on every call, so the last handler passed
    /// in wins.
    /// </summary>
    public static POMServer getPOMServer(POMServerHandlerInterface pServerHdlrIntf)
    {
        if (pomServer == null)
        {
            pomServer = new POMServer();
        }
        pomServer.SetHandler(pServerHdlrIntf);
        return pomServer;
    }

    /// <summary>
    /// Creates the shared server with no handler if getPOMServer has not been called yet.
    /// </summary>
    public static POMServer getExistingPOMServer()
    {
        if(pomServer == null) {
            pomServer = new POMServer();
        }
        return pomServer;
    }

    internal static POMAgent getExistingPOMAgent(string id) {
        POMAgent exAgent = null;
        POMAgentFactory.tracer.finest("getExistingPOMAgent");

        try {
            // Before init or after deinit this returns null instead of throwing.
            if (agentSocketMap == null)
            {
                POMAgentFactory.tracer.finest("getExistingPOMAgent agentSocketMap == NULL !!!!!!!!!!");
            }
            else
            {
                // The lock covers the whole scan; IDs are compared with culture-sensitive
                // String.Compare, and the first match is returned.
                lock (agentSocketMap)
                foreach (KeyValuePair<POMAgent, SocketClient> pair in agentSocketMap)
                {
                    try {
                        if (String.Compare(pair.Key.getAgentID(), id) == 0)
                        {
                            exAgent = pair.Key;
                            break;
                        }
                    } catch (Exception ex1)
                    {
                        POMAgentFactory.tracer.error("getExistingPOMAgent Exception in ex (Message) "+ex1.Message);
                        POMAgentFactory.tracer.error("getExistingPOMAgent Exception in ex (StackTrace) "+ex1.StackTrace);
                    }
                }
            }
        } catch (Exception ex) {
            POMAgentFactory.tracer.error("getExistingPOMAgent() - Exception (Message)  " + ex.Message);
            POMAgentFactory.tracer.error("getExistingPOMAgent() - Exception (StackTrace) " + ex.StackTrace);
        }
        if (exAgent != null) {
            POMAgentFactory.tracer.finest("getExistingPOMAgent() - Sending agent " + exAgent.getAgentID());
        } else {
            POMAgentFactory.tracer.finest("getExistingPOMAgent() - agent not found for " + id);
        }


        return exAgent;
    }

    public static bool removePOMAgent(string id) {
        try {
            // With no agent for this ID, exAgnt is null and Dictionary.Remove throws
            // ArgumentNullException; the catch then returns false and agentMap keeps its entry.
            POMAgent exAgnt = getExistingPOMAgent(id);
            lock (agentSocketMap)
            {
                agentSocketMap.Remove(exAgnt);
            }
            object removedAgent;
            lock (agentMap)
            {
                // Remove returns a bool, which is boxed into removedAgent and so is never null;
                // once this line is reached the method returns true even if the ID was absent.
                removedAgent = agentMap.Remove(id);
            }
            POMAgentFactory.tracer.finest("removePOMAgent() - removing agent " + id + " object : " + removedAgent);
            if(removedAgent == null) {
                return false;
            }
            return true;
        } catch (Exception ex) {
            POMAgentFactory.tracer.error("removePOMAgent() - Exception (Message) : for agent " + id + " : " + ex.Message);
            POMAgentFactory.tracer.error("removePOMAgent() - Exception (StackTrace) : for agent " + id + " : " + ex.StackTrace);
        }
        return false;
    }

    internal static ICollection getListOfCurrentlyManagedAgents() {
        ICollection IDList = null;

        if (agentMap != null) {
            lock (agentMap)
            {
                // A copy of the keys is returned, so callers can enumerate it while other threads
                // add or remove agents.
                IDList = new List<string>(agentMap.Keys);
            }
        }
        return IDList;
    }

    internal static POMAgentHandlerInterface getAgentHandler(string agentID){
        // Returns null for an unknown ID; before init the map is null and lock throws.
        lock (agentMap)
        {
            if (agentMap.ContainsKey(agentID))
            {
                return agentMap[agentID];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Values are not zero-padded, so 9:05:03 on thread 12 gives "9:5:3 TID (12)".
    /// </summary>
    private static string getCurrentTime() {
        DateTime currentTime = DateTime.Now;
        string curttime = currentTime.Hour + ":" + currentTime.Minute + ":" + currentTime.Second;
        curttime += " TID (" + Thread.CurrentThread.ManagedThreadId + ")";
        return curttime;
    }

    internal static void SetZonePAMMap(Dictionary<string, PAMSocketInfo> zonePAMMap)
    {
        // Entries are merged into zoneIPMap rather than replacing it, so zones not in zonePAMMap
        // keep their addresses.
        lock (lockForZoneIPMap)
        {
            foreach (KeyValuePair<string, PAMSocketInfo> pair in zonePAMMap)
            {
                try
                {
                    POMAgentFactory.tracer.finest("POMAgentFactory::SetZonePAMMap() - pair is " + pair.Key + " : " + pair.Value.ipAddress + ":" + pair.Value.port);
                    // Only the old value is logged here; the decision is made below.
                    if (zoneIPMap.ContainsKey(pair.Key) == true)
                    {
                        PAMSocketInfo existingInfo = zoneIPMap[pair.Key];
                        POMAgentFactory.tracer.finest("POMAgentFactory::SetZonePAMMap() - Found existing value - " + existingInfo.ipAddress + ":" + existingInfo.port);
                    }

                    // An empty ipAddress removes the zone's address, so the next
                    // getSocketClientForZone asks PAM again; a null ipAddress throws and that pair
                    // is skipped by the catch.
                    if (pair.Value.ipAddress.Equals(""))
                    {
                        zoneIPMap.Remove(pair.Key);
                    }
                    else
                    {
                        POMAgentFactory.tracer.finest("POMAgentFactory::SetZonePAMMap() - Setting new value - " + pair.Value.ipAddress + ":" + pair.Value.port);
                        // The indexer inserts or overwrites; an already-open socket in
                        // zoneSocketMap is not touched and keeps its old address.
                        zoneIPMap[pair.Key] = pair.Value;
                    }
                }
                catch (Exception ex)
                {
                    POMAgentFactory.tracer.error("SetZonePAMMap() - Exception (Message) " + ex.Message);
                    POMAgentFactory.tracer.error("SetZonePAMMap() - Exception (StackTrace) " + ex.StackTrace);
                }    
            }
            
        }

    }

    internal static PAMSocketInfo FindPAMSocketInfoForZone(string zoneName)
    {
        PAMSocketInfo pamSocketInfo = null;
        POMAgentFactory.tracer.finest("FindPAMSocketInfoForZone() - zoneName = " + zoneName);
        try
        {
            // Null is returned for an unknown zone and, through the catch, before init.
            lock (lockForZoneIPMap)
            {
                if (zoneIPMap.ContainsKey(zoneName) == true)
                {
                    pamSocketInfo = zoneIPMap[zoneName];
                    POMAgentFactory.tracer.finest("FindPAMSocketInfoForZone() - found PAMSocketInfo for zoneName = " + zoneName + " IP = " + pamSocketInfo.ipAddress + " Port = " + pamSocketInfo.port);
                }
            }
            if (pamSocketInfo != null)
            {
                POMAgentFactory.tracer.finest("FindPAMSocketInfoForZone() - Returning PAMSocketInfo for zoneName = " + zoneName + " IP = " + pamSocketInfo.ipAddress + " Port = " + pamSocketInfo.port);
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("POMAgentFactory::FindPAMSocketInfoForZone() - Exception - " + ex.Message);
            POMAgentFactory.tracer.error("POMAgentFactory::FindPAMSocketInfoForZone() - Exception - " + ex.StackTrace);
        }
        return pamSocketInfo;
    }

    internal static SocketClient [] GetValidSocketClients()
    {
        // Sized for every entry in both maps; non-null sockets are packed at the front. For
        // example, two PAM addresses with one connected plus one zone socket give [management,
        // zone, null], so callers must skip nulls.
        SocketClient[] sockArray = new SocketClient[libUserAddressMap.Count + zoneSocketMap.Count];
        int cnt = 0;

        // Neither map is locked during this copy.
        foreach (KeyValuePair<PAMSocketInfo, SocketClient> pair in libUserAddressMap)
        {
            if (pair.Value != null)
            {
                sockArray[cnt++] = pair.Value;
            }
        }

        foreach (KeyValuePair<string, SocketClient> pair in zoneSocketMap)
        {
            if (pair.Value != null)
            {
                sockArray[cnt++] = pair.Value;
            }
        }

        for (int i = cnt; i < sockArray.Length; i++)
        {
            sockArray[i] = null;
        }

        return sockArray;
    }

    internal static void RemoveSCMappingInLibUserAddressMap(PAMSocketInfo pamInfo)
    {
        POMAgentFactory.tracer.finest("POMAgentFactory::RemoveSCMappingInLibUserAddressMap()");
        POMAgentFactory.tracer.finest("POMAgentFactory::RemoveSCMappingInLibUserAddressMap() Removing entry for " + pamInfo.ipAddress + ":" + pamInfo.port);
        PAMSocketInfo key = null;

        try
        {
            if (libUserAddressMap != null)
            {
                foreach (KeyValuePair<PAMSocketInfo, SocketClient> pair in libUserAddressMap)
                {
                    if (pair.Value != null)
                    {
                        if (pair.Value.pamAddress != null)
                        {
                            // The mapping is found by comparing the socket's pamAddress with
                            // pamInfo using the == operator.
                            if (pair.Value.pamAddress == pamInfo)
                            {
                                key = pair.Key;
                                break;
                            }
                        }
                    }
                }
            }

            if(key != null)
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::RemoveSCMappingInLibUserAddressMap() Removing mapping for " + key.ipAddress + ":" + key.port);
                lock (libUserAddressMap)
                {
                    // The address stays in the map with a null socket, so tryConnectingToPOM tries
                    // it again on the next search.
                    libUserAddressMap[key] = null;
                }
            }
        }
        catch (Exception ex)
        {
            POMAgentFactory.tracer.error("POMAgentFactory::RemoveSCMappingInLibUserAddressMap() Exception - " + ex.Message);
            POMAgentFactory.tracer.error("POMAgentFactory::RemoveSCMappingInLibUserAddressMap() Exception - " + ex.StackTrace);
        }
    }

    private static ArrayBlockingQueue.BlockingQueue getMgmtQueue()
    {
        return mgmtQueue;
    }

    public static void addToMgmtQueue()
    {
        lock (mgmtQueue)
        {
            // Only an empty queue gets a search, so repeated socket failures queue at most one,
            // and nothing is added while a stop is pending.
            if (mgmtQueue.Count == 0)
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::addToMgmtQueue() - Adding search ...");
                mgmtQueue.AgentEnqueue("search");
            }
            else
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::addToMgmtQueue() - Not adding ...");
            }
        }
    }

    public static void stopMgmtQueue()
    {
        lock (mgmtQueue)
        {
            // Fewer than two items leaves room for the stop even behind a pending search; a full
            // queue gets no stop.
            if (mgmtQueue.Count < 2)
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::stopMgmtQueue() - Adding stop ...");
                mgmtQueue.AgentEnqueue("stop");
                POMAgentFactory.tracer.finest("POMAgentFactory::stopMgmtQueue() - Done adding ...");
            }
            else
            {
                POMAgentFactory.tracer.finest("POMAgentFactory::stopMgmtQueue() - Not adding ...");
            }
        }
    }

    internal static void KeepClientSocketAliveThread()
    {
        // killthread is never set inside the loop; the thread ends when deinit calls Abort.
        bool killthread = false;
        SocketClient sc = null;
        POMAgentFactory.tracer.finest("POMAgentFactory::KeepClientSocketAliveThread() - Started ...");
        while (!killthread)
        {
            try
            {
                // The first keep-alive goes out 30 s after start, then one every 30 s plus the
                // time spent sending.
                Thread.Sleep(30000);

                // After deinit the map is null and lock throws; the catch logs it and the loop
                // keeps running.
                lock(zoneSocketMap)
                {
                    foreach(KeyValuePair<string, SocketClient> pair in zoneSocketMap)
                    {
                        if(pair.Key != null && pair.Value != null)
                        {
                            sc = pair.Value;
                            // Only connected zone sockets get a POMClientAlive, sent as "-1" plus
                            // the zone name.
                            if (sc.IsConnected())
                            { 
                                AgentCommand cmd = new AgentCommand(AgentAPIList.POMClientAlive, INTERNAL_CMD_AGENTID + pair.Key, new string[] { "" });
                                sc.send(cmd);
                            }
                        }
                    }
                }

                if(libUserAddressMap != null)
                {
                    lock(libUserAddressMap)
                    {
                        foreach(KeyValuePair<PAMSocketInfo, SocketClient> pair in libUserAddressMap)
                        {
                            if(pair.Value != null)
                            {
                                sc = pair.Value;
                                if (sc != null && sc.IsConnected())
                                {
                                    // Management sockets get the keep-alive under the plain "-1"
                                    // ID, and the map lock keeps tryConnectingToPOM from changing
                                    // entries during the walk.
                                    AgentCommand cmd = new AgentCommand(AgentAPIList.POMClientAlive, INTERNAL_CMD_AGENTID, new string[] { "" });
                                    sc.send(cmd);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                POMAgentFactory.tracer.error("POMAgentFactory::KeepClientSocketAliveThread() - Exception - " + ex.Message);
                POMAgentFactory.tracer.error("POMAgentFactory::KeepClientSocketAliveThread() - Exception - " + ex.StackTrace);
            }
        }
        POMAgentFactory.tracer.fine("POMAgentFactory::KeepClientSocketAliveThread() - Ending ...");
    }
}
