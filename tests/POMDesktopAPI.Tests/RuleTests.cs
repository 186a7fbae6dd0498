/*
 * Drives the SDK against the shared PamStandIn to check init failure and retry, the codes returned
 * for null arguments and for agents without a PAM, the default objects handed with an error
 * result, and how session ids and attribute types are parsed from pushed lines. Each test uses its
 * own agent id and Recorder.
 */
using System;
using System.Linq;
using Galdevia.POM.Agent.ObjectModel;
using Galdevia.POM.DesktopAPI;
using POMDesktopAPI;
using Xunit;

/// <summary> The rules, branches and error paths that those uses rest on. </summary>
[Collection("PAM")]
public class RuleTests
{
    private readonly PamFixture pam;

    /// <summary>
    /// xUnit passes the collection's single PamFixture, so SDK state left by one test is seen by
    /// the next.
    /// </summary>
    public RuleTests(PamFixture pam)
    {
        this.pam = pam;
    }

    [Fact]
    public void InitFailsWithoutAReachableOrTrustedPamAndCanBeRetried()
    {
        pam.EnsureInit(); //deinit stops the reconnecting thread of an init
        POMAgentFactory.deinit();
        PAMSocketInfo nowhere = new PAMSocketInfo { ipAddress = "127.0.0.1", port = PamFixture.FreePort() };
        // An address nothing listens on must make init return false.
        Assert.False(POMAgentFactory.init(new PAMSocketInfo[] { nowhere }));
        // With true as the second argument, init fails even against the PamStandIn, yet
        // IsVerifyTrustedCertificates reports true afterwards.
        Assert.False(POMAgentFactory.init(new PAMSocketInfo[] { pam.Address }, true));
        Assert.True(POMAgentFactory.IsVerifyTrustedCertificates());

        // One reachable address after an unreachable one is enough for init, and zone "East" is
        // then learned.
        Assert.True(POMAgentFactory.init(new PAMSocketInfo[] { nowhere, pam.Address }));
        Assert.NotNull(PamFixture.ZoneAddress("East"));
    }

    [Fact]
    public void NullArgumentsAreAnswered9997WithoutSending()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1020", handler);

        // Each null argument gets 9997 back from the call itself.
        Assert.Equal(9997, agent.AGTLogon("1020", null, false, "en_US", "UTC", "Default"));
        Assert.Equal(9997, agent.AGTLogon("1020", "secret1020", false, "en_US", "UTC", "Default", "Jane", null, "Acme"));
        Assert.Equal(9997, agent.AGTStateChange(POMAgentState.Ready, null, "Ready", false));
        Assert.Equal(9997, agent.AGTHoldCall(null));
        Assert.Equal(9997, agent.AGTWrapupContact(null, "s-20"));
        Assert.Equal(9997, agent.AGTCreateCallback(POMCallbackType.Agent, null, "2026-12-20 10:00", "UTC", "2026-12-31", new POMContactNumber(), "", "s-20"));
        Assert.Equal(9997, agent.AGTAddToDNC(null));
        Assert.Equal(9997, agent.GetAgentStatusResponse(null));

