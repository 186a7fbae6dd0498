using System;
using System.Threading;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using System.Net;
using System.Collections;

using System.Text;
using System.Collections.Generic;
using Galdevia.POM.Agent.ObjectModel;

namespace POMDesktopAPI
{

	/// <summary>
	/// One TLS connection to one PAM for a zone. The constructor starts the packet processor
	/// thread; a successful connect starts the reader thread (ProcessThread), which in turn starts
	/// the sender thread. Outgoing commands wait in senderQueue, and incoming bytes are split into
	/// packets at ETX.
	/// </summary>
	internal class SocketClient
	{
        /// <summary>
        /// This is the starting size of the packet assembly buffer; a longer packet makes it grow,
        /// and the buffer returns to this size after each ETX.
        /// </summary>
        private static readonly int BUFFER_SIZE = 102400;
		/// <summary>
		/// The interval is in seconds: Thread.Sleep gets 2 * 1000 = 2000 ms.
		/// </summary>
		private static readonly int CONNECT_RETRY_INTERVAL = 2;
		private static Tracer tracer = Tracer.getTracer();

		private byte[] buffer = new byte[BUFFER_SIZE];
        private ArrayBlockingQueue.BlockingQueue receiverQueue = new ArrayBlockingQueue.BlockingQueue(SocketUtil.SC_RECEIVER_QUEUE_SIZE);
        private ArrayBlockingQueue.BlockingQueue senderQueue = new ArrayBlockingQueue.BlockingQueue(SocketUtil.SC_SENDER_QUEUE_SIZE);

        public static string DUMMY_ZONE_NAME = "DUMMY_ZONE_NAME";
		private bool exitIfCannotConnect;
		/// <summary>
		/// StopSocketClient sets this. ProcessThread checks it before reconnecting, and
		/// connectToServer checks it only when giving up is already possible.
		/// </summary>
		private bool stopSocketClientThread;
		/// <summary>
		/// This is a one-shot flag. When it is false, connectToServer with exitFlag true returns
		/// false after its first failed attempt and sets the flag back to true.
		/// </summary>
		private bool retry = true;
		private bool connected;
		private string zoneName;
		private object lockObject = new object();

		private SocketClientSender clientSender;
		private IncomingPacketProcessor packetProcessor;

		private int port;
		private string host;
		private SecureTcpClient secTcpClient = null;

		public PAMSocketInfo pamAddress;
		/// <summary>
		/// This counts the bytes of the current unfinished packet in buffer. It is reset after each
		/// ETX and when the connection is lost.
		/// </summary>
		private int pos = 0;

		/*
		 * Reader thread dedicated to this socketclient connection. It reads the incoming stream byte by byte,
		 * assembles packets up to the ETX byte and hands them to the incoming packet processor.
		 */
		private Thread newThread;
        /// <summary>
        /// Every access to senderQueue holds this lock; the lock is shared through
        /// getSenderQueueLockObject.
        /// </summary>
        private object senderQueueLockObject = new object();

        /// <param name="host">  Host IP address of PAM
        /// </param>
        /// <param name="port">  Port in IP-address for PAM connection.
        /// </param>
        /// <param name="zoneName"> pomZone name
        /// </param>
        public SocketClient(string host, int port, string zoneName, bool exitIfCannotConnect)
		{
			this.host = host;
			this.port = port;
			this.exitIfCannotConnect = exitIfCannotConnect;
			packetProcessor = new IncomingPacketProcessor(this);
			// The processor runs from construction, before any connection exists, so it is already
			// running when the first packet arrives.
			packetProcessor.RunThread();
			// On reconnect, pamAddress is compared with the zone map, and it is updated in place
			// when the PAM changes.
			pamAddress = new PAMSocketInfo();
			pamAddress.ipAddress = host;
			pamAddress.port = port;
			this.zoneName = zoneName;
		}

		public void RunThread()
		{
            // connectToServer calls this after every successful connect, including reconnects made
            // from the reader thread itself. The null check keeps those calls from starting a
            // second reader.
            if (newThread == null)
			{
				Tracer.getTracer().finest("SocketClient::RunThread() creating new thread.");
				newThread = new Thread(new ThreadStart(ProcessThread));
				newThread.Name = "SocketClient" + newThread.ManagedThreadId.ToString();
				newThread.Start();
				
			}
		}

