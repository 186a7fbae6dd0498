/*
 * Decouples socket reads from message handling through a bounded blocking queue. The socket side
 * calls addPacketToQueue with raw bytes. One background thread, started by RunThread, dequeues
 * each packet, parses it into a Message with SocketUtil.processPacketReceived, and hands every
 * non-null result to AgentEventListener. AbortThread stops that thread. Per-packet errors are
 * logged and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace POMDesktopAPI
{
    class IncomingPacketProcessor
    {

        private static Tracer tracer = Tracer.getTracer();
        /// <summary>
        /// This field is static, so every instance shares it, and the most recently constructed
        /// processor sets the client used in the RunThread log line.
        /// </summary>
        private static SocketClient socketClient = null;

        Thread newThread;
        object lockThis = new object();
        /// <summary>
        /// Capacity comes from SocketUtil.SC_RECEIVER_QUEUE_SIZE; addPacketToQueue is the only
        /// producer here and ProcessThread the only consumer.
        /// </summary>
        ArrayBlockingQueue.BlockingQueue processorQueue = new ArrayBlockingQueue.BlockingQueue(
         SocketUtil.SC_RECEIVER_QUEUE_SIZE);
        /// <summary>
        /// No shown code sets this false, so the loop ends only when the thread is aborted.
        /// </summary>
        bool keepAlive = true;

        public IncomingPacketProcessor(SocketClient sockClient)
        {
            Tracer.getTracer().finest("IncomingPacketProcessor::IncomingPacketProcessor");
            IncomingPacketProcessor.socketClient = sockClient;
        }

        public void RunThread()
        {
            if (socketClient != null && socketClient.pamAddress != null)
            {
                Tracer.getTracer().finest("IncomingPacketProcessor::RunThread for "+socketClient.pamAddress.ipAddress+":"+socketClient.pamAddress.port);
            }
            else
            {
                Tracer.getTracer().finest("IncomingPacketProcessor::RunThread ");
            }
            // This guard makes repeated calls start only one consumer. newThread is not cleared
            // after AbortThread, so a later RunThread call does not start a new thread.
            if (newThread == null)
            {
                newThread = new Thread(
                 new ThreadStart(ProcessThread));
                newThread.Name = "IncomingPacketProcessor - ThreadID = "+newThread.ManagedThreadId;
                newThread.Start();
            }
        }

        public void AbortThread()
        {
            Tracer.getTracer().finest("IncomingPacketProcessor::AbortThread");
            try
            {
                if (newThread != null)
                {
                    // Thread.Abort raises ThreadAbortException inside ProcessThread. On runtimes
                    // without abort support it throws PlatformNotSupportedException, which the
                    // catch below logs.
                    newThread.Abort();
                    Tracer.getTracer().finest("IncomingPacketProcessor::AbortThread - aborted.");
                }
            }
            catch (Exception ex)
            {
                Tracer.getTracer().error("IncomingPacketProcessor::AbortThread exception while aborting - " + ex.Message);
            }
        }

        public void addPacketToQueue(byte[] byteBuf)
        {
            // The lock makes concurrent producers enqueue one at a time; the consumer thread does
            // not take it.
            lock (lockThis)
            {
                try
                {
                    Tracer.getTracer().finest("IncomingPacketProcessor::addPacketToQueue");
                    processorQueue.AgentEnqueue(byteBuf);
                }
                catch (Exception ex)
                {
                    Tracer.getTracer().error("IncomingPacketProcessor::addPacketToQueue exception " + ex.Message);
                    Tracer.getTracer().error("Stack Trace : " + ex.StackTrace);
                }
            }
        }

        public void ProcessThread()
        {
            while (keepAlive)
            {
                try
                {

                    // If the dequeued item is not a byte array, as yields null and GetString on
                    // the next line throws; that is logged below and the loop continues.
                    byte[] packet = processorQueue.AgentDequeue() as byte[];

                    // The figure labelled queuesize is the packet length in bytes, and the packet
                    // text is decoded with the platform default encoding.
                    Tracer.getTracer().finest("IncomingPacketProcessor::ProcessThread - " + Encoding.Default.GetString(packet) + " queuesize = " + packet.Length);

                    Message message = SocketUtil.processPacketReceived(packet);

                    // A packet that does not parse is skipped after logging, and nothing is
                    // forwarded for it.
                    if (message == null)
                    {
                        Tracer.getTracer().finest("IncomingPacketProcessor::run !!! ERROR !!! - message is null.");
                        continue;
                    }

                    AgentEventListener.addPacketToQueue(message);

                }
                catch (Exception ex)
                {
                    // The loop keeps running after any failure. A ThreadAbortException is rethrown
                    // automatically at the end of this catch, which ends the thread.
                    Tracer.getTracer().error("IncomingPacketProcessor::run() - Exception " + ex.Message);
                    Tracer.getTracer().error("Stack Trace : " + ex.StackTrace);
                }
            }
        }
    }
}
