/*
 * Gives a concrete POMAgentHandlerInterface whose overrides do no handling of their own. Most
 * throw NotImplementedException as soon as they are called. A smaller group returns at once with
 * an empty body: POMAvailable, POMNotAvailable, the zone and PAM map responses, and several
 * notifications. If AgentFeedbackExecutor.ProcessThread invokes one of the throwing methods by
 * reflection, the exception reaches it wrapped in TargetInvocationException and is logged there.
 * The callback is then dropped and the worker thread goes on.
 */
using System;
using System.Collections.Generic;
using Galdevia.POM.Agent.ObjectModel;

namespace POMDesktopAPI
{
    class InternalPOMAgentHandler : POMAgentHandlerInterface
    {
        private POMAgent pomAgent;
        /// <summary>
        /// Replaces any earlier agent, and a null argument is stored as it is.
        /// </summary>
        public void SetPOMAgent(POMAgent agent)
        {
            this.pomAgent = agent;
        }

        /// <summary>
        /// Logon and logoff responses carry only the int result, so ProcessThread's RESP check
        /// compares that value with POM_NOT_AVAILABLE when the packet id is 999. That check only
        /// logs, so this method is still invoked and throws.
        /// </summary>
        public override void AGTLogonRESP(int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTLogoffRESP(int result)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The state-change response and the state-change notification both throw before reading
        /// agentState, so a null state makes no difference.
        /// </summary>
        public override void AGTStateChangeRESP(Galdevia.POM.Agent.ObjectModel.POMAgentState agentState, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTStateChangedNotify(Galdevia.POM.Agent.ObjectModel.POMAgentState agentState)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The call notification and the hold, unhold and release responses all throw before
        /// reading the contact, wrapup details or session id.
        /// </summary>
        public override void AGTCallNotify(Galdevia.POM.Agent.ObjectModel.POMContact contact, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTHoldCallRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTUnholdCallRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTReleaseLineRESP(Galdevia.POM.Agent.ObjectModel.POMWrapupDetails wrapupDetails, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The automatic line release is a notification, not a RESP method, so ProcessThread's
        /// result-code check never applies to it; it throws on every call.
        /// </summary>
        public override void AGTAutoReleaseLine(Galdevia.POM.Agent.ObjectModel.POMWrapupDetails wrapupDetails, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The completion code list may be empty or null, because it is never read before the
        /// throw.
        /// </summary>
        public override void AGTGetCompCodesRESP(Galdevia.POM.Agent.ObjectModel.POMCompletionCode[] completionCodesList, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTWrapupContactRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Consult notifications, responses and cancellations all throw, so no consult session
        /// state is kept here.
        /// </summary>
        public override void AGTConsultNotify(Galdevia.POM.Agent.ObjectModel.POMContact contact, string requestingAgentId, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTConsultCallRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTCancelConsultRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTConsultCancelled(string requestingAgentID, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTTransferNotify(Galdevia.POM.Agent.ObjectModel.POMContact contact, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Consult type and destination lookups, including the allowFreeForm flag, end in the same
        /// throw.
        /// </summary>
        public override void AGTGetConsultTypesRESP(Galdevia.POM.Agent.ObjectModel.POMDestinationType[] destinationTypes, bool allowFreeForm, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTGetConsultDestsForTypeRESP(Galdevia.POM.Agent.ObjectModel.POMDestinationType type, Galdevia.POM.Agent.ObjectModel.POMDestination[] destinations, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Transfer completion throws without reading canDispose or the wrapup details; the
        /// conference start, end and ownership methods below behave the same way.
        /// </summary>
        public override void AGTCompleteTransferRESP(bool canDispose, Galdevia.POM.Agent.ObjectModel.POMWrapupDetails wrapupDetails, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTStartConfRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTEndConfRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTConfChangeOwnershipRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTConferenceNotify(Galdevia.POM.Agent.ObjectModel.POMContact pomContact, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTConferenceEnded(string sessionID)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTConferenceOwnershipChanged(Galdevia.POM.Agent.ObjectModel.POMContact pomContact, string sessionID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Capability and nailup-status notifications throw, unlike AGTJobAttached and AGTZoneDown
        /// further down, which return at once.
        /// </summary>
        public override void AGTCapabilitiesChanged(Galdevia.POM.Agent.ObjectModel.POMCapabilities capabilities)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTNailupChange(Galdevia.POM.Agent.ObjectModel.POMNailupStatus nailupStatus)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTExtendWrapupRESP(Galdevia.POM.Agent.ObjectModel.POMWrapupDetails wrapupDetails, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTRedialRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTSendDTMFRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The callback type and destination lookups and callback creation all throw, whatever
        /// expiry time or destination is passed.
        /// </summary>
        public override void AGTGetCallbackTypesRESP(Galdevia.POM.Agent.ObjectModel.POMCallbackType[] callbackTypes, string defaultExpiryTime, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTGetCallbackDestsForTypeRESP(Galdevia.POM.Agent.ObjectModel.POMCallbackType type, Galdevia.POM.Agent.ObjectModel.POMCallbackDest[] callbackDests, string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTCreateCallbackRESP(string sessionID, int result)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The error-string response throws, while the error-info response further down has an
        /// empty body.
        /// </summary>
        public override void AGTGetErrorStringRESP(string errorMsg, string localizedErrorMsg, int result)
        {
            throw new System.NotImplementedException();
        }

        public override void AGTCallStateChangedNotify(Galdevia.POM.Agent.ObjectModel.POMCallState callState)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The preview dial, preview cancel, manual connect and customer-detail responses all
        /// throw.
        /// </summary>
        public override void AGTPreviewDialRESP(string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTPreviewCancelRESP(POMWrapupDetails wrapupDetails, string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTManualCallConnectRESP(string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTGetCustomerDetailsRESP(POMCustomerDetails customerDetails, string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTSetCustomerDetailRESP(string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Dial and consult dial failures throw here, and so do their error-info variants further
        /// down.
        /// </summary>
        public override void AGTDialFailed(POMWrapupDetails wrapupDetails, POMDialFailReason dialFailReason, string sessionID)
        {
            throw new NotImplementedException();
        }

        public override void AGTConsultDialFailed(POMDialFailReason dialFailReason, string sessionID)
        {
            throw new NotImplementedException();
        }

        public override void AGTConsultPending(string requestingAgent, string requestingAgentID, string requestingCampaign, string sessionID)
        {
            throw new NotImplementedException();
        }

        public override void AGTPendingConsultComplete(string sessionID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These responses take only an int result, so the RESP result-code check in ProcessThread
        /// applies to each of them before the throw.
        /// </summary>
        public override void AGTBlendToInboundRESP(int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTBlendToOutboundRESP(int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTNailupAgentRESP(int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTReadyForNailupRESP(int result)
        {
            throw new NotImplementedException();
        }


        public override void AGTLostNailingRESP(POMWrapupDetails wrapupDetails, string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTPendingLogoutRESP(int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ProcessThread matches this name against AgentAPIList.GetAgentStatus ignoring case and
        /// skips its other checks, but still invokes this method, so this throw is what gets
        /// logged.
        /// </summary>
        public override void GetAgentStatus(string agentID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// POMAvailable is an empty body, so calling it has no effect.
        /// </summary>
        public override void POMAvailable()
        {
        }
        /// <summary>
        /// ProcessThread logs an ignore line for this exact name and then invokes this empty body,
        /// so nothing else happens.
        /// </summary>
        public override void POMNotAvailable()
        {
        }

        /// <summary>
        /// The name ends in RESP, so the packet-id-999 result check in ProcessThread runs before
        /// this throw.
        /// </summary>
        public override void GetAgentStatusResponseRESP(int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Adding and refreshing agent notes both throw; the notes array is never read.
        /// </summary>
        public override void AGTAddAgentNoteRESP(string sessionID, int result)
        {
            throw new NotImplementedException();
        }


        public override void AGTRefreshAgentNotesRESP(string[] agentNotes, string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The timezone response throws whatever key-value pairs are supplied.
        /// </summary>
        public override void AGTGetTimezonesRESP(POMKeyValuePair[] timezones, int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pending and cancelled preview callbacks both throw before dueTime or sessionID is read.
        /// </summary>
        public override void AGTPreviewCallbackPending(string dueTime, string sessionID)
        {
            throw new NotImplementedException();
        }

        public override void AGTPreviewCallbackCancelled(string sessionID)
        {
            throw new NotImplementedException();
        }

        public override void AGTAvailableForNailupRESP(int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The logged-out notification and the disconnected response both throw.
        /// </summary>
        public override void AGTAgentLoggedOut()
        {
            throw new NotImplementedException();
        }

        public override void AGTAgentDisconnectedRESP(int result)
        {
            throw new NotImplementedException();
        }

        public override void AGTEnableCancelConsult(string sessionID)
        {
            throw new NotImplementedException();
        }



        /// <summary>
        /// The add-to-DNC response throws, while the DNC lookup response further down returns at
        /// once.
        /// </summary>
        public override void AGTAddToDNCRESP(string sessionID, int result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The zone-to-socket map is ignored, so a null, empty or full dictionary all lead to the
        /// same immediate return.
        /// </summary>
        public override void AgentSDKConnectedRESP(Dictionary<String, PAMSocketInfo> zoneIPMap)
        {

        }

        public override void GetPAMForZoneRESP(Dictionary<String, PAMSocketInfo> zoneIPMap)
        {
        }

        /// <summary>
        /// An invalid command name is accepted silently, and nothing is logged or rethrown here.
        /// </summary>
        public override void AGTInvalidCommandName(String commandName)
        {
        }

        public override void AGTGetZoneListRESP(String[] zoneList, int result)
        {
        }

        public override void AGTCustomerDetailsChanged(POMAttribute detail, string sessionID)
        {
        }

        /// <summary>
        /// The present flag and the result are both discarded.
        /// </summary>
        public override void AGTIsInDNCRESP(Boolean present, int result)
        {
        }


        public override void AGTSaveAgentForHARESP(int result)
        {
        }



        public override void AGTSkillsChangedRESP(int result)
        {
        }

        /// <summary>
        /// The blended-to-inbound and blended-to-outbound notifications return at once, unlike the
        /// blend-to responses above, which throw.
        /// </summary>
        public override void AGTBlendedToInbound()
        {
        }


        public override void AGTBlendedToOutbound()
        {
        }


        /// <summary>
        /// Zone-down notices are ignored whatever zone name and time value arrive.
        /// </summary>
        public override void AGTZoneDown(string zoneName, int timeValue)
        {
        }

        public override void AGTGetContactAttributesRESP(POMAttribute[] attributes, string sessionID, int result)
        {
        }

        public override void AGTJobAttached(String campaignName)
        {
        }

        /// <summary>
        /// Error-info responses return at once, but the error-info dial failure variants just below
        /// throw.
        /// </summary>
        public override void AGTGetErrorInfoRESP(POMErrorInfo errorInfo, int result)
        {
        }

        public override void AGTDialFailedErrorInfo(POMWrapupDetails wrapupDetails, POMErrorInfo failErrorInfo, string sessionID)
        {
            throw new NotImplementedException();
        }

        public override void AGTConsultDialFailedErrorInfo(POMErrorInfo failErrorInfo, string sessionID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A session id change throws, so no mapping from the old id to the new one is kept here.
        /// </summary>
        public override void AGTSessionIDChange(string oldSessionID, string newSessionID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This name ends in RESP, so its int result also passes through ProcessThread's check
        /// before this empty body runs.
        /// </summary>
        public override void CC_UnknownCommandRESP(int result)
        {
        }

        /// <summary>
        /// The work request id response throws without reading the context store data.
        /// </summary>
        public override void AGTGetWorkRequestIdRESP(POMContextStoreData pomContextStoreData, string sessionID, int result)
        {
            throw new NotImplementedException();
        }
    }
}