		public void StopSocketClient()
		{
			lock (lockObject)
			{
				Tracer.getTracer().finest("SocketClient::StopSocketClient()");
				// The flag is set before the socket closes, so the reader woken by the close sees
				// it in ProcessThread and exits instead of reconnecting.
				stopSocketClientThread = true;
				// Before the first connection attempt only the flag is set; the threads are
				// stopped only when a client exists.
				if (secTcpClient != null)
				{
                    // Closing the socket first makes a blocked ReadData return -1. Each stop that
                    // follows has its own try, so one failure does not skip the others.
                    secTcpClient.Close();
                    try
                    {
                        if (packetProcessor != null)
                        {
                            packetProcessor.AbortThread();
                        }
                    }
                    catch (Exception){}

                    try
                    {
                        if (clientSender != null)
                        {
                           clientSender.StopThread();
                        }
                    }
                    catch (Exception){}

                    try
                    {
                        if (newThread != null)
                        {
                            if (newThread.IsAlive)
                            {
                                newThread.Abort();
                            }
                        }
                    }
                    catch (Exception){} 
				}
			}
		}

		/// <summary> This method will try to create the client TCP connection to the aggregation point. It will keep trying on failure.
		/// In case on the sender side it is exitIfCannotConnect = TRUE(meaning don't keep trying when connection fails), it will
		/// exit the function returning false. This will eventually cause the SocketClient thread to exit.
		/// </summary>
		public bool connectToServer(bool exitFlag, string agentName)
		{
			// The method returns true only after a successful connect. It returns false only when
			// exitFlag is set or the PAM address changed, and then only if exitIfCannotConnect,
			// stopSocketClientThread or a cleared retry allows it. Otherwise it retries every 2
			// seconds without end.
			int retryAttempt = 0;
			bool exitThreadNow = false;
			// The first failure of a call sends one POM-not-available notification; later failures
			// in the same call do not repeat it.
			bool returnCode = true;
			bool ipAddressNull = false;

			tracer.finest("SocketClient::connectToServer() exitFlag = " + exitFlag + " agentName = " + agentName + " exitIfCannotConnectFlag = " + exitIfCannotConnect + " stopSocketClientThread = " + stopSocketClientThread);
			while (!exitThreadNow)
			{
				//First check whether the PAM IP is ok or not.
				try
				{
                    // The literal "null" is the placeholder this class writes into the zone map
                    // when the zone has no PAM. Such an address is skipped by throwing into the
                    // retry path.
                    if (String.Compare(host, "null") == 0)
                    {
                        tracer.finest("SocketClient::connectToServer() ipAddress is null string. Skipping connection attempt.");
                        ipAddressNull = true;
                    }
                    else
                    {
                        ipAddressNull = false;
                        // A null host is only traced here; the DNS lookup below then throws and
                        // the failure goes through the retry path.
                        if (host == null)
                        {
                            tracer.finest("SocketClient::connectToServer() could not connect to PAM because IP is NULL.");
                        }
                    }
				}
				catch (Exception e)
				{
					tracer.finest("SocketClient::connectToServer() caught exception " + e.Message);
					tracer.finest("Stack Trace : " + e.StackTrace);
				}

				try
				{
                    if (ipAddressNull)
                    {
                        throw new Exception("PAM for the zone is not yet UP. Retry again after some time.");
                    }

                    RemoteCertificateValidationCallback value = null;						

                    try
                    {
                        // The previous client is disposed before it is replaced, so each attempt
                        // starts from a fresh socket.
                        if (secTcpClient != null)
                        {
                            secTcpClient.Dispose();
                        }
                        Tracer.getTracer().finest("SocketClient::connectToServer() - Closed open streams and sslsocket.");

                    }
                    catch (Exception)
                    {
                        Tracer.getTracer().finest("SocketClient::connectToServer() - could not close open streams.");
                    }

                    //Setting certificate - needed only for setting value = CheckForTrustedCertificates
                    value = new RemoteCertificateValidationCallback(CheckForTrustedCertificates);
                    secTcpClient = new SecureTcpClient(OnClientConnectionAvailable, value);

                    //Connecting to SSL based stream.
                    System.Net.IPHostEntry hostEntry = Dns.GetHostByName(host);
                    // Only the first resolved address is tried.
                    IPAddress hostIP = hostEntry.AddressList[0];
                    IPEndPoint ep = new IPEndPoint(hostIP, port);
                    // StartConnecting throws on any connect or TLS failure, which sends control to
                    // the catch below.
                    secTcpClient.StartConnecting(host, ep);

					tracer.finest("Connect Successful!!!");
					exitThreadNow = true;
					connected = true;
					// Only with exitFlag false is the socket put into the zone map. Every failure
					// removes it again.
					if (exitFlag == false)
					{
						Tracer.getTracer().finest("POMAgentFactory::connectToServer() - Adding to zoneSocketMap " + pamAddress.ipAddress + ":" + pamAddress.port + " for " + zoneName);
						POMAgentFactory.AddToZoneSocketMap(zoneName, this);
					}

					//Let's send SDKStarted command to PAM
					POMAgentFactory.sendSDKStartedCmdToPAM(this, agentName);

					returnCode = false;
					RunThread();
				}
				catch (Exception ioe)
				{
					// IsConnected reports false from the first failed attempt until a connect
					// succeeds.
					connected = false;
					//If the first time connection attempt fails
					Tracer.getTracer().finest("SocketClient::connectToServer() - exitFlag = " + exitFlag + " exitIfCannotConnect = " + exitIfCannotConnect);
					Tracer.getTracer().finest("Connection attempt failed. Will retry in  " + CONNECT_RETRY_INTERVAL + " Seconds ");
					Tracer.getTracer().finest("Exception : " + ioe.Message);
					Tracer.getTracer().finest("Connection Retrying attempt : " + (retryAttempt = retryAttempt + 1));
					if (returnCode == true)
					{
						POMAgentFactory.sendPOMNotAvailableNotificationToPOMProxy(this);
						returnCode = false;
					}

					//In cases where there are AGTLOGIN(before failover) requests in the Send Queue for this agent (which is why we are 
					//reconnecting), we need to send these back to Proxy so that Agent is logged out. Otherwise, the agent will
					//be Login In Progress state forever.
					sendErrorForAllIncomingCmds(this);

					bool recreateSocketClient = false;
					// The socket leaves the zone map on every failure, so a zone never maps to a
					// socket that is reconnecting.
					POMAgentFactory.RemoveFromZoneSocketMap(this, zoneName);
					if (exitFlag == false)
					{
                        // The zone is marked as having no PAM ("null", port 0) before the lookup,
                        // so until findNewPAMForZone sets an address the zone resolves to the
                        // placeholder.
                        if (String.Compare(host, "null") != 0)
                        {
                            Tracer.getTracer().finest("SocketClient::connectToServer() - this.host == null.");
                            Dictionary<string, PAMSocketInfo> zoneIPMap = new Dictionary<string, PAMSocketInfo>();
                            PAMSocketInfo pamSockInfo = new PAMSocketInfo();
                            pamSockInfo.ipAddress = "null";
                            pamSockInfo.port = 0;
                            zoneIPMap.Add(zoneName, pamSockInfo);
                            POMAgentFactory.SetZonePAMMap(zoneIPMap);
                        }
                        else
                        {
                            Tracer.getTracer().finest("SocketClient::connectToServer() - this.host != null. Setting it to null.");
                        }

						// Reconnecting so find latest IP address
						POMAgentFactory.findNewPAMForZone(zoneName);

						PAMSocketInfo newPamSocketInfo = POMAgentFactory.FindPAMSocketInfoForZone(zoneName);

						if (newPamSocketInfo != null)
						{
							// If the PAM address is unchanged, the loop keeps retrying the same
							// PAM. If it changed, host, port and pamAddress take the new values
							// and the next attempt uses them.
							if (newPamSocketInfo.ipAddress.Equals(pamAddress.ipAddress) && newPamSocketInfo.port.Equals(pamAddress.port))
							{
								recreateSocketClient = false;
							}
							else
							{
								Tracer.getTracer().finest("SocketClient::connectToServer() - PAM IP for this zone has changed.");
								Tracer.getTracer().finest("SocketClient::connectToServer() - Existing PAM - " + pamAddress.ipAddress + ":" + pamAddress.port + " New PAM - " + newPamSocketInfo.ipAddress + ":" + newPamSocketInfo.port);
								recreateSocketClient = true;
								host = newPamSocketInfo.ipAddress;
								port = newPamSocketInfo.port;
								pamAddress.ipAddress = newPamSocketInfo.ipAddress;
								pamAddress.port = newPamSocketInfo.port;
							}
						}
					}
					// With exitFlag false and an unchanged PAM, neither exit condition is checked
					// and the loop only sleeps and retries.
					if (exitFlag || recreateSocketClient == true)
					{
						if (exitIfCannotConnect || stopSocketClientThread == true)
						{

							Tracer.getTracer().finest("SocketClient:connectToServer() - Stopping because exitIfCannotConnect = " + exitIfCannotConnect + " and stopSocketClientThread = " + stopSocketClientThread + " and hasChanged = " + recreateSocketClient + " this.pamAddress.ipAddress = " + pamAddress.ipAddress + " this.pamAddress.port = " + pamAddress.port);
							try
							{
                                ExitAfterCleanup();
							}
							catch (Exception ee)
							{
								Tracer.getTracer().finest("SocketClient::connectToServer() - Exception " + ee.Message);
							}
							Tracer.getTracer().finest("SocketClient::connectToServer() - Informing POMAgentFactory to modify POMAgent SocketClient mapping.");
							// This runs only after cleanup, so the zone's agent mapping is updated
							// once this socket's threads are stopped.
							POMAgentFactory.ModifyPOMAgentToSocketClientMapping(zoneName);

							return false;
						}
						else if (exitFlag && !retry)
						{
							// The flag is consumed here, so only the next call with exitFlag true
							// gives up after one failure.
							retry = true; //Don't change the state here.
							Tracer.getTracer().finest("SocketClient::connectToServer() - No need to retry. Return false ");
							return false;
						}

					}
					Thread.Sleep(CONNECT_RETRY_INTERVAL * 1000);
				}//catch
			}//while
			return true;
		}

