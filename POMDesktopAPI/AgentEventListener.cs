/*
 * Turns received packets into typed calls on per-agent handler objects. Packets wait in one static
 * bounded queue shared by every listener. A thread started by RunThread polls that queue through
 * processEvent, and each dequeued message, or one passed straight in through processInternalEvent,
 * goes to the thread pool to run processSocketFeedback. That method finds the agent's handler and
 * looks up the target method by command name, adding "RESP" for the response branch. It parses the
 * positional string parameters with the get... helpers into object-model values and queues an
 * AgentFeedbackExecutor to invoke the method. The parsers share one rule: when the result code is
 * not the success string, they return a fixed empty or default value instead of parsing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Galdevia.POM.Agent.ObjectModel;
using log4net;
using POMDesktopAPI;

/// <summary>
/// Each instance owns one socket client and one polling thread, while the packet queue and
/// corePoolSize are static and shared by all instances.
/// </summary>
internal class AgentEventListener
{

    /// <summary>
    /// Bounded queue sized by SocketUtil.SC_RECEIVER_QUEUE_SIZE. Because it is static, a packet
    /// added through addPacketToQueue can be taken by any listener's polling thread. Enqueue and
    /// dequeue both lock on this same object, so those two operations never interleave.
    /// </summary>
    private static ArrayBlockingQueue.BlockingQueue packetsQueue = new ArrayBlockingQueue.BlockingQueue(SocketUtil.SC_RECEIVER_QUEUE_SIZE);

    /// <summary>
    /// Connection given to every AgentFeedbackExecutor in executeAgentTasksInSequence just before
    /// the executor is queued.
    /// </summary>
    private SocketClient socketClient;
    private Thread newThread;
    /// <summary>
    /// Loop condition of ProcessThread. Setting it to false through setKeepAlive lets the current
    /// pass finish and then ends the polling loop.
    /// </summary>
    private Boolean keepAlive = true;

    private static Tracer tracer = Tracer.getTracer();

    /// <summary>
    /// Static, so the two-argument constructor overwrites it for every instance, and the value from
    /// the last such constructor wins.
    /// </summary>
    private static int corePoolSize = 50;

    /// <summary>
    /// Result code that means success. Almost every parser compares against it ignoring case, and
    /// any other code, including an empty string, sends it down its empty or default path.
    /// </summary>
    private static readonly String SUCCESS_RESULT = "0";
    /// <summary>
    /// Smallest parameter count accepted before processSocketFeedback swaps the parameters for
    /// blank placeholders.
    /// </summary>
    private static readonly int MIN_FEEDBACK_VALUES = 1;
    /// <summary>
    /// Length of the blank placeholder array. Fixed indexes up to 9 stay in range once a short
    /// parameter list has been replaced.
    /// </summary>
    public static readonly int MAX_FEEDBACK_VALUES = 10;

    /// <summary>
    /// Leaves the polling thread unstarted; RunThread must be called before the shared queue is
    /// consumed.
    /// </summary>
    public AgentEventListener(SocketClient socketClient)
    {
        this.socketClient = socketClient;
    }

    private static ArrayBlockingQueue.BlockingQueue getPacketsQueue()
    {
        return packetsQueue;
    }

    /// <summary>
    /// Producer side of the shared queue. It takes the queue's lock, so it cannot overlap a dequeue
    /// made by getPacketFromQueue on a polling thread.
    /// </summary>
    public static void addPacketToQueue(Message pkt)
    {
        lock (packetsQueue)
        {
            packetsQueue.AgentEnqueue(pkt);
        }
    }

    /// <summary>
    /// Consumer side of the shared queue, under the same lock as addPacketToQueue. processEvent
    /// checks Count before calling this. A null result is logged there and still handed to the
    /// pool, where processSocketFeedback ignores it.
    /// </summary>
    private static Message getPacketFromQueue()
    {
        Message packetToBeProcessed = null;
        lock (packetsQueue)
        {
            packetToBeProcessed = (Message)packetsQueue.AgentDequeue();
        }
        return packetToBeProcessed;
    }

    /// <summary>
    /// Starts the polling thread only while the field is null, so later calls do nothing, even
    /// after the thread has ended. The name appends the new thread's managed id, for example
    /// AgentEventListener12, so log lines from different listeners can be told apart.
    /// </summary>
    public void RunThread()
    {
        if (newThread == null)
        {
            newThread = new Thread(new ThreadStart(ProcessThread));
            newThread.Name = "AgentEventListener" + newThread.ManagedThreadId;
            newThread.Start();
        }
    }

    /// <summary>
    /// Stops the thread with Thread.Abort rather than by clearing keepAlive, so ProcessThread can
    /// be cut off partway through a pass. newThread is not cleared, so RunThread will not start
    /// another thread on this instance afterwards.
    /// </summary>
    public void StopAgentEventListener()
    {
        if (null != newThread)
        {
            newThread.Abort();
        }
    }
    


    /// <summary>
    /// Returns Other for any non-success result without reading feedbackValue. It also returns
    /// Other when the parse throws, for example on null or on a name that is not a member, and then
    /// logs the error. Enum.Parse also accepts digit strings, so "7" yields the value 7 even if no
    /// member has it.
    /// </summary>
    public static Galdevia.POM.Agent.ObjectModel.POMContactType getPOMContactType(String feedbackValue, String result)
{
    POMContactType pomContactType = POMContactType.Other;
    if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
    {
        return POMContactType.Other;
    }
    try
    {
        pomContactType = (POMContactType)System.Enum.Parse(typeof(POMContactType), feedbackValue);
    }
    catch (Exception e)
    {
        Tracer.getTracer().error("AgentEventListener::getPOMContactType() - exception " + e.Message);
    }
    return pomContactType;
}

    /// <summary>
    /// Reads eighteen booleans in a fixed order, from Hold at index 0 to Connect at index 17; extra
    /// tokens are ignored. The value is split before the result is checked, so feedbackValue must
    /// be non-null even on failure. Nothing is caught here, so a missing token or text other than
    /// true or false throws to the caller. A non-success result yields
    /// Helper.AllFalseCapabilities().
    /// </summary>
    public static Galdevia.POM.Agent.ObjectModel.POMCapabilities getPOMCapabilities(String feedbackValue, String result)
    {
    	POMCapabilities pomCapabilities;
    	String[] tokens = feedbackValue.Split(SocketUtil.responseItemDelimeter);
    	int i = 0;
    	
    	if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
    	{
    	    pomCapabilities = Helper.AllFalseCapabilities();
    	}
    	else
    	{
    	    pomCapabilities = new POMCapabilities();
    	    pomCapabilities.Hold = bool.Parse(tokens[i++]);
    	    pomCapabilities.Unhold = bool.Parse(tokens[i++]);
    	    pomCapabilities.Transfer = bool.Parse(tokens[i++]);
    	    pomCapabilities.Conference = bool.Parse(tokens[i++]);
    	    pomCapabilities.Release = bool.Parse(tokens[i++]);
    	    pomCapabilities.Disposition = bool.Parse(tokens[i++]);
    	    pomCapabilities.Originate = bool.Parse(tokens[i++]);
    	    pomCapabilities.CreateCallback = bool.Parse(tokens[i++]);
    	    pomCapabilities.SendDTMF = bool.Parse(tokens[i++]);
    	    pomCapabilities.UpdateRecord = bool.Parse(tokens[i++]);
    	    pomCapabilities.LeaveConference = bool.Parse(tokens[i++]);
    	    pomCapabilities.Record = bool.Parse(tokens[i++]);
    	    pomCapabilities.LeaveConsult = bool.Parse(tokens[i++]);
    	    pomCapabilities.EndConference = bool.Parse(tokens[i++]);
    	    pomCapabilities.ChangeOwnership = bool.Parse(tokens[i++]);
    	    pomCapabilities.NotReady = bool.Parse(tokens[i++]);
    	    pomCapabilities.Ready = bool.Parse(tokens[i++]);
    	    // No post-increment, because Connect is the last field read.
    	    pomCapabilities.Connect = bool.Parse(tokens[i]);
    	}
      return pomCapabilities;
    }

    /// <summary>
    /// For a non-success result, returns the fixed three-item array Email, Error, Fax without
    /// parsing. Otherwise a single token is parsed alone. Two or more tokens are treated as a list
    /// ending in a trailing delimiter, and the empty last token is dropped:
    /// "Email&lt;d&gt;Fax&lt;d&gt;" splits into three tokens and yields a two-element array.
    /// </summary>
    public POMCallbackType[] getPOMCallbackTypeArray(String feedbackValue, String result)
    {
        POMCallbackType[] pomCallbackTypeArr;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            pomCallbackTypeArr
                = new POMCallbackType[] {POMCallbackType.Email, POMCallbackType.Error, POMCallbackType.Fax};
            return pomCallbackTypeArr;
        }
        String[] tokens = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        POMCallbackType[] cbTypes = null;
        // A lone token has no trailing delimiter to discard. Its parse sits outside any try, so an
        // unknown name throws to the caller.
        if (tokens.Length == 1)
        {
            cbTypes = new POMCallbackType[tokens.Length];
            cbTypes[0] = (POMCallbackType)System.Enum.Parse(typeof(POMCallbackType), tokens[0]);
            return cbTypes;
        }
        // One slot per token except the last. Each element is parsed in its own try, so an unknown
        // name leaves that slot at the enum's default value, its stack trace is logged, and the
        // other slots still fill in.
        cbTypes = new POMCallbackType[tokens.Length - 1];
        for (int x = 0; x < tokens.Length - 1; x++)
        {
            try
            {
                cbTypes[x] = (POMCallbackType)System.Enum.Parse(typeof(POMCallbackType), tokens[x]);
            }
            catch (Exception e)
            {
                Tracer.getTracer().error("Stack Trace : " + e.StackTrace);
            }
        }
        return cbTypes;
    }
    

    /// <summary>
    /// Same token rules and same Email, Error, Fax fallback as getPOMCallbackTypeArray, but one try
    /// covers the whole parse. The first unknown name stops the filling and is logged, and the
    /// array comes back as far as it was filled, with later slots at the default value.
    /// </summary>
    public Galdevia.POM.Agent.ObjectModel.POMDestinationType[] getPOMDestinationTypeArray(String feedbackValue, String result)
    {
        POMDestinationType[] pomDestTypeArr;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            pomDestTypeArr 
                = new POMDestinationType[] {POMDestinationType.Email, POMDestinationType.Error, POMDestinationType.Fax};
            return pomDestTypeArr;
        }
        String[] tokens = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        POMDestinationType[] destTypes = null;
        try
        {
            if (tokens.Length == 1)
            {
                destTypes = new POMDestinationType[tokens.Length];
                destTypes[0] = (POMDestinationType)System.Enum.Parse(typeof(POMDestinationType), tokens[0]);
            }
            else
            {
                destTypes = new POMDestinationType[tokens.Length - 1];
                for (int x = 0; x < tokens.Length - 1; x++)
                {
                    destTypes[x] = (POMDestinationType)System.Enum.Parse(typeof(POMDestinationType), tokens[x]);
                }
            }
        }
        catch (Exception e)
        {
            Tracer.getTracer().error("getPOMDestinationTypeArray Exception : " + e.Message);
            Tracer.getTracer().error("getPOMDestinationTypeArray Stack Trace : " + e.StackTrace);
        }
        return destTypes;
    }
    
    /// <summary>
    /// One-element array holding a destination blanked by Helper.SetEmptyPOMDestination. It stands
    /// in for the destination list when a failed response carries nothing to parse.
    /// </summary>
    public Galdevia.POM.Agent.ObjectModel.POMDestination[] getEmptyPOMDestinationsArray()
    {
        POMDestination[] emptyPomDestArr = new POMDestination[1];
        POMDestination emptyPomDest = new POMDestination();
        Helper.SetEmptyPOMDestination(emptyPomDest);
        emptyPomDestArr[0] = emptyPomDest;
        return emptyPomDestArr;
    }

    /// <summary>
    /// Completion-code version of getEmptyPOMDestinationsArray: a one-element array holding one
    /// code blanked by Helper.SetEmptyPOMCompletionCode.
    /// </summary>
    public Galdevia.POM.Agent.ObjectModel.POMCompletionCode[] getEmptyPOMCompletionCodeArray()
    {
        POMCompletionCode[] emptyPomCompCodeArr = new POMCompletionCode[1];
        POMCompletionCode emptyPomCompCode = new POMCompletionCode();
        Helper.SetEmptyPOMCompletionCode(emptyPomCompCode);
        emptyPomCompCodeArr[0] = emptyPomCompCode;
        return emptyPomCompCodeArr;
    }


    /// <summary>
    /// Reads flat groups of six fields per destination: name, value, type, timezone, presence and
    /// state. The array length is the token count divided by six, which absorbs the trailing empty
    /// token. Two destinations plus a trailing delimiter give 13 tokens and 13/6 = 2 slots; the
    /// loop runs at k = 0 and k = 6 and stops at k = 12, because k must stay below 12.
    /// </summary>
    public Galdevia.POM.Agent.ObjectModel.POMDestination[] getPOMDestinationsArray(String feedbackValue, String result)
    {
        // Must equal the number of reads in the loop body below; changing the record layout means
        // changing both together.
        int NumberOfPOMDestMembers = 6;
        POMDestination[] pomDestArr;
        POMDestination pomDest;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            pomDestArr = new POMDestination[1];
            pomDest = new POMDestination();
            Helper.SetEmptyPOMDestination(pomDest);
            pomDestArr[0] = pomDest;
            return pomDestArr;
        }
        String[] temparr = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        //the result is a string of the format
        //_dest1_{POMDestStringFormat};dest2_{POMDestStringFormat};...dest_8_{POMDestStringFormat};
        POMDestination[] pomDestinations = new POMDestination[temparr.Length / NumberOfPOMDestMembers];
        int p = 0;
        int k = 0;
        // The bound leaves out the final token, the empty one after the last delimiter. A type
        // name that is not a POMDestinationType member throws out of this method, since nothing
        // here catches it.
        while (k < temparr.Length - 1)
        {
            POMDestination pomDestination = new POMDestination();
            pomDestination.destinationName = temparr[k++];
            pomDestination.destinationValue = temparr[k++];
            pomDestination.destinationType = (POMDestinationType) System.Enum.Parse(typeof(POMDestinationType), temparr[k++]);
            pomDestination.timeZone = temparr[k++];
            pomDestination.presence = temparr[k++];
            pomDestination.state = temparr[k++];
            pomDestinations[p++] = pomDestination;
        }
        return pomDestinations;
    }

    /// <summary>
    /// Seven fields per callback destination: name, value, callback type, timezone, presence, state
    /// and zone. Two destinations plus a trailing delimiter give 15 tokens, 15/7 = 2 slots, and
    /// passes at k = 0 and k = 7. Any parse or index error is caught and replaced with the same
    /// one-element blank array used for a non-success result.
    /// </summary>
    public POMCallbackDest[] getPOMCallbackDestsArray(String feedbackValue, String result)
    {
        int NumberOfPOMCBDestMembers = 7;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            POMCallbackDest[] pomDestArr = new POMCallbackDest[1];
            POMCallbackDest pomDest = new POMCallbackDest();
            Helper.SetEmptyPOMCallbackDest(pomDest);
            pomDestArr[0] = pomDest;
            return pomDestArr;
        }
        try
        {
            String[] temparr = feedbackValue.Split(SocketUtil.responseItemDelimeter);
            //the result is a string of the format
            //_cb1_{POMCallbackStringFormat};cb2_{POMCbStringFormat};...cb_8_{POMCbStringFormat};
            POMCallbackDest[] pomCbDests = new POMCallbackDest[temparr.Length / NumberOfPOMCBDestMembers];
            int p = 0;
            int k = 0;
            // Stops before the empty token that follows the last delimiter; at k = 14 of 15 tokens
            // the loop ends.
            while (k < temparr.Length - 1)
            {
                POMCallbackDest pomCbDest = new POMCallbackDest();
                pomCbDest.destinationName = temparr[k++];
                pomCbDest.destinationValue = temparr[k++];
                pomCbDest.callbackType = (POMCallbackType) System.Enum.Parse(typeof(POMCallbackType), temparr[k++]);
                pomCbDest.timeZone = temparr[k++];
                pomCbDest.presence = temparr[k++];
                pomCbDest.state = temparr[k++];
                pomCbDest.pomZone = temparr[k++];
                pomCbDests[p++] = pomCbDest;
            }
            return pomCbDests;
        }
        catch (Exception e)
        {
            POMCallbackDest[] pomDestArr = new POMCallbackDest[1];
            POMCallbackDest pomDest = new POMCallbackDest();
            Helper.SetEmptyPOMCallbackDest(pomDest);
            pomDestArr[0] = pomDest;
            Tracer.getTracer().error("AgentEventListener::getPOMCallbacksDestsArray Exception : " + e.Message);
            Tracer.getTracer().error("AgentEventListener::getPOMCallbacksDestsArray  Stack Trace : " + e.StackTrace);
            return pomDestArr;
        }
    }
    /// <summary>
    /// The value is split before the result is checked, so it must be non-null in both cases. On
    /// success, the first two tokens become the id and the value, and fewer than two tokens throws
    /// to the caller.
    /// </summary>
    public POMCompletionCode getPOMCompletionCode(String feedbackValue, String result)
    {
        POMCompletionCode completionCode = new POMCompletionCode();
        String[] ccTokens = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            Helper.SetEmptyPOMCompletionCode(completionCode);
        }
        else
        {
            completionCode.codeID = ccTokens[0];
            completionCode.codeValue = ccTokens[1];
        }
        return completionCode;
    }

    /// <summary>
    /// Helper.SetDefaultPOMWrapupDetails supplies the defaults both for a non-success result and
    /// for any parse failure, so a non-null object is always returned. Tokens 30, true, 5 and Sale
    /// give AcwMaxTime 30, AcwExtendable true and a default code with id 5 and value Sale.
    /// </summary>
    public POMWrapupDetails getPOMWrapupDetails(String feedbackValue, String result)
    {
        //the feedback value is of the format - {int(wrapuptime)};{bool(extendable)};{POMCompCodeStringFormat}
        POMWrapupDetails pomWrapupDetails = new POMWrapupDetails();
        try
        {
            if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
            {
                Helper.SetDefaultPOMWrapupDetails(pomWrapupDetails);
            }
            else
            {
                String[] tokens = feedbackValue.Split(SocketUtil.responseItemDelimeter);
                pomWrapupDetails.AcwMaxTime = Convert.ToInt32(tokens[0]);
                pomWrapupDetails.AcwExtendable = Convert.ToBoolean(tokens[1]);
                // Joins the two completion-code tokens back into one string, because
                // getPOMCompletionCode splits it again. The success code is forced on that call so
                // the tokens are always parsed.
                String stringPomComp = tokens[2] + SocketUtil.responseItemDelimeter + tokens[3];
                pomWrapupDetails.DefaultCompCode = getPOMCompletionCode(stringPomComp, SUCCESS_RESULT);
            }
        }
        catch (Exception e)
        {
            Helper.SetDefaultPOMWrapupDetails(pomWrapupDetails);
            Tracer.getTracer().error("AgentEventListener::getPOMWrapupDetails Exception : " + e.Message);
            Tracer.getTracer().error("AgentEventListener::getPOMWrapupDetails Stack Trace : " + e.StackTrace);
        }
        return pomWrapupDetails;
    }
    
    /// <summary>
    /// Each element is one key/value string split on KEY_VALUE_SEPERATOR. Only the first two pieces
    /// are kept, so text after a second separator is lost. An element with no separator makes
    /// tokens[1] throw to the caller. A non-success result gives one blank pair.
    /// </summary>
    public static POMKeyValuePair[] getPOMKeyValuePairArrayFromArrayList(String[] feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            POMKeyValuePair[] pomKvpArr = new POMKeyValuePair[1];
            POMKeyValuePair pomKvp = new POMKeyValuePair();
            Helper.SetEmptyPOMKeyValuePair(pomKvp);
            pomKvpArr[0] = pomKvp;
            return pomKvpArr;
        }
        POMKeyValuePair[] pomKeyVals = new POMKeyValuePair[feedbackValue.Length];
        for (int x = 0; x < feedbackValue.Length; x++)
        {
            POMKeyValuePair pomKeyValue = new POMKeyValuePair();
            String[] tokens = feedbackValue[x].Split(SocketUtil.KEY_VALUE_SEPERATOR);
            pomKeyValue.key = tokens[0];
            pomKeyValue.value = tokens[1];
            // Removes one trailing semicolon, so "x;" becomes "x". Only a single character is
            // removed even when several semicolons end the value.
            if (pomKeyValue.value.EndsWith(";"))
            {
                pomKeyValue.value = pomKeyValue.value.Remove(pomKeyValue.value.Length - 1, 1);
            }
            pomKeyVals[x] = pomKeyValue;
        }
        return pomKeyVals;
    }

    /// <summary>
    /// Like getPOMKeyValuePairArrayFromArrayList, but the pairs arrive in one delimited string and
    /// no trailing semicolon is stripped. Every item after the split, including an empty item left
    /// by a trailing delimiter, must contain the key/value separator, or tokens[1] throws.
    /// </summary>
    public static POMKeyValuePair[] getPOMKeyValuePairArray(String feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            POMKeyValuePair[] pomKvpArr = new POMKeyValuePair[1];
            POMKeyValuePair pomKvp = new POMKeyValuePair();
            Helper.SetEmptyPOMKeyValuePair(pomKvp);
            pomKvpArr[0] = pomKvp;
            return pomKvpArr;
        }
        String[] tmparr = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        POMKeyValuePair[] pomKeyVals = new POMKeyValuePair[tmparr.Length];
        for (int x = 0; x < tmparr.Length; x++)
        {
            POMKeyValuePair pomKeyValue = new POMKeyValuePair();
            String[] tokens = tmparr[x].Split(SocketUtil.KEY_VALUE_SEPERATOR);
            pomKeyValue.key = tokens[0];
            pomKeyValue.value = tokens[1];
            pomKeyVals[x] = pomKeyValue;
        }
        return pomKeyVals;
    }

    /// <summary>
    /// Six fields per number: default flag, name, number, timezone, state and wireless. An empty
    /// last token is left out of the loop bound, while the array size uses the full count. For
    /// example, 13 tokens ending in an empty one give len 12 and 13/6 = 2 slots, filled at j = 0
    /// and j = 6.
    /// </summary>
    public static POMContactNumber[] getPOMContactNumberArray(String feedbackValue, String result)
    {
        int NumberOfPOMContactNumberMembers = 6;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            POMContactNumber[] pomContactNumArr = new POMContactNumber[1];
            POMContactNumber pomContactNum = new POMContactNumber();
            Helper.SetEmptyPOMContactNumber(pomContactNum);
            pomContactNumArr[0] = pomContactNum;
            return pomContactNumArr;
        }
        String[] tokens = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        POMContactNumber[] pomContactNums = new POMContactNumber[tokens.Length / NumberOfPOMContactNumberMembers];
        int m = 0;

        int len = tokens.Length;
        // An empty value splits into one empty token, so len falls to 0 and an empty array is
        // returned. Only the last token is checked this way.
        if (tokens[len - 1].Equals(""))
        {
            len -= 1;
        }
        int j = 0;
        while (j < len)
        {
            POMContactNumber pomContactNumber = new POMContactNumber();
            pomContactNumber.IsDefault = bool.Parse(tokens[j++]);
            pomContactNumber.Name = tokens[j++];
            pomContactNumber.Number = tokens[j++];
            pomContactNumber.Timezone = tokens[j++];
            pomContactNumber.State = tokens[j++];
            pomContactNumber.Wireless = tokens[j++];
            pomContactNums[m++] = pomContactNumber;
        }
        return pomContactNums;
    }
    
    /// <summary>
    /// Pairs of id and value. "1&lt;d&gt;A&lt;d&gt;2&lt;d&gt;B&lt;d&gt;" gives 5 tokens and 5/2 = 2
    /// slots. The reads happen at k = 0 and k = 2, and the loop ends at k = 4 because the bound is
    /// 4.
    /// </summary>
    public POMCompletionCode[] getCompletionCodesArray(String feedbackValue, String result)
    {
        int NumberOfPOMCompletionCodeMembers = 2;
        POMCompletionCode[] pomCompCodeArr;
        POMCompletionCode pomCompCode;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            pomCompCodeArr = new POMCompletionCode[1];
            pomCompCode = new POMCompletionCode();
            Helper.SetEmptyPOMCompletionCode(pomCompCode);
            pomCompCodeArr[0] = pomCompCode;
            return pomCompCodeArr;
        }
        String[] temparr = feedbackValue.Split(SocketUtil.responseItemDelimeter);
        POMCompletionCode[] pomCompCodes = new POMCompletionCode[temparr.Length / NumberOfPOMCompletionCodeMembers];
        int n = 0;
        int k = 0;
        while (k < temparr.Length - 1)
        {
            POMCompletionCode pomCompCode1 = new POMCompletionCode();
            pomCompCode1.codeID = temparr[k++];
            pomCompCode1.codeValue = temparr[k++];
            pomCompCodes[n++] = pomCompCode1;
        }
        return pomCompCodes;
    }

    /// <summary>
    /// On success, copies the notes one-for-one into a new array. On a non-success result, only
    /// slot 0 is set to an empty string and the rest stay null.
    /// </summary>
    public static String[] getAgentNotesFromArray(String[] feedbackParams, String result)
    {
        String[] resParams = new String[feedbackParams.Length];
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            resParams[0] = "";
            return resParams;
        }
        for (int y = 0; y < feedbackParams.Length; y++)
        {
            resParams[y] = feedbackParams[y];
        }
        return resParams;
    }

    /// <summary>
    /// Returns null rather than an empty array for a non-success result or when any attribute
    /// fails, so callers must check for null. Each parameter is one key/value string handled by
    /// checkAndSetAttribute.
    /// </summary>
    public static POMAttribute[] getContactAttributes(String[] feedbackParams, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        POMAttribute[] attribs = new POMAttribute[feedbackParams.Length];
        int k = 0;
        try
        {
            foreach (String feedbackParam in feedbackParams)
            {
                POMAttribute attribute = new POMAttribute();
                String[] tokens = feedbackParam.Split(SocketUtil.KEY_VALUE_SEPERATOR);
                checkAndSetAttribute(attribute, tokens);
                attribs[k++] = attribute;
            }
        }
        catch (Exception e)
        {
            Tracer.getTracer().error("Exception in getContactAttributes - " + e.Message);
            Tracer.getTracer().error("StackTrace in getContactAttributes - " + e.StackTrace);
            attribs = null;
        }
        return attribs;
    }

    /// <summary>
    /// Fixed positional layout: ID, title, first name and last name, then one string each for
    /// phones, emails and addresses, then an optional custom-fields string. List strings are split
    /// on COMPLEX_MEMBER_ITEMS_SEPERATOR with empty entries removed, and each item is one
    /// attribute. Any exception, such as too few parameters, resets the whole object through
    /// Helper.SetEmptyPOMCustomerDetails, as a non-success result does.
    /// </summary>
    public static POMCustomerDetails getCustomerDetails(String[] feedbackParams, String result)
    {
        POMCustomerDetails pomCustDetails = new POMCustomerDetails();
        try
        {
            // Advanced after each positional read, so the block order below must match the order
            // in which the parameters arrive.
            int paramIndex = 0;
            if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
            {
                Helper.SetEmptyPOMCustomerDetails(pomCustDetails);
            }
            else
            {
                POMAttribute idAttrib = new POMAttribute();
                String[] tokens = feedbackParams[paramIndex++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                checkAndSetAttribute(idAttrib, tokens);
                pomCustDetails.ID = idAttrib;

                POMAttribute titleAttrib = new POMAttribute();
                tokens = feedbackParams[paramIndex++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                checkAndSetAttribute(titleAttrib, tokens);
                pomCustDetails.Title = titleAttrib;

                POMAttribute firstnameAttrib = new POMAttribute();
                tokens = feedbackParams[paramIndex++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                checkAndSetAttribute(firstnameAttrib, tokens);
                pomCustDetails.Firstname = firstnameAttrib;

                POMAttribute lastnameAttrib = new POMAttribute();
                tokens = feedbackParams[paramIndex++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                checkAndSetAttribute(lastnameAttrib, tokens);
                pomCustDetails.Lastname = lastnameAttrib;

                // Five items in a row form one phone: number, country code, timezone, state and
                // wireless. The array is sized with Helper.NUMBER_OF_PHONEADDRESS_ITEMS while the
                // loop reads five items per pass, so the two counts must agree.
                String[] phoneTmpstr = feedbackParams[paramIndex++].Split(SocketUtil.COMPLEX_MEMBER_ITEMS_SEPERATOR
                        , StringSplitOptions.RemoveEmptyEntries);
                int phoneArrSize = phoneTmpstr.Length / Helper.NUMBER_OF_PHONEADDRESS_ITEMS;
                POMPhone[] pomPhones = new POMPhone[phoneArrSize];
                int pomPhoneIndex = 0;
                // The body advances i four times and the for header once more, using five items
                // per pass. An item count that is not a multiple of five runs past the end and
                // lands in the catch below.
                for (int i = 0; i < phoneTmpstr.Length; i++)
                {
                    POMPhone pomPhone = new POMPhone();
                    POMAttribute pomPhoneNum = new POMAttribute();
                    tokens = phoneTmpstr[i].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(pomPhoneNum, tokens);
                    pomPhone.phoneNumber = pomPhoneNum;

                    i++;
                    POMAttribute pomCCode = new POMAttribute();
                    tokens = phoneTmpstr[i].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(pomCCode, tokens);
                    pomPhone.countryCode = pomCCode;

                    i++;
                    POMAttribute pomTimeZone = new POMAttribute();
                    tokens = phoneTmpstr[i].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(pomTimeZone, tokens);
                    pomPhone.timezone = pomTimeZone;

                    i++;
                    POMAttribute pomState = new POMAttribute();
                    tokens = phoneTmpstr[i].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(pomState, tokens);
                    pomPhone.state = pomState;

                    i++;
                    POMAttribute pomIsWireless = new POMAttribute();
                    tokens = phoneTmpstr[i].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(pomIsWireless, tokens);
                    pomPhone.wireless = pomIsWireless;
                    pomPhones[pomPhoneIndex] = pomPhone;
                    pomPhoneIndex++;
                }
                pomCustDetails.PhoneFields = pomPhones;

                // Each email item is one attribute, so the count is used as it is, with no
                // grouping.
                String[] emailTmpStr = feedbackParams[paramIndex++].Split(SocketUtil.COMPLEX_MEMBER_ITEMS_SEPERATOR
                        , StringSplitOptions.RemoveEmptyEntries);
                int emailTmpStrSize = emailTmpStr.Length;
                POMAttribute[] emailAttribs = new POMAttribute[emailTmpStrSize];
                for (int f = 0; f < emailTmpStrSize; f++)
                {
                    tokens = emailTmpStr[f].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    POMAttribute tmpEAttrib = new POMAttribute();
                    checkAndSetAttribute(tmpEAttrib, tokens);
                    emailAttribs.SetValue(tmpEAttrib, f);
                }
                pomCustDetails.EmailFields = emailAttribs;

                // Seven items form one address: Line1 to Line5, Country and ZipCode.
                String[] addressTmpstr = feedbackParams[paramIndex++].Split(SocketUtil.COMPLEX_MEMBER_ITEMS_SEPERATOR
                        , StringSplitOptions.RemoveEmptyEntries);
                int addressArrSize = addressTmpstr.Length / Helper.NUMBER_OF_POMADDRESS_MEMBERS;
                POMAddress[] pomAddresses = new POMAddress[addressArrSize];
                int j = 0;
                int pomAddressesArrIndex = 0;
                // The bound is whole groups times the group size, so items left after the last
                // complete address are never read.
                while (j < (addressArrSize * Helper.NUMBER_OF_POMADDRESS_MEMBERS))
                {
                    POMAddress pomAddress = new POMAddress();

                    POMAttribute addressAttrib1 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib1, tokens);
                    pomAddress.Line1 = addressAttrib1;

                    POMAttribute addressAttrib2 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib2, tokens);
                    pomAddress.Line2 = addressAttrib2;

                    POMAttribute addressAttrib3 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib3, tokens);
                    pomAddress.Line3 = addressAttrib3;

                    POMAttribute addressAttrib4 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib4, tokens);
                    pomAddress.Line4 = addressAttrib4;

                    POMAttribute addressAttrib5 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib5, tokens);
                    pomAddress.Line5 = addressAttrib5;

                    POMAttribute addressAttrib6 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib6, tokens);
                    pomAddress.Country = addressAttrib6;

                    POMAttribute addressAttrib7 = new POMAttribute();
                    tokens = addressTmpstr[j++].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                    checkAndSetAttribute(addressAttrib7, tokens);
                    pomAddress.ZipCode = addressAttrib7;
                    pomAddresses.SetValue(pomAddress, pomAddressesArrIndex++);
                }
                pomCustDetails.AddressList = pomAddresses;

                POMAttribute[] cfields = null;
                // Custom fields are optional. If the parameters end after the addresses, a single
                // blank STRING attribute is stored instead of null.
                if (feedbackParams.Length > paramIndex)
                {
                    String[] cfieldsTmpstr = feedbackParams[paramIndex++].Split(SocketUtil.COMPLEX_MEMBER_ITEMS_SEPERATOR
                            , StringSplitOptions.RemoveEmptyEntries);
                    int cfieldsTmpstrSize = cfieldsTmpstr.Length;
                    cfields = new POMAttribute[cfieldsTmpstrSize];
                    for (int cf = 0; cf < cfieldsTmpstrSize; cf++)
                    {
                        tokens = cfieldsTmpstr[cf].Split(SocketUtil.KEY_VALUE_SEPERATOR);
                        POMAttribute tmpCfAttrib = new POMAttribute();
                        checkAndSetAttribute(tmpCfAttrib, tokens);
                        cfields.SetValue(tmpCfAttrib, cf);
                    }
                }
                else
                {
                    cfields = new POMAttribute[1];
                    POMAttribute tmpCfAttrib = new POMAttribute();
                    tmpCfAttrib.key = "";
                    tmpCfAttrib.value = "";
                    tmpCfAttrib.attributeType = POMAttributeType.STRING;
                    cfields.SetValue(tmpCfAttrib, 0);
                }
                pomCustDetails.CustomFields = cfields;
            }
        }
        catch (Exception e)
        {
            Tracer.getTracer().error("Exception in GetCustomerDetails - " + e.Message);
            Tracer.getTracer().error("StackTrace in GetCustomerDetails - " + e.StackTrace);
            Helper.SetEmptyPOMCustomerDetails(pomCustDetails);
        }
        return pomCustDetails;
    }

    /// <summary>
    /// Returns the second piece after splitting on KEY_VALUE_SEPERATOR, so "key&lt;s&gt;abc" gives
    /// "abc" and a value holding the separator again is cut there. Null is logged and treated as
    /// blank, and a blank input returns blank. A non-blank string without the separator makes st[1]
    /// throw.
    /// </summary>
    private String getSessionID(String sessionIDString)
    {
        String sessionID = "";
        if (null == sessionIDString)
        {
            Tracer.getTracer().error("AgentEventListener::getSessionID() sessionIDString = null. Setting it to blank.");
            sessionIDString = "";
        }
        if (!sessionIDString.Equals(""))
        {
            sessionID = sessionIDString;
            String[] st = sessionID.Split(SocketUtil.KEY_VALUE_SEPERATOR);
            sessionID = st[1];
            Tracer.getTracer().finest("getSessionID sessionID = " + sessionID);
        }
        return sessionID;
    }

    /// <summary>
    /// Reads nineteen positional fields, indexes 0 to 18, in the order below. The contact type goes
    /// through getPOMContactType and the numbers block through getPOMContactNumberArray, both with
    /// the same result code. Extra parameters are ignored here; the AGTConsultNotify branch reads
    /// index 19 on its own. A missing or malformed field throws to the caller.
    /// </summary>
    public POMContact getPOMContact(String[] feedbackParams, String result)
    {
        POMContact pomContact = new POMContact();
        int index = 0;
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            Helper.SetEmptyPOMContact(pomContact);
        }
        else
        {
            pomContact.ContactType = getPOMContactType(feedbackParams[index++], result);
            pomContact.CanCancel = bool.Parse(feedbackParams[index++]);
            pomContact.Timed = bool.Parse(feedbackParams[index++]);
            pomContact.Timeout = long.Parse(feedbackParams[index++]);
            pomContact.ScriptURL = feedbackParams[index++];
            pomContact.ScriptFailoverURL = feedbackParams[index++];
            pomContact.ContactNumbers = getPOMContactNumberArray(feedbackParams[index++], result);
            pomContact.DefaultNumber = feedbackParams[index++];
            pomContact.CampaignName = feedbackParams[index++];
            pomContact.SkillsetName = feedbackParams[index++];
            pomContact.CanEnterFreeFormNumber = bool.Parse(feedbackParams[index++]);
            pomContact.CanDial = bool.Parse(feedbackParams[index++]);
            pomContact.CanReschedule = bool.Parse(feedbackParams[index++]);
            pomContact.ExpiryTime = feedbackParams[index++];
            pomContact.ContactID = long.Parse(feedbackParams[index++]);
            pomContact.SkillsetID = feedbackParams[index++];
            pomContact.CallbackNotes = feedbackParams[index++];
            pomContact.ContactListName = feedbackParams[index++];
            pomContact.ContactListId = int.Parse(feedbackParams[index++]);
        }
        return pomContact;
    }

    

    /// <summary>
    /// Builds a new map on each call and lets Helper.SetZonePAMMapUsingFeedbackValue fill it from
    /// the parameters.
    /// </summary>
    private Dictionary<String, PAMSocketInfo> getZonePAMMapping(String[] feedbackValue)
    {
        Dictionary<String, PAMSocketInfo> zonePAMMap = new Dictionary<string, PAMSocketInfo>();
        Helper.SetZonePAMMapUsingFeedbackValue(zonePAMMap, feedbackValue);
        return zonePAMMap;
    }

    /// <summary>
    /// The non-success path returns before feedbackValue is read, so null is accepted there.
    /// </summary>
    public bool getBooleanValueFromFeedback(String feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            return true;   //make it true by default
        }
        return bool.Parse(feedbackValue);
    }

    /// <summary>
    /// Any name or number that Enum.Parse rejects throws to the caller; only a non-success result
    /// gives the INVALID value.
    /// </summary>
    public POMDialFailReason getPOMDialFailReasonFromFeedback(String feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            return POMDialFailReason.INVALID_POM_DIAL_FAIL_REASON;
        }
        return (POMDialFailReason)System.Enum.Parse(typeof(POMDialFailReason), feedbackValue);
    }

    /// <summary>
    /// Returns OutOfService for a non-success result without reading feedbackValue. The
    /// AGTStateChange branch relies on this when it passes null.
    /// </summary>
    public POMAgentState getPOMAgentStateFromFeedback(String feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            return POMAgentState.OutOfService;
        }
        return (POMAgentState)System.Enum.Parse(typeof(POMAgentState),feedbackValue);
    }

    /// <summary>
    /// Static, unlike the other single-value parsers. A non-success result yields
    /// POMCallState.NULL, and parse errors on success propagate.
    /// </summary>
    public static POMCallState getPOMCallStateFromFeedback(String feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            return POMCallState.NULL;
        }
        return (POMCallState)System.Enum.Parse(typeof(POMCallState), feedbackValue);
    }

    /// <summary>
    /// Either blanks the new destination or fills it from the whole string through
    /// Helper.SetPOMDestinationUsingString.
    /// </summary>
    public POMDestination getPOMDestinationFromFeedback(String feedbackValue, String result)
    {
        POMDestination pomDestination = new POMDestination();
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            Helper.SetEmptyPOMDestination(pomDestination);
        }
        else
        {
            Helper.SetPOMDestinationUsingString(pomDestination, feedbackValue);
        }
        return pomDestination;
    }

    /// <summary>
    /// Zero for a non-success result. Otherwise long.Parse, which throws on empty or non-numeric
    /// text.
    /// </summary>
    public long getLongValueFromFeedback(String feedbackValue, String result)
    {
        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            return 0;
        }
        return long.Parse(feedbackValue);
    }

    /// <summary>
    /// Key from the first token and value from the second, each defaulting to an empty string;
    /// tokens after the second are ignored.
    /// </summary>
    private static void checkAndSetKeyValuePair(POMKeyValuePair pair, String[] tokens)
    {
        //KeyValue pair is specified only by the name of key. 
        if (tokens.Length != 0)
        {
            pair.key = tokens[0];
        }
        else
        {
            pair.key = "";
        }
        //KeyValue pair is specified only by the name of key. 
        if (tokens.Length > 1)
        {
            pair.value = tokens[1];
        }
        else
        {
            pair.value = "";
        }
    }
    /// <summary>
    /// Rebuilds a key, value and type from tokens split on KEY_VALUE_SEPERATOR. Everything after
    /// the key is joined back with that separator, so a value that contains it keeps its full text.
    /// A missing key becomes empty, and a missing value gives an empty STRING attribute.
    /// </summary>
    private static void checkAndSetAttribute(POMAttribute attribute, String[] tokens)
    {
        if (tokens.Length != 0)
        {
            attribute.key = tokens[0];
        }
        else
        {
            attribute.key = "";
        }
        if (tokens.Length > 1)
        {
            String attributeValue = tokens[1];
            // For tokens k, a and b, the value is rebuilt as a<sep>b.
            for (int i = 2; i < tokens.Length; i++)
            {
                attributeValue = attributeValue + SocketUtil.KEY_VALUE_SEPERATOR + tokens[i];
            }

            // A type suffix is recognised only if KEYVALUE_ATTRIBUTE_SEPERATOR appears in the
            // rebuilt value. Without it, attributeType keeps whatever the object already held.
            int typeIndex = attributeValue.IndexOf(SocketUtil.KEYVALUE_ATTRIBUTE_SEPERATOR);
            if (typeIndex != -1)
            {
                // The attribute marker followed by the key/value separator forms the split
                // pattern, which Regex.Split reads as a regular expression. The piece before it is
                // the value and the piece after names a POMAttributeType. An unknown or missing
                // type name falls back to STRING through the catch.
                String exp = SocketUtil.KEYVALUE_ATTRIBUTE_SEPERATOR + SocketUtil.KEY_VALUE_SEPERATOR;
                String[] tokens2 = System.Text.RegularExpressions.Regex.Split(attributeValue, exp);
                attribute.value = tokens2[0];
                try
                {
                    attribute.attributeType = (POMAttributeType)Enum.Parse(typeof(POMAttributeType), tokens2[1]);
                }
                catch (Exception)
                {
                    attribute.attributeType = POMAttributeType.STRING;
                }
            }
            else
            {
                attribute.value = attributeValue;
            }
        }
        else
        {
            attribute.value = "";
            attribute.attributeType = POMAttributeType.STRING;
        }
    }

    //This function creates an array of POMZoneInfo objects from the values received from PAM.
    private POMZoneInfo[] GetPOMZoneInfoArray(String[] feedbackParams)
    {
        // An empty parameter list returns null rather than an empty array.
        POMZoneInfo[] zoneInfo = new POMZoneInfo[1];
        if (feedbackParams.Length != 0)
        {
            zoneInfo = new POMZoneInfo[feedbackParams.Length];
        }
        else
        {
            zoneInfo = null;
        }

        for (int i = 0; i < feedbackParams.Length; i++)
        {
            POMZoneInfo tmpZoneInfo = new POMZoneInfo();
            try
            {
                // Each parameter is split on a literal semicolon into zone name, IP and port.
                String[] p = System.Text.RegularExpressions.Regex.Split(feedbackParams[i], @"\;");
                tmpZoneInfo.zoneName = p[0];
                tmpZoneInfo.zoneIP = p[1];
                tmpZoneInfo.zonePort = p[2];
            }
            catch (Exception e)
            {
                Tracer.getTracer().error("AgentEventListener::GetPOMZoneInfoArray() - EXCEPTION - " + e.Message);
                Tracer.getTracer().error(e.StackTrace);
            }
            finally
            {
                // The finally stores the object even when the split failed, so a malformed entry
                // still appears, holding only the fields set before the error.
                zoneInfo[i] = tmpZoneInfo;
            }
        }
        return zoneInfo;
    }
    
       
    //This function will use by GetOrganizationList, so the implementation will depend on the framing by PAM.
    private POMOrganizationInfo[] GetOrganizationInfoArray(String[] feedbackParams)
    {
        // As in GetPOMZoneInfoArray, an empty parameter list returns null.
        POMOrganizationInfo[] orgInfo = new POMOrganizationInfo[1];
        if (feedbackParams.Length != 0)
        {
            orgInfo = new POMOrganizationInfo[feedbackParams.Length];
        }
        else
        {
            orgInfo = null;
        }

        for (int i = 0; i < feedbackParams.Length; i++)
        {
            POMOrganizationInfo tmpOrgInfo = new POMOrganizationInfo();
            try
            {
                // Name and numeric id are required. An optional third item lists zone names
                // separated by responseIntraItemDelimeter. A non-numeric id is logged, and the
                // stored entry then has only its name set.
                String[] p = feedbackParams[i].Split(SocketUtil.responseItemDelimeter);
                tmpOrgInfo.organizationName = p[0];
                tmpOrgInfo.organizationId = int.Parse(p[1]);
                if (p.Length > 2)
                {
					tmpOrgInfo.pomZoneName = p[2].Split(SocketUtil.responseIntraItemDelimeter);
                }
            }
            catch (Exception e)
            {
                Tracer.getTracer().error("AgentEventListener::GetOrganizationInfoArray() - EXCEPTION - " + e.Message);
                Tracer.getTracer().error(e.StackTrace);
            }
            finally
            {
                orgInfo[i] = tmpOrgInfo;
            }
        }
        return orgInfo;
    }

    

    /// <summary>
    /// Splits into at most Helper.NUMBER_OF_ERRORINFO_ITEMS pieces, so the last field keeps any
    /// further separators. Five fields are read: code, type parsed as POMErrorType, text, localized
    /// text and API name. The split runs before the result check, so the string must be non-null
    /// either way.
    /// </summary>
    private POMErrorInfo GetErrorInfo(String errorInfoString, String result)
    {
        POMErrorInfo pomErrorInfo = new POMErrorInfo();

        String[] feedbackParams = errorInfoString.Split(SocketUtil.COMPLEX_MEMBER_ITEMS_SEPERATOR
           , Helper.NUMBER_OF_ERRORINFO_ITEMS, StringSplitOptions.None);
        int paramIndex = 0;

        if (!result.Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
        {
            Helper.SetEmptyErrorInfo(pomErrorInfo);
        }
        else
        {
            pomErrorInfo.errorCode = feedbackParams[paramIndex++];
            pomErrorInfo.errorType = (POMErrorType)System.Enum.Parse(typeof(POMErrorType), feedbackParams[paramIndex++]);
            pomErrorInfo.errorString = feedbackParams[paramIndex++];
            pomErrorInfo.localizedString = feedbackParams[paramIndex++];
            pomErrorInfo.apiName = feedbackParams[paramIndex++];
        }
        return pomErrorInfo;
    }


    /// <summary>
    /// Gives the executor this listener's socket client, then hands it to the .NET thread pool,
    /// which calls the static AgentFeedbackExecutor.ProcessThread with it on a pool thread.
    /// </summary>
    private void executeAgentTasksInSequence(String agentId, AgentFeedbackExecutor agentFeedbackExecutor)
    {
        agentFeedbackExecutor.setSocketClient(socketClient);
        ThreadPool.QueueUserWorkItem(AgentFeedbackExecutor.ProcessThread, agentFeedbackExecutor);
    }

    //For parallel processing
    public AgentEventListener(SocketClient sckClient, int numThreads)
    {
        // Besides the connection, overwrites the static corePoolSize, changing it for every
        // instance.
        socketClient = sckClient;
        corePoolSize = numThreads;
    }

    public Boolean isKeepAlive()
    {
        return keepAlive;
    }

    public void setKeepAlive(Boolean keepAlive)
    {
        this.keepAlive = keepAlive;
    }

    /// <summary>
    /// Polling loop run on the thread made by RunThread. Each pass handles at most one queued
    /// packet or sleeps 10 ms. Exceptions are logged and the loop goes on, so only keepAlive
    /// turning false or the abort in StopAgentEventListener ends it.
    /// </summary>
    public void ProcessThread()
    {
        while (keepAlive)
        {
            try
            {
                processEvent(null);

            }
            catch (Exception e)
            {
                Tracer.getTracer().error("Stack Trace : " + e.StackTrace);
                Tracer.getTracer().error("Exception : " + e.Message);
            }
        }
    }

    /// <summary>
    /// Ignores its argument and returns MAX_FEEDBACK_VALUES empty strings. The fixed indexes used
    /// by the dispatch branches then read blanks instead of throwing.
    /// </summary>
    private String[] getEmptyFeedbackParamsForErrorHandling(String[] feedbackParams)
    {
        String[] fbParams = new String[MAX_FEEDBACK_VALUES];
        for (int i = 0; i < MAX_FEEDBACK_VALUES; i++)
        {
            fbParams[i] = "";
        }
        return fbParams;
    }

    /// <summary>
    /// Sends the message straight to the thread pool, bypassing the shared queue and its lock.
    /// </summary>
    public void processInternalEvent(Message inMessage)
    {
        processEvent(inMessage);
    }

    /// <summary>
    /// A null argument means poll the shared queue, while a message argument is dispatched
    /// directly. Either way the work is queued to the thread pool, so this returns before any
    /// handler runs, and separate packets can be processed at the same time on different pool
    /// threads.
    /// </summary>
    private void processEvent(Message internalMsg)
    {
        if (null != internalMsg)
        {
            Tracer.getTracer().finest("AgentEventListener::processEvent() Receiving data from server (internalMsg = " + internalMsg + ")");
        }
        Message packetToBeProcessed = null;

        if (null == internalMsg)
        {
            // Checking the count first avoids dequeuing from an empty queue. When nothing is
            // waiting, the 10 ms sleep below keeps the loop from spinning.
            int queueSize = getPacketsQueue().Count;

            if (queueSize > 0)
            {
                Tracer.getTracer().finest("AgentEventListener::processEvent() receiverQ queuesize = " + queueSize);
                packetToBeProcessed = getPacketFromQueue();

                if (packetToBeProcessed != null)
                {
                    // Joins the parameters with no separator, only for the trace line below.
                    String paramsStr = "";
                    for (int x = 0; x < packetToBeProcessed.getCommandParams().Length; x++)
                    {
                        paramsStr += packetToBeProcessed.getCommandParams()[x];
                    }

                    Tracer.getTracer().finest("AgentEventListener::processEvent() socketFeedback header = "
                            + packetToBeProcessed.getCommandHeader().getCommandName().ToString() + ":"
                            + packetToBeProcessed.getCommandHeader().getCommandType().ToString() + ":"
                            + packetToBeProcessed.getCommandHeader().getPacketID().ToString() + " packet = "
                            + packetToBeProcessed.getCommandPacket() + " params = " + paramsStr);
                }
                else
                {
                    Tracer.getTracer().error("AgentEventListener::processEvent() Cannot print socketfeedback because it is null.");
                }

                // Queued even when the dequeued packet is null; processSocketFeedback does nothing
                // in that case.
                ThreadPool.QueueUserWorkItem(processSocketFeedback, packetToBeProcessed);
            }
            else
            {
                Thread.Sleep(10);
            }
        }
        else
        {
            packetToBeProcessed = internalMsg;
            ThreadPool.QueueUserWorkItem(processSocketFeedback, packetToBeProcessed);

        }
    }

    /// <summary>
    /// Runs on a pool thread for one message. It needs a handler registered for the header's agent
    /// id, then branches on command type and command name. Parameter 0 usually holds the session id
    /// in key/value form, read through getSessionID. Each target method is found by name with
    /// GetMethod, and the argument array must match that method's parameters in count, order and
    /// type. Any exception while parsing is logged at the end and the message is dropped.
    /// </summary>
    private void processSocketFeedback(object message)
    {
        Message tmpMsg = (Message) message;
        String agentId = "";

        if (tmpMsg != null)
        {
            try
            {
                agentId = tmpMsg.getCommandHeader().getAgentId();
                MessageTypeList cmdType = tmpMsg.getCommandHeader().getCommandType();

                System.Reflection.MethodInfo m = null;
                AgentAPIList APIType = tmpMsg.getCommandHeader().getCommandName();
                String ApiName = APIType.ToString();
                String[] feedbackParams = tmpMsg.getCommandParams();

                DateTime timeNow = DateTime.Now;
                Tracer.getTracer().finest("AgentEventListener::processSocketFeedback() " + timeNow.ToString() + "RECEIVED FROM PAM: " + APIType.ToString() 
                    + " WITH ID:" + tmpMsg.getCommandHeader().getPacketID());
                // Looked up when the message is processed, keyed by the agent id in the header.
                POMAgentHandlerInterface handler = POMAgentFactory.getAgentHandler(agentId);
                // Only traces; the message still goes through the normal dispatch below.
                if (APIType == AgentAPIList.GetAgentStatus)
                {
                    Tracer.getTracer().finest("AgentEventListener::processSocketFeedback() GetAgentStatus received.");
                }

                // Without an agent handler the message is dropped. This includes GetZoneList and
                // GetOrganizationList, even though those two later use the POMServer's handler
                // instead.
                if (null == handler)
                {
                    Tracer.getTracer().error("AgentEventListener::processSocketFeedback() AgentHandler not found for " + agentId);
                    return;
                }


                switch (cmdType)
                {
                    
                    // Messages of this type are only logged and never dispatched.
                    case MessageTypeList.C:
                        Tracer.getTracer().error("Client cannot receive a command. It can get only response or notification");
                        break;

                    // This branch adds RESP to the method name, and most of its handlers also
                    // receive the numeric result code from tmpMsg.getResult().
                    case MessageTypeList.R: //if response
                        //if there is no data in feedback (as that can be the case when no match is found for the request), then add empty strings.
                        if (null == feedbackParams || (feedbackParams.Length < 2 && !tmpMsg.getResult().Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase)))
                        {
                            // A null array, or a failed result with fewer than two parameters, is
                            // replaced by MAX_FEEDBACK_VALUES empty strings, keeping any first
                            // parameter. A result of 5 with parameters [sid] becomes [sid, "",
                            // ..., ""] of length 10, so the indexes 1 and 2 read by later branches
                            // stay in range.
                            int lenFeedbackParams = 0;
                            if (feedbackParams != null && (feedbackParams.Length != 0))
                            {
                                String sessionID = feedbackParams[0];
                                lenFeedbackParams = feedbackParams.Length;
                                feedbackParams = new String[MAX_FEEDBACK_VALUES];
                                feedbackParams[0] = sessionID;
                            }
                            else
                            {
                                feedbackParams = new String[MAX_FEEDBACK_VALUES];
                            }

                            for (int z = lenFeedbackParams; z < MAX_FEEDBACK_VALUES; z++)
                            {
                                feedbackParams[z] = "";
                            }
                        }

                        // Picks the handler's response method; AGTHoldCall becomes AGTHoldCallRESP
                        // for the GetMethod calls below.
                        ApiName += "RESP";

                        //if there is no successful result and feedback value size is less than the min then prepare empty feedback values.
                        if (!tmpMsg.getResult().Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase) && feedbackParams.Length < MIN_FEEDBACK_VALUES)
                        {
                            // A failed result with fewer than MIN_FEEDBACK_VALUES parameters gets
                            // the full blank array.
                            feedbackParams = getEmptyFeedbackParamsForErrorHandling(feedbackParams);
                            Tracer.getTracer().error("AgentEventListener::processSocketFeedback() - Error in response (" + APIType.ToString() + "), so preparing empty list.");
                        }

                        // Parameters: 0 session, 1 destination type list, 2 destination records.
                        // Only the first parsed type is passed to the handler.
                        if (APIType == AgentAPIList.AGTGetConsultDestsForType)
                        {
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            POMDestination[] pomDestinations;
                            if (!tmpMsg.getResult().Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase) && feedbackParams.Length == 1)
                            {
                                // A failed response with exactly one parameter gets the
                                // one-element blank list instead of a parse.
                                pomDestinations = getEmptyPOMDestinationsArray();
                            }
                            else
                            {
                                Tracer.getTracer().finest("AgentEventListener::processSocketFeedback - feedbackParams queuesize " + feedbackParams.Length
                                    + " feedbackParams.item [" + feedbackParams[0] + "]");
                                pomDestinations = getPOMDestinationsArray(feedbackParams[2], tmpMsg.getResult());
                            }

                            // Convert.ToInt32 requires a numeric result string. Otherwise it
                            // throws into the catch at the end of this method, and the handler is
                            // not called.
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                 tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMDestinationTypeArray(feedbackParams[1], tmpMsg.getResult())[0],
                                pomDestinations,
                                getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AgentSDKConnected)
                        {
                            // Per the comment below, parameter 0 is dropped and each remaining
                            // parameter gives one zone's socket address for the map.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);

                            /* Framing of the below given feedback parameter values have be done in OnZonesConnected() method in PAM-PackageAPI.cs file
					             * resParams[0] - result
					             * resParams[1...len] - pamSocketIP:port */

                            String[] tempParams = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, tempParams, 0, feedbackParams.Length - 1);
                            Dictionary<String, PAMSocketInfo> zonePAMMap = getZonePAMMapping(tempParams);

                            //updating the Server interface object with the Zone vs PAM IP addresses 
                            POMAgentFactory.SetZonePAMMap(zonePAMMap);

                            // The map is handed to POMAgentFactory before the executor is queued,
                            // so it is in place by the time the handler runs. The same map object
                            // is also passed to the handler.
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                   tmpMsg.getCommandHeader().getPacketID(), new object[] { zonePAMMap });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.GetPAMForZone)
                        {
                            // Same sequence as AgentSDKConnected: build the map from the
                            // parameters after the first, publish it, then pass it to the handler.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);

                            String[] tempParams = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, tempParams, 0, feedbackParams.Length - 1);
                            Dictionary<String, PAMSocketInfo> zonePAMMap = getZonePAMMapping(tempParams);

                            POMAgentFactory.SetZonePAMMap(zonePAMMap);

                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                   tmpMsg.getCommandHeader().getPacketID(), new object[] { zonePAMMap });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.GetZoneList)
                        {
                            // Answered by the POMServer's handler rather than the agent's. The
                            // agent handler check above must still pass, and a missing server is
                            // only logged.
                            POMServer server = POMAgentFactory.pomServer;
                            if (server != null)
                            {
                                Type handlerType = server.GetHandler().GetType();
                                m = handlerType.GetMethod(ApiName);
                                String[] tempParams = new String[feedbackParams.Length - 1];
                                Array.Copy(feedbackParams, 1, tempParams, 0, feedbackParams.Length - 1);

                                // Each parameter after the first becomes one zone entry; if none
                                // remain, null is passed.
                                POMZoneInfo[] PomZoneInfoArr = GetPOMZoneInfoArray(tempParams);
                                
                                AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, server.GetHandler(),
                                                tmpMsg.getCommandHeader().getPacketID(), new object[] { PomZoneInfoArr });
                                executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                            }
                            else
                            {
                                Tracer.getTracer().error("AgentEventListener::processSocketFeedback - POMServer object not found.");
                            }
                        }
                        else if (APIType == AgentAPIList.GetOrganizationList)
                        {
                            // Mirrors GetZoneList, using organization entries built by
                            // GetOrganizationInfoArray.
                            POMServer server = POMAgentFactory.pomServer;
                            if (server != null)
                            {
                                Type handlerType = server.GetHandler().GetType();
                                m = handlerType.GetMethod(ApiName);
                                String[] tempParams = new String[feedbackParams.Length - 1];
                                Array.Copy(feedbackParams, 1, tempParams, 0, feedbackParams.Length - 1);
                                
                                POMOrganizationInfo[] PomOrgInfoArr = GetOrganizationInfoArray(tempParams);
                                
                                AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, server.GetHandler(),
                                                tmpMsg.getCommandHeader().getPacketID(), new object[] { PomOrgInfoArr });
                                executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                            }
                            else
                            {
                                Tracer.getTracer().error("AgentEventListener::processSocketFeedback - POMServer object not found.");
                            }
                        }
                        
                        else if (APIType == AgentAPIList.AGTStateChange)
                        {
                            // The Ready starting value is always overwritten. On failure, null is
                            // passed because getPOMAgentStateFromFeedback returns OutOfService
                            // without reading it.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            POMAgentState stateChangeResult = POMAgentState.Ready;
                            if (tmpMsg.getResult().Equals(SUCCESS_RESULT))
                            {
                                stateChangeResult = getPOMAgentStateFromFeedback(feedbackParams[1], tmpMsg.getResult());
                            }
                            else
                            {

                                stateChangeResult = getPOMAgentStateFromFeedback(null, tmpMsg.getResult());
                            }
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                tmpMsg.getCommandHeader().getPacketID(), new object[] { stateChangeResult, Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetConsultTypes)
                        {
                            // Passes the whole parsed type list, plus a flag read from parameter
                            // 2.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMDestinationTypeArray(feedbackParams[1], tmpMsg.getResult()),
                                    getBooleanValueFromFeedback(feedbackParams[2], tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetCompCodes)
                        {
                            // A failed response with one parameter gets the one-element blank
                            // list. Otherwise parameter 1 is parsed as id and value pairs.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            POMCompletionCode[] resultedCompCodes;
                            if (!tmpMsg.getResult().Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase) && feedbackParams.Length == 1)
                            {
                                resultedCompCodes = getEmptyPOMCompletionCodeArray();
                            }
                            else
                            {
                                resultedCompCodes = getCompletionCodesArray(feedbackParams[1], tmpMsg.getResult());
                            }
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { resultedCompCodes,
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTReleaseLine
                                || APIType == AgentAPIList.AGTPreviewCancel)
                        {
                            // Both responses carry wrap-up details in parameter 1, parsed by
                            // getPOMWrapupDetails.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMWrapupDetails(feedbackParams[1], tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTLostNailing)
                        {
                            // Same argument shape as the release and preview-cancel responses:
                            // wrap-up details, session and result.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMWrapupDetails(feedbackParams[1], tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTCompleteTransfer)
                        {
                            // Flag in parameter 1 and wrap-up details in parameter 2.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getBooleanValueFromFeedback(feedbackParams[1], tmpMsg.getResult()),
                                    getPOMWrapupDetails(feedbackParams[2], tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTEndConf)
                        {
                            // Passes only the session and the result code.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getSessionID( feedbackParams[0] ),
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTConfChangeOwnership ||
                                APIType == AgentAPIList.AGTCreateCallback)
                        {
                            // These responses share the session-and-result shape of AGTEndConf.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getSessionID( feedbackParams[0] ),
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTConsultCall ||
                                APIType == AgentAPIList.AGTHoldCall ||
                                APIType == AgentAPIList.AGTUnholdCall ||
                                APIType == AgentAPIList.AGTCancelConsult ||
                                APIType == AgentAPIList.AGTRedial ||
                                APIType == AgentAPIList.AGTSendDTMF ||
                                APIType == AgentAPIList.AGTPreviewDial ||
                                APIType == AgentAPIList.AGTSetCustomerDetail ||
                                APIType == AgentAPIList.AGTAddAgentNote ||
                                APIType == AgentAPIList.AGTAddToDNC ||
                                APIType == AgentAPIList.AGTStartConf ||
                                APIType == AgentAPIList.AGTWrapupContact ||
                                APIType == AgentAPIList.AGTManualCallConnect)
                        {
                            // Every response listed in this condition passes session and result
                            // only. A new response of that shape can be added to the condition.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getSessionID( feedbackParams[0] ), 
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.CC_UnknownCommand)
                        {
                            // Result code only, with no session argument.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTExtendWrapup)
                        {
                            // Wrap-up details in parameter 1, as for the release responses.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMWrapupDetails(feedbackParams[1], tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetCallbackTypes)
                        {
                            // Parameter 2 is passed as raw text after the parsed callback types.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMCallbackTypeArray(feedbackParams[1], tmpMsg.getResult()),
                                    feedbackParams[2],
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetCallbackDestsForType)
                        {
                            // Only the first parsed callback type is passed, followed by the
                            // destinations parsed from parameter 2.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMCallbackTypeArray(feedbackParams[1], tmpMsg.getResult())[0],
                                    getPOMCallbackDestsArray(feedbackParams[2], tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetErrorString)
                        {
                            // Parameters 1 and 2 are passed unparsed, followed by the result code.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParams[1], feedbackParams[2],
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetErrorInfo)
                        {
                            // Parameter 1 is one delimited error-info string parsed by
                            // GetErrorInfo with the real result code.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { GetErrorInfo(feedbackParams[1],tmpMsg.getResult()), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetCustomerDetails)
                        {

                            // Everything after the session parameter follows the positional
                            // customer layout that getCustomerDetails expects.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                     tmpMsg.getCommandHeader().getPacketID(), new object[] { getCustomerDetails(feedbackParamsArr, tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetContactAttributes)
                        {
                            // Each parameter after the session is one attribute. A null array
                            // reaches the handler when the result fails or any attribute cannot be
                            // parsed.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                     tmpMsg.getCommandHeader().getPacketID(), new object[] { getContactAttributes(feedbackParamsArr, tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTRefreshAgentNotes)
                        {
                            // The parameters after the session are copied as note strings.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                     tmpMsg.getCommandHeader().getPacketID(), new object[] { getAgentNotesFromArray(feedbackParamsArr, tmpMsg.getResult()),
                                    getSessionID( feedbackParams[0] ), Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetTimezones)
                        {
                            // No session is passed. Every parameter after the first is a key/value
                            // timezone string.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                     tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMKeyValuePairArrayFromArrayList(feedbackParamsArr, tmpMsg.getResult()),
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetZoneList)
                        {
                            // The zone strings reach the handler as a raw array with no parsing.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                     tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParamsArr, Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTIsInDNC)
                        {
                            // Flag in parameter 1; a failed result yields true.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getBooleanValueFromFeedback(feedbackParams[1], tmpMsg.getResult()),
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTGetWorkRequestId)
                        {
                            // Parameter 1 holds the group id and the context store id joined by
                            // responseItemDelimeter. A failed result passes both as empty strings.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            POMContextStoreData storeData = new POMContextStoreData();
                            if (!tmpMsg.getResult().Equals(SUCCESS_RESULT, StringComparison.OrdinalIgnoreCase))
                            {
                                storeData.groupId = "";
                                storeData.contextStoreId = "";
                            }
                            else
                            {
                                Tracer.getTracer().finest("AgentEventListener::processSocketFeedback - feedbackParams queuesize " + feedbackParams.Length);

                                String[] workRequestTokens = feedbackParams[1].Split(SocketUtil.responseItemDelimeter);
                                storeData.groupId = workRequestTokens[0];
                                storeData.contextStoreId = workRequestTokens[1];
                            }
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { storeData, getSessionID( feedbackParams[0] ),
                                    Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.PacketACK)
                        {
                            // Only logged; no handler is called.
                            Tracer.getTracer().error("AgentEventListener::processSocketFeedback() - PacketACK not expected. pktid = "
                                    + tmpMsg.getCommandHeader().getPacketID() );
                        }
                        else if (APIType == AgentAPIList.POMClientAlive)
                        {
                            // Only logged; no handler is called.
                            Tracer.getTracer().error("AgentEventListener::processSocketFeedback() - Ignoring POMClientAlive error response");

                        }
                        else
                        {
                            // Any other response calls its RESP method with the result code as the
                            // only argument.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { Convert.ToInt32(tmpMsg.getResult()) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }

                        break;

                    // This branch forces SUCCESS_RESULT into every parser, so values are parsed
                    // rather than defaulted. No result code is passed, and method names carry no
                    // suffix. A null parameter array throws at the length test and is caught
                    // below.
                    case MessageTypeList.N:	//if notification
                        //If there is no data in feedback (as that can be the case when no match is found for the request), then add empty strings.
                        if (feedbackParams.Length < MIN_FEEDBACK_VALUES)
                        {
                            // A parameter list below MIN_FEEDBACK_VALUES is replaced by
                            // MAX_FEEDBACK_VALUES blanks.
                            feedbackParams = getEmptyFeedbackParamsForErrorHandling(feedbackParams);
                            Tracer.getTracer().error("AgentEventListener::processSocketFeedback() - Error in Notification (" + APIType.ToString() + "), so preparing empty feedback list.");
                        }

                        // Contact fields start after the session parameter.
                        if (APIType == AgentAPIList.AGTCallNotify)
                        {
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMContact(feedbackParamsArr, SUCCESS_RESULT),
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTTransferNotify
                                || APIType == AgentAPIList.AGTConferenceNotify
                                || APIType == AgentAPIList.AGTConferenceOwnershipChanged)
                        {
                            // These three notifications share the contact-plus-session shape of
                            // AGTCallNotify.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMContact(feedbackParamsArr, SUCCESS_RESULT),
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTConsultNotify)
                        {
                            // Index 19 of the shifted array is the field right after the nineteen
                            // contact fields read by getPOMContact.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMContact(feedbackParamsArr, SUCCESS_RESULT),
                                    feedbackParamsArr[19],
                                    getSessionID( feedbackParams[0] )});
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTCustomerDetailsChanged)
                        {
                            // Only the first attribute after the session is read, while the
                            // session still comes from parameter 0.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            String[] feedbackParamsArr = new String[feedbackParams.Length - 1];
                            Array.Copy(feedbackParams, 1, feedbackParamsArr, 0, feedbackParams.Length - 1);
                            POMAttribute tmpAttrib = new POMAttribute();
                            checkAndSetAttribute(tmpAttrib, feedbackParamsArr[0].Split(SocketUtil.KEY_VALUE_SEPERATOR));
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { tmpAttrib, getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTConsultDialFailed)
                        {
                            // Parameter 1 is the dial-fail reason name.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMDialFailReasonFromFeedback(feedbackParams[1], SUCCESS_RESULT),
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTDialFailed)
                        {
                            // Wrap-up details in parameter 1 and dial-fail reason in parameter 2.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMWrapupDetails(feedbackParams[1], SUCCESS_RESULT),
                                    getPOMDialFailReasonFromFeedback(feedbackParams[2], SUCCESS_RESULT),
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTAutoReleaseLine)
                        {
                            // Wrap-up details in parameter 1, plus the session.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMWrapupDetails(feedbackParams[1], SUCCESS_RESULT),
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTCapabilitiesChanged)
                        {
                            // No session is passed. Parameter 1 is the capability list read by
                            // position in getPOMCapabilities.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMCapabilities(feedbackParams[1], SUCCESS_RESULT) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTStateChangedNotify)
                        {
                            // Agent state in parameter 1 is the only argument.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMAgentStateFromFeedback(feedbackParams[1], SUCCESS_RESULT) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTCallStateChangedNotify)
                        {
                            // Call state in parameter 1 is the only argument.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMCallStateFromFeedback(feedbackParams[1], SUCCESS_RESULT) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTNailupChange)
                        {
                            // Parsed directly with Enum.Parse, so an unknown status throws and the
                            // notification is dropped.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { (POMNailupStatus)Enum.Parse(typeof(POMNailupStatus), feedbackParams[1]) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTConsultPending)
                        {
                            // Parameters 1 to 3 are passed as raw strings, followed by the
                            // session.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParams[1], feedbackParams[2], feedbackParams[3],
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTPreviewCallbackPending
                                || APIType == AgentAPIList.AGTConsultCancelled)
                        {
                            // Both notifications pass parameter 1 raw, plus the session.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParams[1], getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.GetAgentStatus)
                        {
                            // Passes the header's agent id as the only argument.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { tmpMsg.getCommandHeader().getAgentId() });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.PAMAvailable)
                        {
                            // Not delivered to the agent handler. It finds the socket client for
                            // the zone named in parameter 1 and forwards an availability notice
                            // with the packet id and agent id.
                            SocketClient client = POMAgentFactory.GetSocketClientForZoneName(feedbackParams[1]);
                            if (null != client)
                            {
                                POMAgentFactory.sendPOMAvailableNotificationToPOMProxy(client, tmpMsg.getCommandHeader().getPacketID(),
                                    tmpMsg.getCommandHeader().getAgentId());
                            }
                            else
                            {
                                Tracer.getTracer().error("AgentEventListener::processSocketFeedback() - PAMAvailable notification recieved, but no socketClient found for zone " + feedbackParams[1]);
                            }
                        }
                        else if ((APIType == AgentAPIList.AGTEnableCancelConsult)
                                || (APIType == AgentAPIList.AGTConferenceEnded)
                                || (APIType == AgentAPIList.AGTPendingConsultComplete)
                                || (APIType == AgentAPIList.AGTPreviewCallbackCancelled)
                                || (APIType == AgentAPIList.AGTInvalidCommandName))
                        {
                            // Each notification in this condition passes only the session.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTZoneDown)
                        {
                            // Zone name plus a number from parameter 2; int.Parse throws on
                            // non-numeric text.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParams[1], int.Parse(feedbackParams[2])});
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTJobAttached)
                        {
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            // Parameter 1 is passed raw as the only argument.
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParams[1]});
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTConsultDialFailedErrorInfo)
                        {
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            // Error info is parsed with the success code forced, followed by the
                            // session.
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { GetErrorInfo(feedbackParams[1],SUCCESS_RESULT),
                                    getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTDialFailedErrorInfo)
                        {
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            // Wrap-up details from parameter 1 and error info from parameter 2,
                            // both parsed with the success code forced.
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { getPOMWrapupDetails(feedbackParams[1], SUCCESS_RESULT), 
                                GetErrorInfo(feedbackParams[2],SUCCESS_RESULT), 
                                getSessionID( feedbackParams[0] ) });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else if (APIType == AgentAPIList.AGTSessionIDChange)
                        {
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            // Parameters 1 and 2 are passed raw, and parameter 0 is not read here.
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { feedbackParams[1], feedbackParams[2] });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        else
                        {
                            // Any other notification calls the handler method of the same name
                            // with no arguments.
                            Type handlerType = handler.GetType();
                            m = handlerType.GetMethod(ApiName);
                            AgentFeedbackExecutor agentFeedbackExecutor = new AgentFeedbackExecutor(agentId, m, handler,
                                    tmpMsg.getCommandHeader().getPacketID(), new object[] { });
                            executeAgentTasksInSequence(agentId, agentFeedbackExecutor);
                        }
                        break;
                }// end of switch
            }
            catch (Exception e)
            {
                // Catches every failure in lookup or parsing for this message, logs it and drops
                // the message.
                Tracer.getTracer().error("AgentEventListener::processSocketFeedback() Exception: " + e.Message);
                Tracer.getTracer().error("AgentEventListener::processSocketFeedback() Stack Trace: " + e.StackTrace);
                try
                {
                    // Logs the inner exception's message when there is one. The nested try stops a
                    // failure during logging from escaping the pool thread.
                    if (e.InnerException != null && e.InnerException.Message != null)
                    {
                        Tracer.getTracer().error("AgentEventListener::processSocketFeedback() Inner Exception: " + e.InnerException.Message);
                    }
                }
                catch (Exception ee)
                {
                    Tracer.getTracer().error("SocketClient::ProcessThread() Exception while getting Inner Exception : " + ee.Message);
                }
            }
        }// End of if tmpMsg != null.
    }// End of processSocketFeedback() method.

}// End of class AgentEventListener.
