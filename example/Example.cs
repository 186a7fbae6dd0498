/*
 * Example of a desktop that drives one agent through the POM Desktop API:
 * logon, Ready, the delivered call held, unheld, released and wrapped up, logoff.
 *
 * mono Example.exe <pamHost> <pamPort> <agentId> <password> [<zone>]
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Galdevia.POM.Agent.ObjectModel;
using Galdevia.POM.DesktopAPI;
using POMDesktopAPI;

/// <summary>
/// Runs the whole session from Main in a fixed order. It sends one request at a time and blocks on
/// the handler until the matching response arrives before sending the next.
/// </summary>
public class Example
{
    /// <summary>
    /// Returns 2 for too few arguments, 1 when init or logon fails, and 0 after logoff. If a
    /// callback does not arrive in time, PrintingHandler.Await ends the process with code 1
    /// instead.
    /// </summary>
    public static int Main(string[] args)
    {
        // Four arguments are required; the fifth, the zone, is optional and gets a default further
        // down.
        if (args.Length < 4)
        {
            Console.Error.WriteLine("usage: mono Example.exe <pamHost> <pamPort> <agentId> <password> [<zone>]");
            return 2;
        }
        PAMSocketInfo pam = new PAMSocketInfo();
        pam.ipAddress = args[0];
        // int.Parse throws FormatException on a non-numeric port, so bad input ends the program
        // here before any connection attempt.
        pam.port = int.Parse(args[1]);
        // Only the single host and port from the command line are offered to init. When init
        // reports false, the program stops with exit code 1 without calling deinit.
        if (!POMAgentFactory.init(new PAMSocketInfo[] { pam }))
        {
            Console.WriteLine("init: no PAM reachable at " + args[0] + ":" + args[1]);
            return 1;
        }
        Console.WriteLine("init: connected, SDK version " + POMAgentFactory.getDLLVersion());

        PrintingHandler handler = new PrintingHandler();
        // The agent ID argument is used both here and as the logon user ID below. The handler is
        // supplied before any request is sent, so responses to the requests below land in its
        // queues.
        POMAgent agent = POMAgentFactory.getPOMAgent(args[2], handler);

        // The zone is args[4] when given, else "Default"; for example, "Example.exe host 1234 a1
        // pw" logs on to zone "Default".
        int result = agent.AGTLogon(args[2], args[3], false, "en_US", "UTC", args.Length > 4 ? args[4] : "Default");
        Console.WriteLine("AGTLogon: " + result);
        // Only an immediate return of 0 leads to waiting for the asynchronous response. A non-zero
        // return skips the wait and is treated as the failure code.
        if (result == 0)
        {
            // Element 0 of AGTLogonRESP is its int result, boxed by the handler, so the cast
            // unboxes it and it replaces the immediate result. For example, an immediate 0
            // followed by a response of 5 leaves result 5 and exit code 1.
            result = (int)handler.Await(nameof(handler.AGTLogonRESP))[0];
        }
        if (result != 0)
        {
            // The factory was initialised above, so it is deinitialised on this failure path
            // before returning.
            POMAgentFactory.deinit();
            return 1;
        }

        // Neither the immediate return nor the result carried by the state change response is
        // checked; the program only waits for the response to arrive.
        agent.AGTStateChange(POMAgentState.Ready, "0", "Ready", false);
        handler.Await(nameof(handler.AGTStateChangeRESP));
        // Waits for a delivered call; element 1 of AGTCallNotify is its session ID, which every
        // call request below uses. If no call arrives within 10 s, Await exits the process and
        // logoff and deinit are not reached.
        string sessionID = (string)handler.Await(nameof(handler.AGTCallNotify))[1];

        // Each step waits for its own response before the next request is sent, so the call goes
        // through hold, unhold and release strictly in that order.
        agent.AGTHoldCall(sessionID);
        handler.Await(nameof(handler.AGTHoldCallRESP));
        agent.AGTUnholdCall(sessionID);
        handler.Await(nameof(handler.AGTUnholdCallRESP));
        agent.AGTReleaseLine(sessionID);
        handler.Await(nameof(handler.AGTReleaseLineRESP));
        // Completion codes are requested only after the line is released, and the first code
        // returned is the one used for the wrap-up.
        agent.AGTGetCompCodes(sessionID);
        // Element 0 of the response is the completion code list. An empty list makes codes[0]
        // throw IndexOutOfRangeException, and a null list makes it throw NullReferenceException.
        POMCompletionCode[] codes = (POMCompletionCode[])handler.Await(nameof(handler.AGTGetCompCodesRESP))[0];
        agent.AGTWrapupContact(codes[0], sessionID);
        handler.Await(nameof(handler.AGTWrapupContactRESP));

        // Logoff is awaited before the factory is deinitialised, so deinit runs only after the
        // logoff response has been printed and queued.
        agent.AGTLogoff();
        handler.Await(nameof(handler.AGTLogoffRESP));
        POMAgentFactory.deinit();
        return 0;
    }
}

/// <summary> Prints one line for each callback, with the values it carries, and lets Main wait for it. </summary>
public class PrintingHandler : POMAgentHandlerInterface
{
    /// <summary>
    /// Maps each callback name to the argument arrays received for it, oldest first. It is also the
    /// lock and monitor object shared by Await, called from Main, and Got, called on whatever
    /// thread delivers callbacks.
    /// </summary>
    private readonly Dictionary<string, Queue<object[]>> received = new Dictionary<string, Queue<object[]>>();

    /// <summary>
    /// Blocks until a callback with the given name has been queued, then removes and returns the
    /// oldest such entry. Because entries are queued, a response that arrives before Main starts
    /// waiting is not lost.
    /// </summary>
    public object[] Await(string callback)
    {
        lock (received)
        {
            // The deadline is fixed once on entry, so wake-ups caused by other callbacks do not
            // extend the 10 s limit.
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!received.ContainsKey(callback) || received[callback].Count == 0)
            {
                // Monitor.Wait releases the lock while waiting, retakes it before returning, and
                // returns false when the time runs out. The deadline check comes first because a
                // negative remaining time would make Monitor.Wait throw
                // ArgumentOutOfRangeException.
                if (DateTime.Now >= deadline || !Monitor.Wait(received, deadline - DateTime.Now))
                {
                    Console.WriteLine("no " + callback + " within 10 s");
                    // Environment.Exit ends the whole process with code 1, so the caller never
                    // gets a return value and no cleanup in Main runs.
                    Environment.Exit(1);
                }
            }
            // Dequeue gives first-in, first-out order. If AGTCallNotify had arrived twice, the
            // first Await would return the first call's values and the next Await the second's.
            return received[callback].Dequeue();
        }
    }

    /// <summary>
    /// Called by every override with the callback's name and its arguments in parameter order; that
    /// order fixes the indices Main reads from Await's result.
    /// </summary>
    private void Got(string callback, params object[] values)
    {
        lock (received)
        {
            // Printing under the lock keeps output lines whole and in the same order as the queue
            // entries.
            Console.WriteLine(callback + ": " + string.Join(" ", values.Select(Show)));
            // A queue is created on the first arrival of each callback name; callbacks that Main
            // never awaits simply stay queued.
            if (!received.ContainsKey(callback))
            {
                received[callback] = new Queue<object[]>();
            }
            received[callback].Enqueue(values);
            // PulseAll wakes every waiter because each one loops on its own callback name: only
            // the matching waiter proceeds, and the others go back to waiting.
            Monitor.PulseAll(received);
        }
    }

    /// <summary>
    /// Turns a callback argument into text recursively: scalars directly, collections as bracketed
    /// lists, and any other object as braces around its public fields and properties.
    /// </summary>
    private static string Show(object value)
    {
        // String is tested here, before the IEnumerable branch; otherwise a string would print as
        // a list of its characters.
        if (value == null || value is string || value is Enum || value.GetType().IsPrimitive)
        {
            return value == null ? "null" : value.ToString();
        }
        // Arrays and dictionaries take this branch. A Dictionary's entries are KeyValuePair
        // structs, which fall through to the reflection branch and print as {Key=... Value=...}.
        if (value is System.Collections.IEnumerable)
        {
            // Each element goes through Show again, so an int array {1, 2} becomes "[1, 2]" and
            // nested objects are expanded in place.
            return "[" + string.Join(", ", ((System.Collections.IEnumerable)value).Cast<object>().Select(Show)) + "]";
        }
        // Only public instance members are read; fields come first, then properties, separated by
        // single spaces.
        IEnumerable<string> fields = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Select(f => f.Name + "=" + Show(f.GetValue(value)));
        IEnumerable<string> properties = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Select(p => p.Name + "=" + Show(p.GetValue(value)));
        return "{" + string.Join(" ", fields.Concat(properties)) + "}";
    }

    /// <summary>
    /// Every override forwards its own name through nameof and its arguments in parameter order.
    /// The keys therefore match the nameof strings Main passes to Await, and renaming a method
    /// keeps both in step.
    /// </summary>
    public override void AGTLogonRESP(int result) => Got(nameof(AGTLogonRESP), result);
    public override void AGTLogoffRESP(int result) => Got(nameof(AGTLogoffRESP), result);
    public override void AGTStateChangeRESP(POMAgentState agentState, int result) => Got(nameof(AGTStateChangeRESP), agentState, result);
    public override void AGTHoldCallRESP(string sessionID, int result) => Got(nameof(AGTHoldCallRESP), sessionID, result);
    public override void AGTUnholdCallRESP(string sessionID, int result) => Got(nameof(AGTUnholdCallRESP), sessionID, result);
    public override void AGTReleaseLineRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Got(nameof(AGTReleaseLineRESP), wrapupDetails, sessionID, result);
    public override void AGTGetCompCodesRESP(POMCompletionCode[] completionCodesList, string sessionID, int result) => Got(nameof(AGTGetCompCodesRESP), completionCodesList, sessionID, result);
    public override void AGTWrapupContactRESP(string sessionID, int result) => Got(nameof(AGTWrapupContactRESP), sessionID, result);
    public override void AGTConsultCallRESP(string sessionID, int result) => Got(nameof(AGTConsultCallRESP), sessionID, result);
    public override void AGTCancelConsultRESP(string sessionID, int result) => Got(nameof(AGTCancelConsultRESP), sessionID, result);
    public override void AGTGetConsultTypesRESP(POMDestinationType[] destinationTypes, bool allowFreeForm, string sessionID, int result) => Got(nameof(AGTGetConsultTypesRESP), destinationTypes, allowFreeForm, sessionID, result);
    public override void AGTGetConsultDestsForTypeRESP(POMDestinationType type, POMDestination[] destinations, string sessionID, int result) => Got(nameof(AGTGetConsultDestsForTypeRESP), type, destinations, sessionID, result);
    public override void AGTCompleteTransferRESP(bool canDispose, POMWrapupDetails wrapupDetails, string sessionID, int result) => Got(nameof(AGTCompleteTransferRESP), canDispose, wrapupDetails, sessionID, result);
    public override void AGTStartConfRESP(string sessionID, int result) => Got(nameof(AGTStartConfRESP), sessionID, result);
    public override void AGTEndConfRESP(string sessionID, int result) => Got(nameof(AGTEndConfRESP), sessionID, result);
    public override void AGTConfChangeOwnershipRESP(string sessionID, int result) => Got(nameof(AGTConfChangeOwnershipRESP), sessionID, result);
    public override void AGTExtendWrapupRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Got(nameof(AGTExtendWrapupRESP), wrapupDetails, sessionID, result);
    public override void AGTRedialRESP(string sessionID, int result) => Got(nameof(AGTRedialRESP), sessionID, result);
    public override void AGTSendDTMFRESP(string sessionID, int result) => Got(nameof(AGTSendDTMFRESP), sessionID, result);
    public override void AGTGetCallbackTypesRESP(POMCallbackType[] callbackTypes, string defaultExpiryTime, string sessionID, int result) => Got(nameof(AGTGetCallbackTypesRESP), callbackTypes, defaultExpiryTime, sessionID, result);
    public override void AGTGetCallbackDestsForTypeRESP(POMCallbackType type, POMCallbackDest[] callbackDests, string sessionID, int result) => Got(nameof(AGTGetCallbackDestsForTypeRESP), type, callbackDests, sessionID, result);
    public override void AGTCreateCallbackRESP(string sessionID, int result) => Got(nameof(AGTCreateCallbackRESP), sessionID, result);
    public override void AGTGetErrorStringRESP(string errorMsg, string localizedErrorMsg, int result) => Got(nameof(AGTGetErrorStringRESP), errorMsg, localizedErrorMsg, result);
    public override void AGTPreviewDialRESP(string sessionID, int result) => Got(nameof(AGTPreviewDialRESP), sessionID, result);
    public override void AGTPreviewCancelRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Got(nameof(AGTPreviewCancelRESP), wrapupDetails, sessionID, result);
    public override void AGTManualCallConnectRESP(string sessionID, int result) => Got(nameof(AGTManualCallConnectRESP), sessionID, result);
    public override void AGTGetCustomerDetailsRESP(POMCustomerDetails customerDetails, string sessionID, int result) => Got(nameof(AGTGetCustomerDetailsRESP), customerDetails, sessionID, result);
    public override void AGTSetCustomerDetailRESP(string sessionID, int result) => Got(nameof(AGTSetCustomerDetailRESP), sessionID, result);
    public override void AGTBlendToInboundRESP(int result) => Got(nameof(AGTBlendToInboundRESP), result);
    public override void AGTBlendToOutboundRESP(int result) => Got(nameof(AGTBlendToOutboundRESP), result);
    public override void AGTNailupAgentRESP(int result) => Got(nameof(AGTNailupAgentRESP), result);
    public override void AGTReadyForNailupRESP(int result) => Got(nameof(AGTReadyForNailupRESP), result);
    public override void AGTLostNailingRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Got(nameof(AGTLostNailingRESP), wrapupDetails, sessionID, result);
    public override void AGTPendingLogoutRESP(int result) => Got(nameof(AGTPendingLogoutRESP), result);
    public override void GetAgentStatusResponseRESP(int result) => Got(nameof(GetAgentStatusResponseRESP), result);
    public override void AGTAddAgentNoteRESP(string sessionID, int result) => Got(nameof(AGTAddAgentNoteRESP), sessionID, result);
    public override void AGTRefreshAgentNotesRESP(string[] agentNotes, string sessionID, int result) => Got(nameof(AGTRefreshAgentNotesRESP), agentNotes, sessionID, result);
    public override void AGTGetTimezonesRESP(POMKeyValuePair[] timezones, int result) => Got(nameof(AGTGetTimezonesRESP), timezones, result);
    public override void AGTAvailableForNailupRESP(int result) => Got(nameof(AGTAvailableForNailupRESP), result);
    public override void AGTAgentDisconnectedRESP(int result) => Got(nameof(AGTAgentDisconnectedRESP), result);
    public override void AGTAddToDNCRESP(string sessionID, int result) => Got(nameof(AGTAddToDNCRESP), sessionID, result);
    /// <summary>
    /// The zone map argument is a Dictionary, so it prints through Show's collection branch as a
    /// list of Key and Value pairs.
    /// </summary>
    public override void AgentSDKConnectedRESP(Dictionary<string, PAMSocketInfo> zoneIPMap) => Got(nameof(AgentSDKConnectedRESP), zoneIPMap);
    public override void GetPAMForZoneRESP(Dictionary<string, PAMSocketInfo> zoneIPMap) => Got(nameof(GetPAMForZoneRESP), zoneIPMap);
    public override void GetAgentStatus(string agentID) => Got(nameof(GetAgentStatus), agentID);
    public override void AGTGetZoneListRESP(string[] zoneList, int result) => Got(nameof(AGTGetZoneListRESP), zoneList, result);
    public override void AGTIsInDNCRESP(bool present, int result) => Got(nameof(AGTIsInDNCRESP), present, result);
    public override void AGTSaveAgentForHARESP(int result) => Got(nameof(AGTSaveAgentForHARESP), result);
    public override void AGTSkillsChangedRESP(int result) => Got(nameof(AGTSkillsChangedRESP), result);
    public override void AGTGetContactAttributesRESP(POMAttribute[] pomContactAttributes, string sessionID, int result) => Got(nameof(AGTGetContactAttributesRESP), pomContactAttributes, sessionID, result);
    public override void AGTGetWorkRequestIdRESP(POMContextStoreData pomContextStoreData, string sessionID, int result) => Got(nameof(AGTGetWorkRequestIdRESP), pomContextStoreData, sessionID, result);
    public override void AGTStateChangedNotify(POMAgentState agentState) => Got(nameof(AGTStateChangedNotify), agentState);
    public override void AGTCallNotify(POMContact contact, string sessionID) => Got(nameof(AGTCallNotify), contact, sessionID);
    public override void AGTAutoReleaseLine(POMWrapupDetails wrapupDetails, string sessionID) => Got(nameof(AGTAutoReleaseLine), wrapupDetails, sessionID);
    public override void AGTConsultNotify(POMContact contact, string requestingAgentId, string sessionID) => Got(nameof(AGTConsultNotify), contact, requestingAgentId, sessionID);
    public override void AGTConsultCancelled(string requestingAgentID, string sessionID) => Got(nameof(AGTConsultCancelled), requestingAgentID, sessionID);
    public override void AGTTransferNotify(POMContact contact, string sessionID) => Got(nameof(AGTTransferNotify), contact, sessionID);
    public override void AGTConferenceNotify(POMContact pomContact, string sessionID) => Got(nameof(AGTConferenceNotify), pomContact, sessionID);
    public override void AGTConferenceEnded(string sessionID) => Got(nameof(AGTConferenceEnded), sessionID);
    public override void AGTConferenceOwnershipChanged(POMContact pomContact, string sessionID) => Got(nameof(AGTConferenceOwnershipChanged), pomContact, sessionID);
    public override void AGTCapabilitiesChanged(POMCapabilities capabilities) => Got(nameof(AGTCapabilitiesChanged), capabilities);
    public override void AGTNailupChange(POMNailupStatus nailupStatus) => Got(nameof(AGTNailupChange), nailupStatus);
    public override void AGTCallStateChangedNotify(POMCallState callState) => Got(nameof(AGTCallStateChangedNotify), callState);
    public override void AGTDialFailed(POMWrapupDetails wrapupDetails, POMDialFailReason dialFailReason, string sessionID) => Got(nameof(AGTDialFailed), wrapupDetails, dialFailReason, sessionID);
    public override void AGTConsultDialFailed(POMDialFailReason dialFailReason, string sessionID) => Got(nameof(AGTConsultDialFailed), dialFailReason, sessionID);
    public override void AGTConsultPending(string requestingAgent, string requestingAgentID, string requestingCampaign, string sessionID) => Got(nameof(AGTConsultPending), requestingAgent, requestingAgentID, requestingCampaign, sessionID);
    public override void AGTPendingConsultComplete(string sessionID) => Got(nameof(AGTPendingConsultComplete), sessionID);
    /// <summary>
    /// Callbacks without parameters enqueue an empty array, so awaiting one returns no elements to
    /// index.
    /// </summary>
    public override void POMAvailable() => Got(nameof(POMAvailable));
    public override void POMNotAvailable() => Got(nameof(POMNotAvailable));
    public override void AGTPreviewCallbackPending(string dueTime, string sessionID) => Got(nameof(AGTPreviewCallbackPending), dueTime, sessionID);
    public override void AGTPreviewCallbackCancelled(string sessionID) => Got(nameof(AGTPreviewCallbackCancelled), sessionID);
    public override void AGTAgentLoggedOut() => Got(nameof(AGTAgentLoggedOut));
    public override void AGTEnableCancelConsult(string sessionID) => Got(nameof(AGTEnableCancelConsult), sessionID);
    public override void AGTInvalidCommandName(string commandName) => Got(nameof(AGTInvalidCommandName), commandName);
    public override void AGTCustomerDetailsChanged(POMAttribute detail, string sessionID) => Got(nameof(AGTCustomerDetailsChanged), detail, sessionID);
    public override void AGTBlendedToInbound() => Got(nameof(AGTBlendedToInbound));
    public override void AGTBlendedToOutbound() => Got(nameof(AGTBlendedToOutbound));
    public override void AGTZoneDown(string zoneName, int gracePeriodInMins) => Got(nameof(AGTZoneDown), zoneName, gracePeriodInMins);
    public override void AGTJobAttached(string campaignName) => Got(nameof(AGTJobAttached), campaignName);
    public override void AGTGetErrorInfoRESP(POMErrorInfo errorInfo, int result) => Got(nameof(AGTGetErrorInfoRESP), errorInfo, result);
    public override void AGTDialFailedErrorInfo(POMWrapupDetails wrapupDetails, POMErrorInfo failErrorInfo, string sessionID) => Got(nameof(AGTDialFailedErrorInfo), wrapupDetails, failErrorInfo, sessionID);
    public override void AGTConsultDialFailedErrorInfo(POMErrorInfo failErrorInfo, string sessionID) => Got(nameof(AGTConsultDialFailedErrorInfo), failErrorInfo, sessionID);
    public override void AGTSessionIDChange(string oldSessionID, string newSessionID) => Got(nameof(AGTSessionIDChange), oldSessionID, newSessionID);
    /// <summary>
    /// Like every other callback here, this one is only printed and queued; nothing in Main waits
    /// for it.
    /// </summary>
    public override void CC_UnknownCommandRESP(int result) => Got(nameof(CC_UnknownCommandRESP), result);
}