        // Finding "s-20" in the first AGTHoldCallRESP also shows the null hold produced no
        // response.
        agent.AGTHoldCall("s-20");
        Assert.Equal(new object[] { "s-20", 0 }, handler.Await("AGTHoldCallRESP"));
        // AGTLogonRESP counts zero because LoggedOn already dequeued its response; the rest show
        // the rejected calls got none either.
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { "AGTLogonRESP", "AGTStateChangeRESP", "AGTWrapupContactRESP", "AGTCreateCallbackRESP", "AGTAddToDNCRESP" }
            .Select(handler.Count));
    }

    [Fact]
    public void WithoutAPamForItsZoneAnAgentIsAnswered9998AndItsCommands9996()
    {
        pam.EnsureInit();
        Recorder handler = new Recorder();
        POMAgent agent = POMAgentFactory.getPOMAgent("1021", handler);

        // Before logon a command returns 9996, logon into zone "Nowhere" returns 9998, and the
        // agent still gets 9996 afterwards.
        Assert.Equal(9996, agent.AGTHoldCall("s-21"));
        Assert.Equal(9998, agent.AGTLogon("1021", "secret1021", false, "en_US", "UTC", "Nowhere"));
        Assert.Equal(9996, agent.AGTLogoff());
    }

    [Fact]
    public void AnAnswerWithAnErrorResultHandsTheEmptyOrDefaultObjectsAndTheResult()
    {
        Recorder handler = new Recorder();
        POMAgent agent = pam.LoggedOn("1022", handler);

        agent.AGTGetErrorString(77);
        // Result 1001 comes with empty strings, not nulls.
        Assert.Equal(new object[] { "", "", 1001 }, handler.Await("AGTGetErrorStringRESP"));
        agent.AGTGetErrorInfo(new POMErrorCode { errorCode = "77", apiName = "AGTLogon" });
        object[] info = handler.Await("AGTGetErrorInfoRESP");
        POMErrorInfo errorInfo = (POMErrorInfo)info[0];
        Assert.Equal(new object[] { "", "", "", "", 1001 }, new object[] { errorInfo.errorCode, errorInfo.errorString, errorInfo.localizedString, errorInfo.apiName, info[1] });

        // A body of only "203" gives one completion code with empty fields and an empty session
        // id.
        pam.Push("1022 AGTGetCompCodesRESP 203");
        object[] codes = handler.Await("AGTGetCompCodesRESP");
        POMCompletionCode code = Assert.Single((POMCompletionCode[])codes[0]);
        Assert.Equal(new object[] { "", "", "", 203 }, new object[] { code.codeID, code.codeValue, codes[1], codes[2] });
        // The result 81 comes before '|' and the session id after it; the wrapup has zero time,
        // false and an empty code.
        pam.Push("1022 AGTReleaseLineRESP 81|sessionID=s-22");
        object[] released = handler.Await("AGTReleaseLineRESP");
        POMWrapupDetails wrapup = (POMWrapupDetails)released[0];
        Assert.Equal(new object[] { 0, false, "", "s-22", 81 }, new object[] { wrapup.AcwMaxTime, wrapup.AcwExtendable, wrapup.DefaultCompCode.codeID, released[1], released[2] });
        pam.Push("1022 AGTGetConsultTypesRESP 141|sessionID=s-22");
        Assert.Equal(new object[] { new[] { POMDestinationType.Email, POMDestinationType.Error, POMDestinationType.Fax }, true, "s-22", 141 },
            handler.Await("AGTGetConsultTypesRESP"));
        pam.Push("1022 AGTGetCustomerDetailsRESP 521|sessionID=s-22");
        POMCustomerDetails details = (POMCustomerDetails)handler.Await("AGTGetCustomerDetailsRESP")[0];
        Assert.Equal(new object[] { "", "", 0, 0 }, new object[] { details.ID.key, details.Firstname.value, details.PhoneFields.Length, details.AddressList.Length });
    }

    [Fact]
    public void SessionIdsAndAttributeTypesAreReadFromTheirSeparators()
    {
        Recorder handler = new Recorder();
        pam.LoggedOn("1023", handler);

        // Here the session id comes before '|' and the attribute after it; with no "~=" part the
        // type is READ_ONLY.
        pam.Push("1023 AGTCustomerDetailsChanged sessionID=s-23|note=hello");
        object[] plain = handler.Await("AGTCustomerDetailsChanged");
        PamFixture.AssertAttribute("note", "hello", POMAttributeType.READ_ONLY, (POMAttribute)plain[0]);
        Assert.Equal("s-23", plain[1]);
        // The key ends at the first '=', so the value keeps "a=b", and "~=" names the type; a
        // leading '|' gives an empty session id.
        pam.Push("1023 AGTCustomerDetailsChanged |note=a=b~=MASKED_WRITE");
        object[] typed = handler.Await("AGTCustomerDetailsChanged");
        PamFixture.AssertAttribute("note", "a=b", POMAttributeType.MASKED_WRITE, (POMAttribute)typed[0]);
        Assert.Equal("", typed[1]);
        // An unknown type name gives STRING.
        pam.Push("1023 AGTCustomerDetailsChanged |note=x~=BOGUS");
        PamFixture.AssertAttribute("note", "x", POMAttributeType.STRING, (POMAttribute)handler.Await("AGTCustomerDetailsChanged")[0]);
    }
}
