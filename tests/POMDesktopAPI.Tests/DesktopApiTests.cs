/*
 * Drives the desktop agent SDK end to end through its static POMAgentFactory, the POMAgent it
 * hands out and the POMServer, against a PAM run by the shared PamFixture. Each test gets an
 * initialised factory or a logged-on agent from the fixture, issues SDK commands, then reads back
 * the arguments a Recorder collected under the callback's name. Notifications the PAM would send
 * on its own are injected with pam.Push as a line of agent ID, event name and a '|'-separated
 * payload. Tests in the "PAM" collection share one fixture and the factory's static state, and
 * xUnit never runs them in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Galdevia.POM.Agent.ObjectModel;
using Galdevia.POM.DesktopAPI;
using POMDesktopAPI;
using Xunit;

/// <summary> One test for each use a desktop makes of the SDK, through its public calls, against the stand-in PAM. </summary>
[Collection("PAM")]
public class DesktopApiTests
{
    /// <summary>
    /// The single fixture instance xUnit hands to every test in the collection. It holds the PAM's
    /// address and, in Pam, the running PAM that AnAgentSurvivesAPamFailure stops and restarts.
    /// </summary>
    private readonly PamFixture pam;

    /// <summary>
    /// xUnit builds this class once per test but passes the same collection fixture each time, so
    /// state kept in pam carries over between tests.
    /// </summary>
    public DesktopApiTests(PamFixture pam)
    {
        this.pam = pam;
    }

    [Fact]
    public void InitConnectsAndTheAgentSDKConnectedAnswerFillsTheZoneMap()
    {
        // EnsureInit may already have initialised the factory, so deinit comes first and the init
        // call below starts from a factory with no connection.
        pam.EnsureInit();
        POMAgentFactory.deinit();
        // The false argument turns certificate verification off, which the next assertion reads
        // back through IsVerifyTrustedCertificates.
        Assert.True(POMAgentFactory.init(new PAMSocketInfo[] { pam.Address }, false));
        Assert.False(POMAgentFactory.IsVerifyTrustedCertificates());
        Assert.Equal(typeof(POMAgentFactory).Assembly.GetName().Version, POMAgentFactory.getDLLVersion());

        // The zone map is filled from the PAM's answer to the connect, so East resolves to
        // loopback and the same port as the fixture's PAM.
        PAMSocketInfo east = PamFixture.ZoneAddress("East");
        Assert.Equal(new object[] { "127.0.0.1", pam.Address.port }, new object[] { east.ipAddress, east.port });
        // deinit succeeds here and leaves the factory torn down. Later tests restore it with
        // EnsureInit.
        Assert.True(POMAgentFactory.deinit());
    }

    [Fact]
    public void ASecondGetPOMAgentReplacesTheFirstAndRemovePOMAgentRemovesIt()
    {
        pam.EnsureInit();
        Recorder first = new Recorder();
        Recorder second = new Recorder();
        // Registers the first recorder for agent 1002. The second call with the same ID returns an
        // agent bound to the second recorder only.
        POMAgentFactory.getPOMAgent("1002", first);
        POMAgent agent = POMAgentFactory.getPOMAgent("1002", second);
        Assert.Equal("1002", agent.getAgentID());

        agent.AGTLogon("1002", "secret1002", false, "en_US", "UTC", "Default");
        // Element 0 of a logon response is its result code, and 0 is success.
        Assert.Equal(0, second.Await("AGTLogonRESP")[0]);
        // The first recorder saw nothing, so the second getPOMAgent replaced the handler rather
        // than adding a second one.
        Assert.Equal(0, first.Count("AGTLogonRESP"));

        Assert.True(POMAgentFactory.removePOMAgent("1002"));
        // Removing an ID that is no longer registered returns false instead of throwing.
        Assert.False(POMAgentFactory.removePOMAgent("1002"));
    }

    [Fact]
    public void EachLogonOverloadAndLogoffAreAnswered()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1003", handler);
        POMAgentSkill[] skills = { new POMAgentSkill { id = "12", name = "Sales", level = "1" } };

        // Each overload's return value is the result of sending the request. The PAM's verdict
        // arrives separately as the code in AGTLogonRESP.
        Assert.Equal(0, agent.AGTLogon("1003", "secret1003", true, "en_US", "UTC", "Default", "Acme"));
        Assert.Equal(0, handler.Await("AGTLogonRESP")[0]);
        Assert.Equal(0, agent.AGTLogon("1003", "secret1003", true, "en_US", "UTC", "Default", "Jane Doe", skills));
        Assert.Equal(0, handler.Await("AGTLogonRESP")[0]);
        Assert.Equal(0, agent.AGTLogon("1003", "secret1003", true, "en_US", "UTC", "Default", "Jane Doe", skills, "Acme"));
        Assert.Equal(0, handler.Await("AGTLogonRESP")[0]);
        // With a null final argument this overload returns 9997 straight away, and the test awaits
        // no AGTLogonRESP for it.
        Assert.Equal(9997, agent.AGTLogon("1003", "secret1003", true, "en_US", "UTC", "Default", "Jane Doe", skills, null));
        // A wrong password is still sent (0 returned). The rejection comes back only
        // asynchronously as code 4, the same code ReferenceLookups resolves to the wrong-password
        // text.
        Assert.Equal(0, agent.AGTLogon("1003", "wrong", true, "en_US", "UTC", "Default"));
        Assert.Equal(4, handler.Await("AGTLogonRESP")[0]);

        Assert.Equal(0, agent.AGTLogoff());
        Assert.Equal(0, handler.Await("AGTLogoffRESP")[0]);
    }

    [Fact]
    public void StateChangesAreAnsweredAndNotified()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1004", handler);

        Assert.Equal(0, agent.AGTStateChange(POMAgentState.NotReady, "7", "Lunch", false));
        // A state change response carries the resulting state followed by the result code.
        Assert.Equal(new object[] { POMAgentState.NotReady, 0 }, handler.Await("AGTStateChangeRESP"));
        Assert.Equal(POMAgentState.NotReady, handler.Await("AGTStateChangedNotify")[0]);
        // A pushed response holding only code 9004 is reported with state OutOfService next to
        // that code.
        pam.Push("1004 AGTStateChangeRESP 9004");
        Assert.Equal(new object[] { POMAgentState.OutOfService, 9004 }, handler.Await("AGTStateChangeRESP"));

        agent.AGTPendingLogout();
        Assert.Equal(0, handler.Await("AGTPendingLogoutRESP")[0]);
        // The logged-out notification has no payload, so awaiting it only proves the callback
        // fired.
        pam.Push("1004 AGTAgentLoggedOut");
        handler.Await("AGTAgentLoggedOut");
    }

    [Fact]
    public void TheDeliveredCallIsHandled()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1005", handler);
        // Going Ready makes the PAM deliver a call. AGTCallNotify gives the contact as argument 0
        // and the session ID as argument 1.
        agent.AGTStateChange(POMAgentState.Ready, "0", "Ready", false);
        object[] call = handler.Await("AGTCallNotify");
        PamFixture.AssertContact((POMContact)call[0]);
        // XmlRoundTrip serialises and reads back the contact, and the four compared fields must
        // survive it unchanged.
        POMContact contact = (POMContact)call[0], copy = PamFixture.XmlRoundTrip(contact);
        Assert.Equal(new[] { contact.ScriptURL, contact.ScriptFailoverURL, contact.SkillsetName, contact.DefaultNumber }, new[] { copy.ScriptURL, copy.ScriptFailoverURL, copy.SkillsetName, copy.DefaultNumber });
        string sid = (string)call[1];
        Assert.StartsWith("s", sid);

        // The capabilities payload is 18 ';'-separated booleans. The assertion checks the four
        // properties decoded from it.
        pam.Push("1005 AGTCapabilitiesChanged |true;false;true;false;true;false;true;false;true;false;true;false;true;false;true;false;true;true");
        POMCapabilities capabilities = (POMCapabilities)handler.Await("AGTCapabilitiesChanged")[0];
        Assert.Equal(new[] { true, false, true, true }, new[] { capabilities.Hold, capabilities.Unhold, capabilities.Ready, capabilities.Connect });
        pam.Push("1005 AGTCallStateChangedNotify |Talking");
        Assert.Equal(POMCallState.Talking, handler.Await("AGTCallStateChangedNotify")[0]);
        pam.Push("1005 AGTJobAttached |Spring Renewals");
        Assert.Equal("Spring Renewals", handler.Await("AGTJobAttached")[0]);
        // The session change payload is old ID then new ID, and the callback reports them in that
        // order.
        pam.Push("1005 AGTSessionIDChange |" + sid + "|s-new");
        Assert.Equal(new object[] { sid, "s-new" }, handler.Await("AGTSessionIDChange"));

        // Call control responses carry the session ID then the result code.
        agent.AGTHoldCall(sid);
        Assert.Equal(new object[] { sid, 0 }, handler.Await("AGTHoldCallRESP"));
        agent.AGTUnholdCall(sid);
        Assert.Equal(new object[] { sid, 0 }, handler.Await("AGTUnholdCallRESP"));
        agent.AGTSendDTMF("5#", sid);
        Assert.Equal(new object[] { sid, 0 }, handler.Await("AGTSendDTMFRESP"));
        agent.AGTReleaseLine(sid);
        // AGTReleaseLineRESP puts the wrap-up details first, which Skip(1) drops before checking
        // session and code.
        object[] released = handler.Await("AGTReleaseLineRESP");
        PamFixture.AssertWrapup((POMWrapupDetails)released[0]);
        Assert.Equal(new object[] { sid, 0 }, released.Skip(1));
        agent.AGTGetCompCodes(sid);
        POMCompletionCode[] codes = (POMCompletionCode[])handler.Await("AGTGetCompCodesRESP")[0];
        // Each code formatted as codeID;codeValue must equal the fixture's "compcode" data lines
        // in the same order.
        Assert.Equal(PamFixture.Data("compcode"), codes.Select(c => c.codeID + ";" + c.codeValue));
        agent.AGTWrapupContact(codes[0], sid);
        Assert.Equal(new object[] { sid, 0 }, handler.Await("AGTWrapupContactRESP"));
        agent.AGTExtendWrapup(sid);
        PamFixture.AssertWrapup((POMWrapupDetails)handler.Await("AGTExtendWrapupRESP")[0]);
        // Redial takes the first number of the delivered contact, and its response carries an
        // empty session ID with code 0.
        agent.AGTRedial(((POMContact)call[0]).ContactNumbers[0]);
        Assert.Equal(new object[] { "", 0 }, handler.Await("AGTRedialRESP"));

        // Pushed call events put "sessionID=" plus the ID first, then '|' and a wrap-up record
        // from the fixture's data.
        pam.Push("1005 AGTAutoReleaseLine sessionID=" + sid + "|" + PamFixture.Data("wrapup")[0]);
        PamFixture.AssertWrapup((POMWrapupDetails)handler.Await("AGTAutoReleaseLine")[0]);
        pam.Push("1005 AGTDialFailed sessionID=" + sid + "|" + PamFixture.Data("wrapup")[0] + "|Ring_No_Answer");
        // Skip(1) drops the wrap-up details, leaving the fail reason parsed from its enum name,
        // then the session ID.
        Assert.Equal(new object[] { POMDialFailReason.Ring_No_Answer, sid }, handler.Await("AGTDialFailed").Skip(1));
        // Substring(2) strips the first two characters of the fixture's errorinfo line.
        // ReferenceLookups shows the rest is the error info's fields joined with '^'.
        pam.Push("1005 AGTDialFailedErrorInfo sessionID=" + sid + "|" + PamFixture.Data("wrapup")[0] + "|" + PamFixture.Data("errorinfo")[0].Substring(2));
        POMErrorInfo errorInfo = (POMErrorInfo)handler.Await("AGTDialFailedErrorInfo")[1];
        Assert.Equal(new object[] { "4", POMErrorType.Major, "AGTLogon" }, new object[] { errorInfo.errorCode, errorInfo.errorType, errorInfo.apiName });
    }

    [Fact]
    public void PreviewAndManualDialling()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1006", handler);
        POMContactNumber number = new POMContactNumber { IsDefault = true, Name = "Home", Number = "5551234", Timezone = "UTC", State = "NY", Wireless = "false" };

        agent.AGTPreviewDial(number, "s-6");
        // Preview dial and manual connect each answer with the caller's session ID and a result
        // code.
        Assert.Equal(new object[] { "s-6", 0 }, handler.Await("AGTPreviewDialRESP"));
        agent.AGTManualCallConnect("s-6");
        Assert.Equal(new object[] { "s-6", 0 }, handler.Await("AGTManualCallConnectRESP"));
        agent.AGTPreviewCancel("s-6");
        object[] cancelled = handler.Await("AGTPreviewCancelRESP");
        // Cancelling a preview returns wrap-up details first, then session and code.
        PamFixture.AssertWrapup((POMWrapupDetails)cancelled[0]);
        Assert.Equal(new object[] { "s-6", 0 }, cancelled.Skip(1));

        pam.Push("1006 AGTPreviewCallbackPending sessionID=s-6|2026-12-31 10:00");
        // The pushed payload puts the callback time after the session ID, but the callback
        // receives the time first and the session ID last.
        Assert.Equal(new object[] { "2026-12-31 10:00", "s-6" }, handler.Await("AGTPreviewCallbackPending"));
        pam.Push("1006 AGTPreviewCallbackCancelled sessionID=s-6");
        Assert.Equal("s-6", handler.Await("AGTPreviewCallbackCancelled")[0]);
    }

    [Fact]
    public void ConsultTransferAndConference()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1007", handler);

        agent.AGTGetConsultTypes("s-7");
        // The consult types response holds the destination types, a flag, the session ID and the
        // code, in that order.
        Assert.Equal(new object[] { new[] { POMDestinationType.Agent, POMDestinationType.External }, true, "s-7", 0 }, handler.Await("AGTGetConsultTypesRESP"));
        agent.AGTGetConsultDestsForType(POMDestinationType.Agent, "s-7");
        object[] dests = handler.Await("AGTGetConsultDestsForTypeRESP");
        // Element 1 is the destination array, so only elements 0, 2 and 3 are compared here.
        Assert.Equal(new object[] { POMDestinationType.Agent, "s-7", 0 }, new[] { dests[0], dests[2], dests[3] });
        POMDestination[] destinations = (POMDestination[])dests[1];
        // Each destination's six fields joined with ';' must equal the fixture's "consultdest"
        // lines in order.
        Assert.Equal(PamFixture.Data("consultdest"), destinations.Select(d => string.Join(";", d.destinationName, d.destinationValue, d.destinationType, d.timeZone, d.presence, d.state)));

        agent.AGTConsultCall(destinations[0], "s-7");
        Assert.Equal(new object[] { "s-7", 0 }, handler.Await("AGTConsultCallRESP"));
        agent.AGTCancelConsult("2001", "s-7");
        Assert.Equal(new object[] { "s-7", 0 }, handler.Await("AGTCancelConsultRESP"));
        agent.AGTCompleteTransfer("s-7");
        // The transfer response puts a boolean first and wrap-up details second.
        object[] transfer = handler.Await("AGTCompleteTransferRESP");
        Assert.True((bool)transfer[0]);
        PamFixture.AssertWrapup((POMWrapupDetails)transfer[1]);
        foreach (string command in new[] { "AGTStartConf", "AGTEndConf", "AGTConfChangeOwnership" })
        {
            // GetMethod looks these up by name, so each must be a single public method taking only
            // the session ID.
            typeof(POMAgent).GetMethod(command).Invoke(agent, new object[] { "s-7" });
            Assert.Equal(new object[] { "s-7", 0 }, handler.Await(command + "RESP"));
        }

        // A contact record from the fixture, prefixed with '|' so it follows the sessionID field
        // in pushed payloads.
        string contact = "|" + PamFixture.Data("contact")[0];
        pam.Push("1007 AGTConsultNotify sessionID=s-8" + contact + "|1001");
        // The consult notification gives the contact, then the agent ID that followed the contact
        // in the payload, then the session ID.
        object[] consult = handler.Await("AGTConsultNotify");
        PamFixture.AssertContact((POMContact)consult[0]);
        Assert.Equal(new object[] { "1001", "s-8" }, consult.Skip(1));
        // These three notifications share the contact-plus-session shape, so one loop checks them
        // all.
        foreach (string notify in new[] { "AGTTransferNotify", "AGTConferenceNotify", "AGTConferenceOwnershipChanged" })
        {
            pam.Push("1007 " + notify + " sessionID=s-8" + contact);
            object[] values = handler.Await(notify);
            PamFixture.AssertContact((POMContact)values[0]);
            Assert.Equal("s-8", values[1]);
        }
        // These three carry nothing but the session ID.
        foreach (string notify in new[] { "AGTPendingConsultComplete", "AGTEnableCancelConsult", "AGTConferenceEnded" })
        {
            pam.Push("1007 " + notify + " sessionID=s-8");
            Assert.Equal("s-8", handler.Await(notify)[0]);
        }
        pam.Push("1007 AGTConsultPending sessionID=s-8|Bob|1002|Spring Renewals");
        // The three payload fields come through in order, with the session ID moved to the end.
        Assert.Equal(new object[] { "Bob", "1002", "Spring Renewals", "s-8" }, handler.Await("AGTConsultPending"));
        pam.Push("1007 AGTConsultCancelled sessionID=s-8|1002");
        Assert.Equal(new object[] { "1002", "s-8" }, handler.Await("AGTConsultCancelled"));
        pam.Push("1007 AGTConsultDialFailed sessionID=s-8|Call_Busy");
        Assert.Equal(new object[] { POMDialFailReason.Call_Busy, "s-8" }, handler.Await("AGTConsultDialFailed"));
        pam.Push("1007 AGTConsultDialFailedErrorInfo sessionID=s-8|" + PamFixture.Data("errorinfo")[0].Substring(2));
        POMErrorInfo errorInfo = (POMErrorInfo)handler.Await("AGTConsultDialFailedErrorInfo")[0];
        // The localized string comes from the same fixture errorinfo record used in
        // TheDeliveredCallIsHandled.
        Assert.Equal("Falsches Passwort.", errorInfo.localizedString);
    }

    [Fact]
    public void ScheduleACallback()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1008", handler);

        agent.AGTGetCallbackTypes("s-8");
        // The second element is the fixture's first "callbackexpiry" value, passed through as a
        // string.
        Assert.Equal(new object[] { new[] { POMCallbackType.Standard, POMCallbackType.Agent, POMCallbackType.Campaign }, PamFixture.Data("callbackexpiry")[0], "s-8", 0 },
            handler.Await("AGTGetCallbackTypesRESP"));
        // The two overloads, with and without the zone argument, should give identical responses.
        // The loop awaits and checks both.
        agent.AGTGetCallbackDestsForType(POMCallbackType.Standard, "Default", "s-8");
        agent.AGTGetCallbackDestsForType(POMCallbackType.Standard, "s-8");
        POMCallbackDest[] dests = null;
        for (int i = 0; i < 2; i++)
        {
            object[] values = handler.Await("AGTGetCallbackDestsForTypeRESP");
            Assert.Equal(new object[] { POMCallbackType.Standard, "s-8", 0 }, new[] { values[0], values[2], values[3] });
            dests = (POMCallbackDest[])values[1];
            // Each destination's seven fields joined with ';' must match the fixture's
            // "callbackdest" lines in order.
            Assert.Equal(PamFixture.Data("callbackdest"), dests.Select(d => string.Join(";", d.destinationName, d.destinationValue, d.callbackType, d.timeZone, d.presence, d.state, d.pomZone)));
        }
        // State and pomZone must survive XML serialisation of the destinations.
        Assert.Equal(dests.Select(d => d.state + ";" + d.pomZone), PamFixture.XmlRoundTrip(dests).Select(d => d.state + ";" + d.pomZone));

        POMContactNumber number = new POMContactNumber { IsDefault = true, Name = "Home", Number = "5551234", Timezone = "UTC", State = "NY", Wireless = "false" };
        // Creates an agent-type callback on the second destination, which the fixture's
        // callbackdest data must supply.
        agent.AGTCreateCallback(POMCallbackType.Agent, dests[1], "2026-12-20 10:00", "UTC", "2026-12-31 23:59", number, "call after ten", "s-8");
        Assert.Equal(new object[] { "s-8", 0 }, handler.Await("AGTCreateCallbackRESP"));
    }

    [Fact]
    public void CustomerDetailsAndContactAttributes()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1009", handler);

        agent.AGTGetCustomerDetails("s-9");
        object[] answer = handler.Await("AGTGetCustomerDetailsRESP");
        // The customer details response is the details object, then session ID and code.
        Assert.Equal(new object[] { "s-9", 0 }, answer.Skip(1));
        POMCustomerDetails details = (POMCustomerDetails)answer[0];
        // AssertAttribute checks key, value and attribute type of a single attribute.
        PamFixture.AssertAttribute("id", "C-42", POMAttributeType.READ_ONLY, details.ID);
        PamFixture.AssertAttribute("title", "Mr", POMAttributeType.WRITE, details.Title);
        PamFixture.AssertAttribute("firstname", "John", POMAttributeType.WRITE, details.Firstname);
        PamFixture.AssertAttribute("lastname", "Smith", POMAttributeType.WRITE, details.Lastname);
        POMPhone phone = Assert.Single(details.PhoneFields);
        PamFixture.AssertAttribute("phone1", "5551234", POMAttributeType.WRITE, phone.phoneNumber);
        Assert.Equal(new[] { "1", "America/New_York", "NY", "false" }, new[] { phone.countryCode.value, phone.timezone.value, phone.state.value, phone.wireless.value });
        // The phone entry's sub-attributes must keep their values after an XML round trip of the
        // whole details object.
        POMPhone copy = Assert.Single(PamFixture.XmlRoundTrip(details).PhoneFields);
        Assert.Equal(new[] { "5551234", "1", "America/New_York", "NY", "false" }, new[] { copy.phoneNumber, copy.countryCode, copy.timezone, copy.state, copy.wireless }.Select(a => a.value));
        Assert.Equal(new[] { "john.smith@mail.test", "js@work.test" }, details.EmailFields.Select(e => e.value));
        POMAddress address = Assert.Single(details.AddressList);
        Assert.Equal(new[] { "1 Main St", "Apt 2", "", "", "", "USA", "10001" },
            new[] { address.Line1, address.Line2, address.Line3, address.Line4, address.Line5, address.Country, address.ZipCode }.Select(a => a.value));
        PamFixture.AssertAttribute("loyalty", "Gold", POMAttributeType.SCREEN_POP, Assert.Single(details.CustomFields));

        agent.AGTSetCustomerDetail(new POMKeyValuePair { key = "firstname", value = "Jack" }, "s-9");
        Assert.Equal(new object[] { "s-9", 0 }, handler.Await("AGTSetCustomerDetailRESP"));
        // Setting a detail yields both a response and a change notification. The notification
        // carries the changed attribute and the session ID.
        object[] changed = handler.Await("AGTCustomerDetailsChanged");
        Assert.Equal("s-9", changed[1]);
        // UpdateAttribute applies the notified attribute to the local details object, so Firstname
        // now reads Jack.
        Assert.True(details.UpdateAttribute((POMAttribute)changed[0]));
        Assert.Equal("Jack", details.Firstname.value);
        // A pushed key=value payload for phone1 updates the number inside the nested phone entry.
        pam.Push("1009 AGTCustomerDetailsChanged sessionID=s-9|phone1=5559999");
        Assert.True(details.UpdateAttribute((POMAttribute)handler.Await("AGTCustomerDetailsChanged")[0]));
        Assert.Equal("5559999", details.PhoneFields[0].phoneNumber.value);
        agent.AGTSetCustomerDetail(new POMKeyValuePair { key = "notes", value = "discount=10%" }, "s-9");
        handler.Await("AGTSetCustomerDetailRESP");
        // A value that itself contains '=' comes back whole in the change notification.
        Assert.Equal("discount=10%", ((POMAttribute)handler.Await("AGTCustomerDetailsChanged")[0]).value);
        pam.Push("1009 AGTCustomerDetailsChanged sessionID=s-9|vip");
        // A payload with no '=' becomes an attribute named by the whole text, with an empty value
        // and type STRING.
        PamFixture.AssertAttribute("vip", "", POMAttributeType.STRING, (POMAttribute)handler.Await("AGTCustomerDetailsChanged")[0]);

        agent.AGTGetContactAttributes();
        POMAttribute[] attributes = (POMAttribute[])handler.Await("AGTGetContactAttributesRESP")[0];
        Assert.Equal(2, attributes.Length);
        PamFixture.AssertAttribute("balance", "120.50", POMAttributeType.SCREEN_POP, attributes[1]);
    }

    [Fact]
    public void NailupAndBlending()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1010", handler);

        foreach (string command in new[] { "AGTNailupAgent", "AGTReadyForNailup", "AGTAvailableForNailup", "AGTBlendToInbound", "AGTBlendToOutbound" })
        {
            // These five commands take no arguments. Each returns 0 boxed, and its response's
            // first element is the code.
            Assert.Equal(0, typeof(POMAgent).GetMethod(command).Invoke(agent, null));
            Assert.Equal(0, handler.Await(command + "RESP")[0]);
        }
        agent.AGTLostNailing();
        object[] lost = handler.Await("AGTLostNailingRESP");
        // The lost-nailing response starts with wrap-up details.
        PamFixture.AssertWrapup((POMWrapupDetails)lost[0]);

        pam.Push("1010 AGTNailupChange |NailingLost");
        // The pushed status name is parsed into the POMNailupStatus member of the same name.
        Assert.Equal(POMNailupStatus.NailingLost, handler.Await("AGTNailupChange")[0]);
        pam.Push("1010 AGTBlendedToInbound");
        handler.Await("AGTBlendedToInbound");
        pam.Push("1010 AGTBlendedToOutbound");
        handler.Await("AGTBlendedToOutbound");
    }

    [Fact]
    public void AgentNotesAreAddedAndRefreshed()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1011", handler);

        agent.AGTAddAgentNote("asked for a brochure");
        // Adding a note answers with an empty session ID and code 0.
        Assert.Equal(new object[] { "", 0 }, handler.Await("AGTAddAgentNoteRESP"));
        agent.AGTAddAgentNote("call back on Monday");
        handler.Await("AGTAddAgentNoteRESP");
        agent.AGTRefreshAgentNotes();
        // Refresh returns this agent's notes in the order added, then an empty session ID and the
        // code.
        Assert.Equal(new object[] { new[] { "asked for a brochure", "call back on Monday" }, "", 0 }, handler.Await("AGTRefreshAgentNotesRESP"));
    }

    [Fact]
    public void DoNotCallList()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1012", handler);

        // Adds the phone1 attribute's value to the list. The lookups below check that number and
        // one never added.
        agent.AGTAddToDNC(new[] { new POMAttribute { key = "phone1", value = "5550001", attributeType = POMAttributeType.WRITE } });
        Assert.Equal(new object[] { "", 0 }, handler.Await("AGTAddToDNCRESP"));
        agent.AGTIsInDNC("5550001", "s-12");
        // The DNC lookup answers with the membership flag then the code.
        Assert.Equal(new object[] { true, 0 }, handler.Await("AGTIsInDNCRESP"));
        agent.AGTIsInDNC("5550002", "s-12");
        Assert.Equal(new object[] { false, 0 }, handler.Await("AGTIsInDNCRESP"));
    }

    [Fact]
    public void ReferenceLookups()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1013", handler);

        agent.AGTGetTimezones();
        POMKeyValuePair[] timezones = (POMKeyValuePair[])handler.Await("AGTGetTimezonesRESP")[0];
        Assert.Equal(PamFixture.Data("timezone"), timezones.Select(t => t.key + "=" + t.value));
        // A pushed failure with an empty payload after '|' still yields one timezone pair with
        // empty key and value, not an empty array, along with code 9050.
        pam.Push("1013 AGTGetTimezonesRESP 9050|");
        object[] noTimezones = handler.Await("AGTGetTimezonesRESP");
        POMKeyValuePair none = Assert.Single((POMKeyValuePair[])noTimezones[0]);
        Assert.Equal(new object[] { "", "", 9050 }, new[] { none.key, none.value, noTimezones[1] });
        agent.AGTGetZoneList();
        Assert.Equal(new object[] { PamFixture.Data("zone"), 0 }, handler.Await("AGTGetZoneListRESP"));
        agent.AGTGetErrorString(4);
        // Error 4 resolves to the English text, the localized text, then the code.
        Assert.Equal(new object[] { "The password you submitted for logging in is wrong.", "Falsches Passwort.", 0 }, handler.Await("AGTGetErrorStringRESP"));
        agent.AGTGetErrorInfo(new POMErrorCode { errorCode = "4", apiName = "AGTLogon" });
        POMErrorInfo info = (POMErrorInfo)handler.Await("AGTGetErrorInfoRESP")[0];
        // The error info's fields joined with '^' must equal the fixture's errorinfo line minus
        // its first two characters.
        Assert.Equal(PamFixture.Data("errorinfo")[0].Substring(2), string.Join("^", info.errorCode, info.errorType, info.errorString, info.localizedString, info.apiName));
        agent.AGTGetWorkRequestId("s-13");
        object[] workRequest = handler.Await("AGTGetWorkRequestIdRESP");
        POMContextStoreData storeData = (POMContextStoreData)workRequest[0];
        // The work request response carries context store data, then session ID and code.
        Assert.Equal(new object[] { "G-7", "CS-9911", "s-13", 0 }, new[] { storeData.groupId, storeData.contextStoreId, workRequest[1], workRequest[2] });
    }

    [Fact]
    public void AgentAdministration()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1014", handler);

        agent.AGTSkillsChanged(new[] { new POMAgentSkill { id = "12", name = "Sales", level = "2" } });
        Assert.Equal(0, handler.Await("AGTSkillsChangedRESP")[0]);
        agent.AGTSaveAgentForHA();
        Assert.Equal(0, handler.Await("AGTSaveAgentForHARESP")[0]);
        agent.AGTAgentDisconnected();
        Assert.Equal(0, handler.Await("AGTAgentDisconnectedRESP")[0]);

        pam.Push("1014 AGTZoneDown |East|15");
        // The zone down payload is zone name then a number, and the number arrives as an int.
        Assert.Equal(new object[] { "East", 15 }, handler.Await("AGTZoneDown"));
        pam.Push("1014 AGTInvalidCommandName command=AGTDance");
        // The command= prefix is stripped, leaving only the rejected command's name.
        Assert.Equal("AGTDance", handler.Await("AGTInvalidCommandName")[0]);
        pam.Push("1014 CC_UnknownCommandRESP 9011");
        Assert.Equal(9011, handler.Await("CC_UnknownCommandRESP")[0]);

        // A status request from the PAM reaches the handler as the agent ID. The agent answers
        // with GetAgentStatusResponse, which gets its own response.
        pam.Push("1014 GetAgentStatus");
        Assert.Equal("1014", handler.Await("GetAgentStatus")[0]);
        agent.GetAgentStatusResponse(new POMAgentStatus { AgentState = POMAgentState.Ready, CallState = POMCallState.Idle, NailupStatus = POMNailupStatus.NailedUp });
        Assert.Equal(0, handler.Await("GetAgentStatusResponseRESP")[0]);
        DataContractSerializer serializer = new DataContractSerializer(typeof(POMAgentStatus));
        MemoryStream stream = new MemoryStream();
        serializer.WriteObject(stream, new POMAgentStatus { AgentState = POMAgentState.Ready, NailupStatus = POMNailupStatus.NailedUp }); //its call state never set
        stream.Position = 0;
        // A status with CallState left unset reads back as NoState after DataContract
        // serialisation.
        Assert.Equal(POMCallState.NoState, ((POMAgentStatus)serializer.ReadObject(stream)).CallState);
    }

    /// <summary>
    /// Adapts the server handler to a Recorder. Each callback is recorded under its own method name
    /// via nameof, so Await can find it by the same string.
    /// </summary>
    private class ServerRecorder : POMServerHandlerInterface
    {
        public readonly Recorder Calls = new Recorder();
        public override void GetZoneListRESP(POMZoneInfo[] zoneInfo) => Calls.Record(nameof(GetZoneListRESP), new object[] { zoneInfo });
        public override void GetOrganizationListRESP(POMOrganizationInfo[] organizationInfo) => Calls.Record(nameof(GetOrganizationListRESP), new object[] { organizationInfo });
    }

    [Fact]
    public void POMServerQueriesReachTheServerHandler()
    {
        pam.EnsureInit();
        POMAgentFactory.getExistingPOMServer(); //the SDK makes its server itself when a PAM fails
        ServerRecorder handler = new ServerRecorder();
        // The server returned here is bound to this handler, and the queries below are answered
        // through its callbacks.
        POMServer server = POMAgentFactory.getPOMServer(handler);

        Assert.Equal(0, server.GetZoneList());
        POMZoneInfo[] zones = (POMZoneInfo[])handler.Calls.Await("GetZoneListRESP")[0];
        // Every zone from the fixture's zone data reports the loopback address and the fixture's
        // PAM port.
        Assert.Equal(PamFixture.Data("zone").Select(zone => zone + ";127.0.0.1;" + pam.Address.port), zones.Select(z => z.zoneName + ";" + z.zoneIP + ";" + z.zonePort));
        Assert.Equal(0, server.GetOrganizationList());
        POMOrganizationInfo[] organizations = (POMOrganizationInfo[])handler.Calls.Await("GetOrganizationListRESP")[0];
        // Each organization's name and ID are joined with ';', and its zone names with ',', to
        // match the fixture's "organization" lines.
        Assert.Equal(PamFixture.Data("organization"), organizations.Select(o => o.organizationName + ";" + o.organizationId + ";" + string.Join(",", o.pomZoneName)));
        // The PAM for zone East is returned as the string "0".
        Assert.Equal("0", server.GetPAMForZone("East"));
    }

    [Fact]
    public void AnAgentSurvivesAPamFailure()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1016", handler);

        // Stopping the PAM must reach the agent as POMNotAvailable before the command below is
        // sent.
        pam.Pam.Stop();
        try
        {
            handler.Await("POMNotAvailable");
            agent.AGTHoldCall("s-16");
            // With the PAM down, the command is answered without a PAM: an empty session ID and
            // code 9999.
            Assert.Equal(new object[] { "", 9999 }, handler.Await("AGTHoldCallRESP"));
        }
        finally
        {
            // The restart sits in finally so later tests in the collection find the PAM running
            // even if the assertions above fail.
            pam.Pam.Start();
        }

        // Pushes PAMAvailable every 500 ms until the handler records POMAvailable, and fails if 30
        // seconds pass first.
        DateTime deadline = DateTime.Now.AddSeconds(30);
        while (handler.Count("POMAvailable") == 0)
        {
            Assert.True(DateTime.Now < deadline, "no POMAvailable within 30 s");
            pam.Push("1016 PAMAvailable |Default");
            Thread.Sleep(500);
        }
        agent.AGTHoldCall("s-16");
        // After recovery the same command reaches the PAM again and is answered with the real
        // session ID and 0.
        Assert.Equal(new object[] { "s-16", 0 }, handler.Await("AGTHoldCallRESP"));
        // Tears down the factory, so the next test must initialise it again.
        POMAgentFactory.deinit();
    }
}
