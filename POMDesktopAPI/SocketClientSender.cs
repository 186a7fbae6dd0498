/*
 * Runs a polling loop on its own thread. On each pass, if the client is connected, it dequeues one
 * command, but only after Peek shows there is one, so AgentDequeue never blocks the thread;
 * otherwise it sleeps 10 ms. Each command is encoded, ended with ETX, turned into UTF-8 bytes and
 * handed to sendPacket. A failed write is only traced, and the command is not put back.
 */
using System;
using System.Text;
using System.Threading;

namespace POMDesktopAPI
{
    /// <summary>
    /// Sender thread of a SocketClient: takes the AgentCommands off the client's sender queue and writes them
    /// to the PAM. While the client is not connected, the commands stay in the queue.
    /// </summary>
    class SocketClientSender
    {
        private SocketClient socketClient;
        private Thread newThread;
        private bool keepAlive = true;

        public SocketClientSender(SocketClient socketClient)
        {
            this.socketClient = socketClient;
        }

        public void RunThread()
        {
            // Only the first call starts a thread; after StopThread, a later call does not start a
            // new one, because newThread is already set.
            if (newThread == null)
            {
                newThread = new Thread(new ThreadStart(ProcessThread));
                newThread.Name = "SocketClientSender" + newThread.ManagedThreadId;
                newThread.Start();
            }
        }

        public void StopThread()
        {
            keepAlive = false;
        }

        public void ProcessThread()
        {
            while (keepAlive)
            {
                try
                {
                    AgentCommand agentCommand = null;
                    if (socketClient.IsConnected())
                    {
                        // Peek and AgentDequeue run under one lock, so for takers that use the
                        // same lock the item seen is still there when it is dequeued.
                        lock (socketClient.getSenderQueueLockObject())
                        {
                            if (socketClient.getSenderQueue().Peek() != null)
                            {
                                agentCommand = (AgentCommand)socketClient.getSenderQueue().AgentDequeue();
                            }
                        }
                    }
                    if (agentCommand == null)
                    {
                        // The short sleep keeps the loop from spinning while the client is
                        // disconnected or the queue is empty, and adds up to 10 ms before a new
                        // command is sent.
                        Thread.Sleep(10);
                        continue;
                    }
                    // The receiver cuts the byte stream into packets at ETX, and
                    // processPacketReceived trims it off again.
                    String packet = agentCommand.encode() + (char)SocketUtil.ETX;
                    Tracer.getTracer().finest("SocketClientSender::ProcessThread() - sending " + packet);
                    if (!socketClient.sendPacket(Encoding.UTF8.GetBytes(packet)))
                    {
                        Tracer.getTracer().error("SocketClientSender::ProcessThread() - could not send " + agentCommand.getAgentAPIList().ToString());
                    }
                }
                catch (Exception e)
                {
                    Tracer.getTracer().error("SocketClientSender::ProcessThread() - Exception : " + e.Message);
                }
            }
        }
    }
}
