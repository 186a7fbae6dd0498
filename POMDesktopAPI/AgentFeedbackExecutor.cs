/*
 * Runs one handler callback on a worker thread by reflection. Each instance holds the method to
 * call, its arguments, a packet id, and one target: either an agent handler or a server handler,
 * depending on the constructor used. ProcessThread takes the instance as its untyped state
 * argument, names the current thread, and checks the method name for cases that are only logged.
 * It then invokes the method on whichever target was set. Failures in either step are logged and
 * never rethrown, so one failing callback does not end the thread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace POMDesktopAPI
{
    class AgentFeedbackExecutor
    {


        private static Tracer tracer = Tracer.getTracer();

        public POMAgentHandlerInterface pahi;

        public POMServerHandlerInterface pshi;

        /// <summary>
        /// Its Name drives the name checks in ProcessThread as well as the reflective call.
        /// </summary>
        public MethodInfo methodinfo;

        /// <summary>
        /// Passed to Invoke in order, so they must match the method's parameters; for RESP methods
        /// the last one is read as a boxed int result code.
        /// </summary>
        public object[] args;

        public string agentID;

        public int packetID;

        private SocketClient sockClient = null;

        /// <summary>
        /// Sets only pahi, so pshi stays null and ProcessThread invokes the method on the agent
        /// handler.
        /// </summary>
        public AgentFeedbackExecutor(string agentID, MethodInfo methodinfo, POMAgentHandlerInterface pahi,int packID, params object[] args)
        {
            this.pahi = pahi;
            this.methodinfo = methodinfo;
            this.args = args;
            this.agentID = agentID;
            this.packetID = packID;
        }

        /// <summary>
        /// Sets only pshi, so pahi stays null and ProcessThread falls through to the server
        /// handler.
        /// </summary>
        public AgentFeedbackExecutor(string agentID, MethodInfo methodinfo, POMServerHandlerInterface pshi, int packID, params object[] args)
        {
            this.pshi = pshi;
            this.methodinfo = methodinfo;
            this.args = args;
            this.agentID = agentID;
            this.packetID = packID;
        }

        public void setSocketClient(SocketClient sc)
        {
            sockClient = sc;
        }

        public static void ProcessThread(
            Object state)
        {
            // The state must be an AgentFeedbackExecutor; this cast sits outside every try block
            // below, so a wrong type is not caught here.
            AgentFeedbackExecutor afe = (AgentFeedbackExecutor)state;
            try
            {
                // The managed thread id keeps log lines from different workers apart.
                System.Threading.Thread.CurrentThread.Name = "POMSDKAgentFeedbackExecutor-"+System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
            catch (InvalidOperationException)
            {
                //a thread pool thread can be named only once
            }
            try
            {
                try
                {
                    // The comparison ignores case against the enum member's name; a match does
                    // nothing in this block, but the invoke below still runs.
                    if ((afe.methodinfo.Name).Equals(AgentAPIList.GetAgentStatus.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        //don't send anyting here
                    }
                    else if (afe.methodinfo.Name.EndsWith("RESP") && (afe.packetID == 999))
                    {
                        // This applies only to RESP methods with the default packet id 999. If the
                        // last argument is not a boxed int, the cast throws, the catch below logs
                        // it, and the invoke still happens.
                        if (((int)afe.args.GetValue(afe.args.Length - 1)) == Convert.ToInt32(SDKReturnCodes.POM_NOT_AVAILABLE))
                        {
                            tracer.finest("AgentFeedbackExecutor::ProcessThread() - Ignoring " + afe.methodinfo.Name + " with packetID : " + afe.packetID + " because last argument is " + ((int)afe.args.GetValue(afe.args.Length - 1)) + " (Ignore PacketACK)");
                        }
                    }
                    else if (afe.methodinfo.Name.CompareTo("POMNotAvailable") == 0)
                    {
                        // Unlike the GetAgentStatus check, this name match is exact and
                        // case-sensitive.
                        tracer.finest("AgentFeedbackExecutor::ProcessThread() - Ignoring " + afe.methodinfo.Name + " with packetID : " + afe.packetID + " (Ignore PacketACK)");
                    } 
                    
                }
                catch (Exception e)
                {   
                    // Errors from the name checks are logged here only, so control still reaches
                    // the invoke below.
                    tracer.error("AgentFeedbackExecutor::run() Caught exception while sending PacketACK in " + afe.methodinfo.Name + " - " + e.Message);
                    tracer.error("AgentFeedbackExecutor::run() Caught exception while sending PacketACK in " + afe.methodinfo.Name + " Source - " + e.Source);
                    tracer.error("AgentFeedbackExecutor::run() Caught exception while sending PacketACK in " + afe.methodinfo.Name + " TargetSite - " + e.TargetSite);
                    try
                    {
                        if (e.InnerException != null && e.InnerException.Message != null)
                        {
                            tracer.error("AgentFeedbackExecutor::run() Caught exception while sending PacketACK in " + afe.methodinfo.Name + " InnerException - " + e.InnerException);
                        }
                    }
                    catch (Exception ex)
                    {
                        tracer.error("AgentFeedbackExecutor::run() Exception while getting Inner Exception : " + ex.Message);
                    }
                    tracer.error("AgentFeedbackExecutor::run() Caught exception while sending PacketACK in " + afe.methodinfo.Name + " Data - " + e.Data);
                }
                
                // Invoke wraps any exception thrown by the handler itself in
                // TargetInvocationException, so the handler's real error shows up in the
                // InnerException line logged below.
                try
                {
                    // If both targets were set, pahi would win; each constructor sets only one of
                    // them.
                    if (afe.pahi != null)
                        afe.methodinfo.Invoke(afe.pahi, afe.args);
                    else
                        afe.methodinfo.Invoke(afe.pshi, afe.args);

                    tracer.finest("DONE INVOKE FOR : " + (afe.pahi != null ? afe.pahi.GetType() : afe.pshi.GetType()) + " WITH ID:" + afe.packetID.ToString());
                   
                }
                catch (System.Exception ex)
                {
                    tracer.error("AgentFeedbackExecutor::run() Caught exception in " + afe.methodinfo.Name + " - " + ex.Message);
                    tracer.error("AgentFeedbackExecutor::run() Caught exception in " + afe.methodinfo.Name + " Source - " + ex.Source);
                    tracer.error("AgentFeedbackExecutor::run() Caught exception in " + afe.methodinfo.Name + " TargetSite - " + ex.TargetSite);
                    try
                    {
                        tracer.error("AgentFeedbackExecutor::run() Caught exception in " + afe.methodinfo.Name + " InnerException - " + ex.InnerException);
                    }
                    catch (Exception exp)
                    {
                        tracer.error("AgentFeedbackExecutor::run() Exception while getting Inner Exception : " + exp.Message);
                    }
                    tracer.error("AgentFeedbackExecutor::run() Caught exception in " + afe.methodinfo.Name + " Data - " + ex.Data);
                    tracer.error("Stack Trace : " + ex.StackTrace);
                }

            }
            catch (Exception ex)
            {
                // Catches anything that escapes the inner catch blocks, such as an exception
                // thrown while building or writing their log lines.
                tracer.error("AgentFeedbackExecutor::run() Exception while calling method " + afe.methodinfo.Name + " - " + ex.Message);
                tracer.error("Stack Trace : " + ex.StackTrace);
            }
        }

    }
}
