/*
 * Runs one PamStandIn on a free loopback port for every test class of the "PAM" collection and
 * gives those tests helpers to init the SDK against it, log agents on, push lines from the PAM
 * side and compare parsed objects with pam-data.txt. xUnit builds PamFixture once for the
 * collection and disposes it after the last test, so SDK init and logged-on agents carry from test
 * to test. Recorder is the handler passed to getPOMAgent: it queues each callback's values under
 * the callback's name, and a test takes them back in arrival order with Await. The usual order is
 * EnsureInit, then LoggedOn or getPOMAgent, then Push and Await.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using Galdevia.POM.Agent.ObjectModel;
using Galdevia.POM.DesktopAPI;
using POMDesktopAPI;
using Xunit;

/// <summary>
/// Test classes marked [Collection("PAM")] share the single PamFixture, and DisableParallelization
/// keeps this collection from running alongside any other, since all tests drive the one static
/// POMAgentFactory.
/// </summary>
[CollectionDefinition("PAM", DisableParallelization = true)]
public class PamCollection : ICollectionFixture<PamFixture>
{
}

/// <summary> The stand-in PAM on a free port of 127.0.0.1, and the desktop's side of the tests. </summary>
public class PamFixture : IDisposable
{
    /// <summary>
    /// Created and started in the constructor and stopped in Dispose; tests reach it through Push.
    /// </summary>
    public readonly PamStandIn Pam;
    /// <summary>
    /// The loopback address and port given both to PamStandIn and to POMAgentFactory.init.
    /// </summary>
    public readonly PAMSocketInfo Address = new PAMSocketInfo();

    public PamFixture()
    {
        Address.ipAddress = "127.0.0.1";
        Address.port = FreePort();
        Pam = new PamStandIn(Address.ipAddress, Address.port, null);
        // Start is called here, before any test of the collection runs.
        Pam.Start();
    }

    public void Dispose()
    {
        // Deinit runs before Stop, undoing the SDK's last init while the PamStandIn is still up.
        POMAgentFactory.deinit();
        Pam.Stop();
    }

    public static int FreePort()
    {
        // Port 0 asks the system for any unused port; the listener is stopped at once so the port
        // is free for PamStandIn or, in RuleTests, left unbound as an address nothing answers on.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary> Inits the SDK when it is not, and waits for the zone map of the PAM's AgentSDKConnected answer. </summary>
    public void EnsureInit()
    {
        // init is called on every use and must return true each time, so a repeated init on a
        // running SDK, as in later tests, is expected to succeed.
        Assert.True(POMAgentFactory.init(new PAMSocketInfo[] { Address }));
        // A true return from init is not enough: this waits until the SDK knows an address for
        // zone "Default", the zone LoggedOn logs agents into.
        Assert.NotNull(ZoneAddress("Default"));
    }

    public static PAMSocketInfo ZoneAddress(string zone)
    {
        // Polls every 50 ms against a deadline 15 s from now, roughly 300 tries at most, and
        // returns null on timeout instead of failing, so callers decide with Assert.NotNull.
        DateTime deadline = DateTime.Now.AddSeconds(15);
        PAMSocketInfo address;
        while ((address = POMAgentFactory.FindPAMSocketInfoForZone(zone)) == null && DateTime.Now < deadline)
        {
            Thread.Sleep(50);
        }
        return address;
    }

    public POMAgent LoggedOn(string agentId, Recorder handler)
    {
        EnsureInit();
        // Each agent needs its own Recorder, since a shared one would let one agent's Await take
        // another agent's queued responses.
        POMAgent agent = POMAgentFactory.getPOMAgent(agentId, handler);
        // The password is "secret" plus the id, so agent "1020" logs on with "secret1020"; the
        // synchronous return and the first value of the AGTLogonRESP must both be 0.
        Assert.Equal(0, agent.AGTLogon(agentId, "secret" + agentId, false, "en_US", "UTC", "Default"));
        // Await dequeues this response, so a later Count("AGTLogonRESP") on the same Recorder
        // starts from zero.
        Assert.Equal(0, handler.Await("AGTLogonRESP")[0]);
        return agent;
    }

    public void Push(string line)
    {
        // Lines in RuleTests start with the agent id and the callback name, as in "1022
        // AGTReleaseLineRESP 81|sessionID=s-22"; a false return fails the test at once instead of
        // leaving a later Await to time out.
        Assert.True(Pam.Push(line));
    }

    /// <summary> The values of a key of the stand-in's data file. </summary>
    public static string[] Data(string key)
    {
        // Reads pam-data.txt from the application's base directory on each call and keeps the
        // lines that start with the key and a space, returning the rest of each; key "wrapup"
        // takes "30;true;101;Sale" out of "wrapup 30;true;101;Sale" but never matches a line
        // starting "wrapups". No match gives an empty array, so callers indexing [0] throw.
        return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pam-data.txt"))
            .Where(line => line.StartsWith(key + " ")).Select(line => line.Substring(key.Length + 1)).ToArray();
    }

    public static void AssertContact(POMContact contact)
    {
        // The first contact line holds '|'-separated fields up to index 18; booleans are compared
        // as lowercase text because bool.ToString gives "True" and "False".
        string[] f = Data("contact")[0].Split('|');
        Assert.Equal(f[0], contact.ContactType.ToString());
        Assert.Equal(new[] { f[1], f[2] }, new[] { contact.CanCancel.ToString().ToLower(), contact.Timed.ToString().ToLower() });
        // Timeout and ContactID are parsed as long and ContactListId as int, so a non-numeric
        // field throws FormatException rather than failing an assertion.
        Assert.Equal(long.Parse(f[3]), contact.Timeout);
        Assert.Equal(new[] { f[4], f[5] }, new[] { contact.ScriptURL, contact.ScriptFailoverURL });
        // Exactly two numbers are expected; the second is checked against a fixed line joined with
        // ';' rather than against data fields.
        Assert.Equal(2, contact.ContactNumbers.Length);
        POMContactNumber mobile = contact.ContactNumbers[1];
        Assert.Equal("false;Mobile;5559876;America/New_York;NY;true",
            string.Join(";", mobile.IsDefault.ToString().ToLower(), mobile.Name, mobile.Number, mobile.Timezone, mobile.State, mobile.Wireless));
        Assert.Equal(new[] { f[7], f[8], f[9] }, new[] { contact.DefaultNumber, contact.CampaignName, contact.SkillsetName });
        Assert.Equal(new[] { f[10], f[11], f[12] },
            new[] { contact.CanEnterFreeFormNumber, contact.CanDial, contact.CanReschedule }.Select(b => b.ToString().ToLower()));
        Assert.Equal(f[13], contact.ExpiryTime);
        Assert.Equal(long.Parse(f[14]), contact.ContactID);
        Assert.Equal(new[] { f[15], f[16], f[17] }, new[] { contact.SkillsetID, contact.CallbackNotes, contact.ContactListName });
        Assert.Equal(int.Parse(f[18]), contact.ContactListId);
    }

    public static void AssertWrapup(POMWrapupDetails wrapup)
    {
        // Builds AcwMaxTime;extendable;codeID;codeValue and compares it with the whole first
        // wrapup line, so 30, true, "101" and "Sale" must give exactly "30;true;101;Sale", with no
        // extra fields in the line.
        Assert.Equal(Data("wrapup")[0], wrapup.AcwMaxTime + ";" + wrapup.AcwExtendable.ToString().ToLower() + ";"
            + wrapup.DefaultCompCode.codeID + ";" + wrapup.DefaultCompCode.codeValue);
    }

    public static void AssertAttribute(string key, string value, POMAttributeType type, POMAttribute attribute)
    {
        // Key, value and type are compared one by one, so a failure shows which of them differs.
        Assert.Equal(key, attribute.key);
        Assert.Equal(value, attribute.value);
        Assert.Equal(type, attribute.attributeType);
    }

    /// <summary> The value as a desktop's XmlSerializer writes it and reads it back. </summary>
    public static T XmlRoundTrip<T>(T value)
    {
        // Writes the value to a string and reads it back with the same serializer; the result is a
        // new object, so callers compare its fields, and T needs what XmlSerializer needs, such as
        // a public parameterless constructor.
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, value);
        return (T)serializer.Deserialize(new StringReader(writer.ToString()));
    }
}

/// <summary> A desktop's handler that records each callback with its values. </summary>
public class Recorder : POMAgentHandlerInterface
{
    /// <summary>
    /// One FIFO queue per callback name; the dictionary is also the lock and the monitor that Await
    /// and Record share.
    /// </summary>
    private readonly Dictionary<string, Queue<object[]>> received = new Dictionary<string, Queue<object[]>>();

    /// <summary> The values of the next call of the callback, waited for 15 s at most. </summary>
    public object[] Await(string callback)
    {
        // The lock is held while checking and released only inside Monitor.Wait, so Record, which
        // may run on another thread, can enqueue and pulse; the deadline is fixed once, so wakes
        // for other callbacks never extend the 15 s.
        lock (received)
        {
            DateTime deadline = DateTime.Now.AddSeconds(15);
            while (!received.ContainsKey(callback) || received[callback].Count == 0)
            {
                // && checks the deadline first, so Wait never gets a negative TimeSpan, which
                // would throw; a Wait returning false means the time ran out, and the assertion
                // fails with the callback's name.
                Assert.True(DateTime.Now < deadline && Monitor.Wait(received, deadline - DateTime.Now), "no " + callback + " within 15 s");
            }
            // Dequeue hands each recorded call out once and in arrival order; awaiting the same
            // callback again waits for a new call.
            return received[callback].Dequeue();
        }
    }

    public int Count(string callback)
    {
        lock (received)
        {
            // Counts calls recorded and not yet awaited; a name never seen gives 0, so this only
            // tells what has arrived so far.
            return received.ContainsKey(callback) ? received[callback].Count : 0;
        }
    }

    public void Record(string callback, params object[] values)
    {
        lock (received)
        {
            // Queues are created on first use, which is why Await and Count check for a missing
            // key.
            if (!received.ContainsKey(callback))
            {
                received[callback] = new Queue<object[]>();
            }
            received[callback].Enqueue(values);
            // PulseAll, not Pulse, because waiters may wait for different callbacks; each wakes,
            // rechecks its own queue and waits again.
            Monitor.PulseAll(received);
        }
    }

    /// <summary>
    /// Each override records its name through nameof and its arguments in parameter order, so
    /// AGTHoldCallRESP("s-20", 0) is awaited as { "s-20", 0 } and the result is the last element.
    /// </summary>
    public override void AGTLogonRESP(int result) => Record(nameof(AGTLogonRESP), result);
    public override void AGTLogoffRESP(int result) => Record(nameof(AGTLogoffRESP), result);
    public override void AGTStateChangeRESP(POMAgentState agentState, int result) => Record(nameof(AGTStateChangeRESP), agentState, result);
    public override void AGTHoldCallRESP(string sessionID, int result) => Record(nameof(AGTHoldCallRESP), sessionID, result);
    public override void AGTUnholdCallRESP(string sessionID, int result) => Record(nameof(AGTUnholdCallRESP), sessionID, result);
    public override void AGTReleaseLineRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Record(nameof(AGTReleaseLineRESP), wrapupDetails, sessionID, result);
    public override void AGTGetCompCodesRESP(POMCompletionCode[] completionCodesList, string sessionID, int result) => Record(nameof(AGTGetCompCodesRESP), completionCodesList, sessionID, result);
    public override void AGTWrapupContactRESP(string sessionID, int result) => Record(nameof(AGTWrapupContactRESP), sessionID, result);
    public override void AGTConsultCallRESP(string sessionID, int result) => Record(nameof(AGTConsultCallRESP), sessionID, result);
    public override void AGTCancelConsultRESP(string sessionID, int result) => Record(nameof(AGTCancelConsultRESP), sessionID, result);
    public override void AGTGetConsultTypesRESP(POMDestinationType[] destinationTypes, bool allowFreeForm, string sessionID, int result) => Record(nameof(AGTGetConsultTypesRESP), destinationTypes, allowFreeForm, sessionID, result);
    public override void AGTGetConsultDestsForTypeRESP(POMDestinationType type, POMDestination[] destinations, string sessionID, int result) => Record(nameof(AGTGetConsultDestsForTypeRESP), type, destinations, sessionID, result);
    public override void AGTCompleteTransferRESP(bool canDispose, POMWrapupDetails wrapupDetails, string sessionID, int result) => Record(nameof(AGTCompleteTransferRESP), canDispose, wrapupDetails, sessionID, result);
    public override void AGTStartConfRESP(string sessionID, int result) => Record(nameof(AGTStartConfRESP), sessionID, result);
    public override void AGTEndConfRESP(string sessionID, int result) => Record(nameof(AGTEndConfRESP), sessionID, result);
    public override void AGTConfChangeOwnershipRESP(string sessionID, int result) => Record(nameof(AGTConfChangeOwnershipRESP), sessionID, result);
    public override void AGTExtendWrapupRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Record(nameof(AGTExtendWrapupRESP), wrapupDetails, sessionID, result);
    public override void AGTRedialRESP(string sessionID, int result) => Record(nameof(AGTRedialRESP), sessionID, result);
    public override void AGTSendDTMFRESP(string sessionID, int result) => Record(nameof(AGTSendDTMFRESP), sessionID, result);
    public override void AGTGetCallbackTypesRESP(POMCallbackType[] callbackTypes, string defaultExpiryTime, string sessionID, int result) => Record(nameof(AGTGetCallbackTypesRESP), callbackTypes, defaultExpiryTime, sessionID, result);
    public override void AGTGetCallbackDestsForTypeRESP(POMCallbackType type, POMCallbackDest[] callbackDests, string sessionID, int result) => Record(nameof(AGTGetCallbackDestsForTypeRESP), type, callbackDests, sessionID, result);
    public override void AGTCreateCallbackRESP(string sessionID, int result) => Record(nameof(AGTCreateCallbackRESP), sessionID, result);
    public override void AGTGetErrorStringRESP(string errorMsg, string localizedErrorMsg, int result) => Record(nameof(AGTGetErrorStringRESP), errorMsg, localizedErrorMsg, result);
    public override void AGTPreviewDialRESP(string sessionID, int result) => Record(nameof(AGTPreviewDialRESP), sessionID, result);
    public override void AGTPreviewCancelRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Record(nameof(AGTPreviewCancelRESP), wrapupDetails, sessionID, result);
    public override void AGTManualCallConnectRESP(string sessionID, int result) => Record(nameof(AGTManualCallConnectRESP), sessionID, result);
    public override void AGTGetCustomerDetailsRESP(POMCustomerDetails customerDetails, string sessionID, int result) => Record(nameof(AGTGetCustomerDetailsRESP), customerDetails, sessionID, result);
    public override void AGTSetCustomerDetailRESP(string sessionID, int result) => Record(nameof(AGTSetCustomerDetailRESP), sessionID, result);
    public override void AGTBlendToInboundRESP(int result) => Record(nameof(AGTBlendToInboundRESP), result);
    public override void AGTBlendToOutboundRESP(int result) => Record(nameof(AGTBlendToOutboundRESP), result);
    public override void AGTNailupAgentRESP(int result) => Record(nameof(AGTNailupAgentRESP), result);
    public override void AGTReadyForNailupRESP(int result) => Record(nameof(AGTReadyForNailupRESP), result);
    public override void AGTLostNailingRESP(POMWrapupDetails wrapupDetails, string sessionID, int result) => Record(nameof(AGTLostNailingRESP), wrapupDetails, sessionID, result);
    public override void AGTPendingLogoutRESP(int result) => Record(nameof(AGTPendingLogoutRESP), result);
    public override void GetAgentStatusResponseRESP(int result) => Record(nameof(GetAgentStatusResponseRESP), result);
    public override void AGTAddAgentNoteRESP(string sessionID, int result) => Record(nameof(AGTAddAgentNoteRESP), sessionID, result);
    public override void AGTRefreshAgentNotesRESP(string[] agentNotes, string sessionID, int result) => Record(nameof(AGTRefreshAgentNotesRESP), agentNotes, sessionID, result);
    public override void AGTGetTimezonesRESP(POMKeyValuePair[] timezones, int result) => Record(nameof(AGTGetTimezonesRESP), timezones, result);
    public override void AGTAvailableForNailupRESP(int result) => Record(nameof(AGTAvailableForNailupRESP), result);
    public override void AGTAgentDisconnectedRESP(int result) => Record(nameof(AGTAgentDisconnectedRESP), result);
    public override void AGTAddToDNCRESP(string sessionID, int result) => Record(nameof(AGTAddToDNCRESP), sessionID, result);
    /// <summary>
    /// The zone maps are recorded, but EnsureInit finds zones through FindPAMSocketInfoForZone
    /// rather than awaiting this callback.
    /// </summary>
    public override void AgentSDKConnectedRESP(Dictionary<string, PAMSocketInfo> zoneIPMap) => Record(nameof(AgentSDKConnectedRESP), zoneIPMap);
    public override void GetPAMForZoneRESP(Dictionary<string, PAMSocketInfo> zoneIPMap) => Record(nameof(GetPAMForZoneRESP), zoneIPMap);
    public override void GetAgentStatus(string agentID) => Record(nameof(GetAgentStatus), agentID);
    public override void AGTGetZoneListRESP(string[] zoneList, int result) => Record(nameof(AGTGetZoneListRESP), zoneList, result);
    public override void AGTIsInDNCRESP(bool present, int result) => Record(nameof(AGTIsInDNCRESP), present, result);
    public override void AGTSaveAgentForHARESP(int result) => Record(nameof(AGTSaveAgentForHARESP), result);
    public override void AGTSkillsChangedRESP(int result) => Record(nameof(AGTSkillsChangedRESP), result);
    public override void AGTGetContactAttributesRESP(POMAttribute[] pomContactAttributes, string sessionID, int result) => Record(nameof(AGTGetContactAttributesRESP), pomContactAttributes, sessionID, result);
    public override void AGTGetWorkRequestIdRESP(POMContextStoreData pomContextStoreData, string sessionID, int result) => Record(nameof(AGTGetWorkRequestIdRESP), pomContextStoreData, sessionID, result);
    /// <summary>
    /// Notifications carry no result value, so their arrays hold only the arguments, and callbacks
    /// without arguments record empty arrays.
    /// </summary>
    public override void AGTStateChangedNotify(POMAgentState agentState) => Record(nameof(AGTStateChangedNotify), agentState);
    public override void AGTCallNotify(POMContact contact, string sessionID) => Record(nameof(AGTCallNotify), contact, sessionID);
    public override void AGTAutoReleaseLine(POMWrapupDetails wrapupDetails, string sessionID) => Record(nameof(AGTAutoReleaseLine), wrapupDetails, sessionID);
    public override void AGTConsultNotify(POMContact contact, string requestingAgentId, string sessionID) => Record(nameof(AGTConsultNotify), contact, requestingAgentId, sessionID);
    public override void AGTConsultCancelled(string requestingAgentID, string sessionID) => Record(nameof(AGTConsultCancelled), requestingAgentID, sessionID);
    public override void AGTTransferNotify(POMContact contact, string sessionID) => Record(nameof(AGTTransferNotify), contact, sessionID);
    public override void AGTConferenceNotify(POMContact pomContact, string sessionID) => Record(nameof(AGTConferenceNotify), pomContact, sessionID);
    public override void AGTConferenceEnded(string sessionID) => Record(nameof(AGTConferenceEnded), sessionID);
    public override void AGTConferenceOwnershipChanged(POMContact pomContact, string sessionID) => Record(nameof(AGTConferenceOwnershipChanged), pomContact, sessionID);
    public override void AGTCapabilitiesChanged(POMCapabilities capabilities) => Record(nameof(AGTCapabilitiesChanged), capabilities);
    public override void AGTNailupChange(POMNailupStatus nailupStatus) => Record(nameof(AGTNailupChange), nailupStatus);
    public override void AGTCallStateChangedNotify(POMCallState callState) => Record(nameof(AGTCallStateChangedNotify), callState);
    public override void AGTDialFailed(POMWrapupDetails wrapupDetails, POMDialFailReason dialFailReason, string sessionID) => Record(nameof(AGTDialFailed), wrapupDetails, dialFailReason, sessionID);
    public override void AGTConsultDialFailed(POMDialFailReason dialFailReason, string sessionID) => Record(nameof(AGTConsultDialFailed), dialFailReason, sessionID);
    public override void AGTConsultPending(string requestingAgent, string requestingAgentID, string requestingCampaign, string sessionID) => Record(nameof(AGTConsultPending), requestingAgent, requestingAgentID, requestingCampaign, sessionID);
    public override void AGTPendingConsultComplete(string sessionID) => Record(nameof(AGTPendingConsultComplete), sessionID);
    public override void POMAvailable() => Record(nameof(POMAvailable));
    public override void POMNotAvailable() => Record(nameof(POMNotAvailable));
    public override void AGTPreviewCallbackPending(string dueTime, string sessionID) => Record(nameof(AGTPreviewCallbackPending), dueTime, sessionID);
    public override void AGTPreviewCallbackCancelled(string sessionID) => Record(nameof(AGTPreviewCallbackCancelled), sessionID);
    public override void AGTAgentLoggedOut() => Record(nameof(AGTAgentLoggedOut));
    public override void AGTEnableCancelConsult(string sessionID) => Record(nameof(AGTEnableCancelConsult), sessionID);
    /// <summary>
    /// The name is the only value, the first element of the awaited array.
    /// </summary>
    public override void AGTInvalidCommandName(string commandName) => Record(nameof(AGTInvalidCommandName), commandName);
    public override void AGTCustomerDetailsChanged(POMAttribute detail, string sessionID) => Record(nameof(AGTCustomerDetailsChanged), detail, sessionID);
    public override void AGTBlendedToInbound() => Record(nameof(AGTBlendedToInbound));
    public override void AGTBlendedToOutbound() => Record(nameof(AGTBlendedToOutbound));
    public override void AGTZoneDown(string zoneName, int gracePeriodInMins) => Record(nameof(AGTZoneDown), zoneName, gracePeriodInMins);
    public override void AGTJobAttached(string campaignName) => Record(nameof(AGTJobAttached), campaignName);
    public override void AGTGetErrorInfoRESP(POMErrorInfo errorInfo, int result) => Record(nameof(AGTGetErrorInfoRESP), errorInfo, result);
    public override void AGTDialFailedErrorInfo(POMWrapupDetails wrapupDetails, POMErrorInfo failErrorInfo, string sessionID) => Record(nameof(AGTDialFailedErrorInfo), wrapupDetails, failErrorInfo, sessionID);
    public override void AGTConsultDialFailedErrorInfo(POMErrorInfo failErrorInfo, string sessionID) => Record(nameof(AGTConsultDialFailedErrorInfo), failErrorInfo, sessionID);
    public override void AGTSessionIDChange(string oldSessionID, string newSessionID) => Record(nameof(AGTSessionIDChange), oldSessionID, newSessionID);
    public override void CC_UnknownCommandRESP(int result) => Record(nameof(CC_UnknownCommandRESP), result);
}