        /// <summary>
        /// This only traces failures; the exception that StartConnecting rethrows is what drives
        /// the retry.
        /// </summary>
        private static void OnClientConnectionAvailable(object sender, SecureConnectionResults args)
        {
            if (args.AsyncException != null)
            {
                tracer.finest("Exception on client connection available");
                return;
            }
        }


        /// <summary>
        /// A certificate without policy errors is accepted. With errors, the result depends only on
        /// IsVerifyTrustedCertificates.
        /// </summary>
        private static bool CheckForTrustedCertificates (
                        object sender,
                        X509Certificate certificate,
                        X509Chain chain,
                        SslPolicyErrors sslPolicyErrors)
		{
            Tracer.getTracer().finest(certificate.Issuer);
            if (sslPolicyErrors != SslPolicyErrors.None)
			{
                Tracer.getTracer().finest("SSL policy errors CheckForTrustedCertificates: ");
                Tracer.getTracer().finest(certificate.Issuer);
                Tracer.getTracer().finest("sslPolicyErrors : " + sslPolicyErrors.ToString());
                Tracer.getTracer().finest("\t" + SslPolicyErrors.RemoteCertificateChainErrors);
                // Per-element chain status is logged only for chain errors.
                if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
                {
                    foreach (X509ChainStatus status in chain.ChainStatus)
                    {
                        Tracer.getTracer().finest("\t" + status.Status.ToString());
                        Tracer.getTracer().finest("\t" + status.StatusInformation);
                    }
                }
            
                //if verifiedTrustedCertificates is 'true', a certificate with policy errors is refused.
                //if verifiedTrustedCertificates is 'false', the policy errors are only logged.
                if (POMAgentFactory.IsVerifyTrustedCertificates())
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            //Verification was a sucess. Certificates are clean!
            return true;
		}

		/// <summary>
        /// Since the PAM the POM Agent was previously connected is down, so there is no need to keep these messages in the senderQueue anymore.
        /// Basically, PAM will lose the state of POM Agent on failover. So, the intent behind POM Agent Login Request will be lost with PAM down.     
		/// So, at this time, its okay to clean the sender queue.
		/// Note that the clean up is done - not only for AGTLOGIN - but also for any other agent command that is waiting to be sent.
		/// As with the failover, the previously connected PAM has crashed. Agent would need to LOGIN afresh. Which will create
		/// a new POM Agent<->PAM mapping.
		/// </summary>
		/// <param name="sc">
		/// </param>
		private void sendErrorForAllIncomingCmds(SocketClient sc)
		{
			// The queue is drained under the sender lock, and the error answers are sent after the
			// lock is released, so POMAgentFactory is never called while senderQueue is locked.
			try
			{
				Tracer.getTracer().finest("SocketClient::sendErrorForAllIncomingCmds()");
                System.Collections.ArrayList outstandingAgentCmds = new System.Collections.ArrayList();
				if (senderQueue != null)
				{
					//Drain all of existing sender queue
                    lock (senderQueueLockObject)
					{
                        Tracer.getTracer().finest("senderQueue.Count " + senderQueue.Count);

                        // The loop ends when Peek returns null.
                        while (senderQueue.Peek() != null)
						{
							outstandingAgentCmds.Add(senderQueue.AgentDequeue());
						}
					}

					Tracer.getTracer().finest("SocketClient::sendErrorForAllIncomingCmds() queuecount = " + outstandingAgentCmds.Count.ToString());
					System.Collections.IEnumerator enumerator = outstandingAgentCmds.GetEnumerator();
					while (enumerator.MoveNext())
					{
						AgentCommand agentCommand = (AgentCommand)enumerator.Current;
						Tracer.getTracer().finest("SocketClient::sendErrorForAllIncomingCmds() for command " + agentCommand.getAgentAPIList().ToString());
						Message msg = new Message(agentCommand.getAgentAPIList(), MessageTypeList.C, agentCommand.getAgentId(), agentCommand.packetID);
						msg.setParameterCount(0);
						// The answer carries no parameters (count 0) but still an array of
						// MAX_FEEDBACK_VALUES entries, all null.
						string[] feedbackVals = new string[AgentEventListener.MAX_FEEDBACK_VALUES];
						msg.setCommandParams(feedbackVals);

						MessageHeader msgHeader = new MessageHeader(agentCommand.getAgentAPIList(), MessageTypeList.R, agentCommand.getAgentId());
						msg.setCommandHeader(msgHeader);

						// Every drained command, not only AGTLOGIN, gets POM_NOT_AVAILABLE as its
						// result.
						msg.setResult(((int)SDKReturnCodes.POM_NOT_AVAILABLE).ToString());

						//Sending this message to POM Proxy
						POMAgentFactory.sendErrorCommandResponseToPOMProxy(sc, msg);
					}
				}
				else
				{
					Tracer.getTracer().finest("SocketClient::sendErrorForAllIncomingCmds() - senderQueue is null");
				}
			}
			catch (Exception e)
			{
				Tracer.getTracer().finest("SocketClient::sendErrorForAllIncomingCmds() - Stack Trace : " + e.StackTrace);
			}
		}

		public ArrayBlockingQueue.BlockingQueue getReceiverQueue()
		{
			return receiverQueue;
		}

		public ArrayBlockingQueue.BlockingQueue getSenderQueue()
		{
			return senderQueue;
		}

		public void packetArrived(byte[] pckt)
		{
            packetProcessor.addPacketToQueue(pckt);
		}

		/// <summary> receive method is used to block the receive thread when
		/// it waits for a message to come from a PAM. This method will
		/// block until the read thread sends it a notification that an incoming message
		/// is available
		/// </summary>
		public Message receive()
		{  
			// If the dequeued item is not a Message, the cast gives null.
			return receiverQueue.AgentDequeue() as Message;
		}

		public void ProcessThread()
		{
            // A new sender thread is created each time a reader thread starts.
            clientSender = new SocketClientSender(this);
            clientSender.RunThread();

			// single byte read from the stream
			byte[] dataByte = new byte[1];

			//Number of bytes read from the stream
			int bytesRead = 0;

			//Determines whether the thread should exit
			bool exitProcessThread = false;

			//buffer size of the byte array queue
			int bufSize = BUFFER_SIZE;

			while (exitProcessThread == false)
			{
				try
				{
					// The stream is read one byte at a time; the byte is cleared before every
					// read.
					dataByte[0] = 0x00;
    				bytesRead = secTcpClient.ReadData(dataByte);

					if (bytesRead == -1)
					{
						tracer.finest("bytesRead in SocketClient: " + bytesRead);
						// Without this reset, the next connection's bytes would be appended to the
						// stale partial packet.
						pos = 0; //the packet the lost connection left unfinished is dropped

						System.Threading.Thread.Sleep(10);
                        // A client created with exitIfCannotConnect never reconnects: the mapping
                        // is removed, the threads are cleaned up and the reader ends.
                        if (exitIfCannotConnect == true)
                        {
                            tracer.finest("SocketClient::ProcessThread exitIfCannotConnect = true. So exiting.");
                            exitProcessThread = true;
                            
                            try
                            {
                                POMAgentFactory.RemoveSCMappingInLibUserAddressMap(pamAddress);
                            }
                            catch (Exception)
                            {
                                 tracer.finest("SocketClient::ProcessThread Exception in RemoveSCMappingInLibUserAddressMap");
                            }

                            try
                            {
                                ExitAfterCleanup(); 
                            }
                            catch (Exception)
                            {
                                tracer.finest("SocketClient::ProcessThread Issues while exiting. But will forcefully ");
                            }
                            break;
                        }
                        else
                        {
                            tracer.finest("SocketClient::ProcessThread invoking connectToServer");
                            // The reconnect runs on this thread with exitFlag false, so on success
                            // the socket returns to the zone map and RunThread does not start a
                            // second reader.
                            if (stopSocketClientThread || !connectToServer(false, POMAgentFactory.INTERNAL_CMD_AGENTID + zoneName))
                            {
                                tracer.finest("SocketClient::ProcessThread connectToServer returned false. Exiting now. Setting exitProcessThread = true.");
                                exitProcessThread = true;
                                break;
                            }
                        }
                        continue;
					}
				}
				catch (Exception e)
				{
					tracer.finest("SocketClient::ProcessThread() SocketException - " + e.Message);
					tracer.finest("SocketClient::ProcessThread() bytesRead = " + bytesRead);
					tracer.finest("SocketClient::ProcessThread() Stack Trace : " + e.StackTrace);
					// A read exception counts as no byte: the loop waits 10 ms and reads again.
					bytesRead = 0; //no byte was read
				}
				try
				{
					// ReadData never returns 0 for a one-byte buffer, so 0 here only comes from
					// the exception path.
					if (bytesRead == 0)
					{
						tracer.finest("SocketClient::ProcessThread() bytesRead = 0");
						System.Threading.Thread.Sleep(10);
						continue;
					}

                    // Example: at pos 102400 the buffer becomes 204800 bytes and bufSize 102912.
                    // The next resize comes 512 bytes later, at pos 102912, giving 205824 bytes
                    // and bufSize 103424.
                    if (pos >= bufSize)
                    {
                        /* new queue buffer */
                        byte[] newBuf = new byte[pos + 512];
                        //copy the original queue buffer
                        Array.Copy(this.buffer, 0, newBuf, 0, pos);
                        //new queue buffer doubles the orginial queue buffer
                        buffer = new byte[pos * 2];
                        //Copy the new queue buffer to the bigger original queue buffer
                        Array.Copy(newBuf, 0, buffer, 0, pos);
                        //Reset buffer size
                        bufSize = pos + 512;

                        tracer.finest("SocketClient::ProcessThread() resizing queueBuffer - pos = " + pos + " bufSize = " + bufSize);
                    }
                    buffer[pos++] = dataByte[0];

					// The ETX byte stays as the last byte of the packet that is handed on.
					if (dataByte[0] == SocketUtil.ETX)
					{
						// The packet is copied at its exact length, and the buffer returns to
						// BUFFER_SIZE so a grown buffer does not persist.
						byte[] newBuf = new byte[pos];
						Array.Copy(this.buffer, 0, newBuf, 0, pos);
						buffer = new byte[BUFFER_SIZE];
						pos = 0;
						bufSize = BUFFER_SIZE;
						
						// Encoding.Default is used here only to make the trace line readable.
						tracer.finest("SocketClient::ProcessThread() bytesRead from socket - (" + pamAddress.ipAddress + ":" + pamAddress.port + ") packet - " + System.Text.Encoding.Default.GetString(newBuf) + " queuesize = " + newBuf.Length);
                        // The packet is queued for the processor thread; the reader goes on
                        // reading without waiting for it.
                        packetArrived(newBuf);
					}
				}
				catch (Exception e)
				{
                    Tracer.getTracer().finest("SocketClient::ProcessThread() (Outside) Exception - " + e.Message);
                    Tracer.getTracer().finest("SocketClient::ProcessThread() (Outside) bytesRead = " + bytesRead);
                    Tracer.getTracer().finest("SocketClient::ProcessThread() (Outside) Stack Trace : " + e.StackTrace);
                    try
                    {
                        if ((e.InnerException != null) && (e.InnerException.Message != null))
                        {
                            tracer.error("SocketClient::ProcessThread() (Outside) Inner Exception : " + e.InnerException.ToString());
                        }
                    }
                    catch (Exception e1)
                    {
                        tracer.error("SocketClient::ProcessThread() Exception while getting Inner Exception : " + e1.Message);
                    }
				}
			}
		}

        public object getSenderQueueLockObject()
        {
            return senderQueueLockObject;
        }

		public void send(AgentCommand agentCommand)
		{
			// A null command is ignored without a trace.
			if (agentCommand != null)
			{
				Tracer.getTracer().finest("SocketClient::send() - Waiting for lock ...");

				lock (senderQueueLockObject)
				{
					Tracer.getTracer().finest("SocketClient::send() - adding ID: " + agentCommand.packetID + " packet - " + agentCommand.getAgentAPIList().ToString());
					Tracer.getTracer().finest("SocketClient::send() - queue queuesize is " + senderQueue.Count + " adding agentCommand = " + agentCommand);
					// Nothing is written to the socket here; the command is only queued.
					senderQueue.AgentEnqueue(agentCommand);
				}
            }
		}
		
		/// <summary>
		/// Returns false on any write failure, including a call made before the first connect, when
		/// secTcpClient is still null.
		/// </summary>
		public bool sendPacket(byte[] packet)
		{

			bool returnvalue=false;
				
			try
			{
				returnvalue = secTcpClient.WriteData(packet);
			}
			catch (Exception  e)
			{
				Tracer.getTracer().finest("SocketClient::sendPacket() Exception : " + e.Message);
				returnvalue = false;
		
			}
			return returnvalue;
		}

		public bool IsConnected()
		{
			// This stays true after a read returns -1 and changes to false only when a reconnect
			// attempt fails.
			return connected;
		}

		private void  ExitAfterCleanup()
		{
			Tracer.getTracer().finest("SocketClient:ExitAfterCleanup() for " + pamAddress.ipAddress + ":" + pamAddress.port);
			try{
				if (secTcpClient != null)
				{
					// The socket is closed first so a reader blocked in ReadData returns.
					secTcpClient.Close();
				}

				// Each member is set to null after it is stopped, so StopSocketClient skips the
				// processor and sender afterwards, and RunThread can start a new reader.
				if (packetProcessor != null)
				{
					packetProcessor.AbortThread();
					packetProcessor = null;
				}

				if (clientSender != null)
				{
					clientSender.StopThread();
					clientSender = null;
				}

				if (newThread != null)
				{
					newThread.Abort();
					newThread = null;
				}
			}
			catch (Exception e){
				Tracer.getTracer().error("SocketClient::ExitAfterCleanup() - exception " + e.Message);	
			}
		}

		public bool getRetry()
		{
			return retry;
		}

		/// <summary>
		/// Setting this to false makes the next connectToServer with exitFlag true give up after
		/// one failed attempt.
		/// </summary>
		public void setRetry(bool retry)
		{
			this.retry = retry;
		}

    }
}
