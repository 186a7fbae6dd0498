using System.Collections.Generic;
using Galdevia.POM.Agent.ObjectModel;

/// <summary> POMAgentHandlerInterface defines all asynchronous events to be implemented </summary>
namespace POMDesktopAPI
{
    /// <summary>
    /// Every member is abstract, so a handler class has to override all of them before it can be
    /// instantiated, including callbacks it never uses. Adding a member here breaks every existing
    /// subclass until it adds an override too. Because this is a class and not an interface, C#
    /// single inheritance means a handler cannot also derive from any other base class.
    /// </summary>
    public abstract class POMAgentHandlerInterface
    {
        /// <summary>
        /// Provides notification of successful / failed agent login.
        /// </summary>
        /// <param name="result"> 0 - if login successful. Otherwise error code.
        /// </param>
        public abstract void AGTLogonRESP(int result);

        /// <summary>
        /// Provides notification of successful / failed agent logoff.
        /// </summary>
        /// <param name="result"> 0 - if logoff successful. Otherwise error code.
        /// </param>
        public abstract void AGTLogoffRESP(int result);

        /// <summary>
        /// Provides notification of success/failure of agent state change request
        /// </summary>
        /// <param name="agentState">  New agent state requested
        /// </param>
        /// <param name="result">  1 - if agent state change request successfully submitted. Otherwise error code.
        /// </param>
        public abstract void AGTStateChangeRESP(POMAgentState agentState, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.HoldCall()' method call.
        /// If result is successful, call can be unheld by calling 'POMAgent.UnholdCall()'
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies.
        /// </param>
        /// <param name="result">  0 - call held successfully. Otherwise error code.
        /// </param>
        public abstract void AGTHoldCallRESP(string sessionID, int result);

        /// <summary>
        /// Provides notificaiton of successful/failed 'POMAgent.UnholdCall()' method call.
        /// If result is successful, media of the call is restored.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies.
        /// </param>
        /// <param name="result">  0 unholded successfully. Otherwise error code.
        /// </param>    
        public abstract void AGTUnholdCallRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.ReleaseLine()' method call.
        /// If the release request is successful, the agent might enter the current call's
        /// wrapup. Used to:
        /// * Complete a call transfer
        /// * Terminate a conference
        /// * Wrapup a call
        /// </summary>
        /// <param name="wrapupDetails"> wrapup details associated with the call
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies. 
        /// </param>
        /// <param name="result"> 0 - line was released successfully. Otherwise error code.
        /// </param>
        public abstract void AGTReleaseLineRESP(POMWrapupDetails wrapupDetails, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.GetCompletionCodes()' method invocation.
        /// </summary>
        /// <param name="completionCodesList"> Array of possible completion codes agent may select during call completion
        /// </param>    
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if operation successful. Otherwise error code.
        /// </param>
        public abstract void AGTGetCompCodesRESP(POMCompletionCode[] completionCodesList, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.WrapupContact()' method invocation.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  "0" - if wrap up contact is successful. Otherwise error code.
        /// </param>
        public abstract void AGTWrapupContactRESP(string sessionID, int result);
        
        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.ConsultCall()' method invocation.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  0 - If the request has been successfully submitted.
        /// Otherwise an error code.
        /// </param>
        public abstract void AGTConsultCallRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.CancelPendingConsult()' method invocation.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  "0" - if the call is cancelled. Otherwise error code.
        /// </param>
        public abstract void AGTCancelConsultRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of invocation of the 'POMAgent.GetConsultDestinationTypes()' method.
        /// </summary>
        /// <param name="destinationTypes"> consult destinations that the agent is permitted to select 
        /// </param>
        /// <param name="allowFreeForm"> Indicates whether the agent is allowed to consult free-forms
        /// as well. If not, the destination list provided above is mandatory.
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  0 - if the operation is successful. Otherwise error code.
        /// </param>	
        public abstract void AGTGetConsultTypesRESP(POMDestinationType[] destinationTypes, bool allowFreeForm, string sessionID, int result);

        /// <summary>
        /// Provides notification of invocation of the 'POMAgent.GetConsultDestinationsForType()'
        /// method.
        /// </summary>
        /// <param name="type">  Type of destination requested. Relevant only for free form, one-to-one or
        /// one-to-many destinations
        /// </param>
        /// <param name="destinations"> Available consult destinations of type provided in this response
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies 
        /// </param>
        /// <param name="result"> 0 - if operation is successful. Otherwise an error code.
        /// </param>
        public abstract void AGTGetConsultDestsForTypeRESP(POMDestinationType type, POMDestination[] destinations, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.CompleteConsult()' method invocation.
        /// </summary>
        /// <param name="canDispose"> indicates the agent can be disposed after this transfer
        /// (e.g. all calls of his/ are over)
        /// </param>
        /// <param name="wrapupDetails"> wrap-up details associated with the call if the call has been disposed off
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies 
        /// </param>
        /// <param name="result"> 0 if the consult completion is successful. Otherwise error code.
        /// </param>
        public abstract void AGTCompleteTransferRESP(bool canDispose, POMWrapupDetails wrapupDetails, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.StartConf()' method invocation.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if the conferencing request is successfully completed.
        /// Otherwise an error code.
        /// </param>
        public abstract void AGTStartConfRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.EndConf()' method invocation
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  0 - if the conferencing is successfully ended. Otherwise an error code.
        /// </param>
        public abstract void AGTEndConfRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.ConfChangeOwnership()' method invocation.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  0 - if the ownership change is successfully completed. Otherwise an error code.
        /// </param>
        public abstract void AGTConfChangeOwnershipRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.ExtendWrapup()' method call.
        /// </summary>
        /// <param name="wrapupDetails">  Updated wrapup details
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies. 
        /// </param>
        /// <param name="result"> 0 - if wrap-up is successfully extended. Otherwise error code.
        /// </param>
        public abstract void AGTExtendWrapupRESP(POMWrapupDetails wrapupDetails, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.RedialContact()' method call.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification corresponds. 
        /// </param>
        /// <param name="result">  0 - if redial request successfully submitted. Otherwise error code.
        /// </param>
        public abstract void AGTRedialRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful / failed 'POMAgent.SendDTMF()' method call.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification corresponds.
        /// </param>
        /// <param name="result">  0 - if send DTMF successful. Otherwise error code.
        /// </param>
        public abstract void AGTSendDTMFRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful / failed response to 'POMAgent.GetCallbackTypes()' method call.
        /// </summary>
        /// <param name="callbackTypes"> callback types the agent is permitted to select
        /// </param>
        /// <param name="defaultExpiryTime"> Default callback expiration time
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this callback applies
        /// </param>
        /// <param name="result"> 0 - if operation successful. Otherwise an error code.
        /// </param>
        public abstract void AGTGetCallbackTypesRESP(POMCallbackType[] callbackTypes, string defaultExpiryTime, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful / failed response to 'POMAgent.GetCallbackDestinationsForType()' method call.
        /// </summary>
        /// <param name="type"> Callback type requested. Relevant only for free form, one-to-one or
        /// one-to-many destinations
        /// </param>
        /// <param name="callbackDests"> <pre>Available callback destinations of type provided in this response </pre>
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if operation successful. Otherwise error code.
        /// </param>
        public abstract void  AGTGetCallbackDestsForTypeRESP(POMCallbackType type, POMCallbackDest[] callbackDests, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.CreateCallback()' method call.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification corresponds
        /// </param>
        /// <param name="result"> 0 - if create callback request is successfully accepted. Otherwise error code.
        /// </param>
        public abstract void AGTCreateCallbackRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of invocation of the 'POMAgent.GetErrorString()' method.
        /// </summary>
        /// <param name="errorMsg"> the error message corresponding to the error number passed to the
        /// 'POMAgent.GetErrorString()' method. Null if the error number is invalid.
        /// </param>
        /// <param name="localizedErrorMsg"> Contains the error message in the client instance's localized language
        /// </param>
        /// <param name="result"> 0 if the 'POMAgent.GetErrorString()' method is successful.
        /// Otherwise error code.
        /// </param>
        public abstract void AGTGetErrorStringRESP(string errorMsg, string localizedErrorMsg, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.PreviewDial()' method call.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if preview dial request is successfully lodged. Otherwise error code.
        /// </param>
        public abstract void AGTPreviewDialRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.PreviewCancel()' method call.
        /// </summary>
        /// <param name="wrapupDetails"> wrapup details associated with the contact
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if job successfully skipped. Otherwise an error code.
        /// </param>
        public abstract void AGTPreviewCancelRESP(POMWrapupDetails wrapupDetails, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed completion of manual call lodged with 'POMAgent.ManualCallConnect()'.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result">  that the call has been successfully placed. Otherwise an error code.
        /// </param>
        public abstract void AGTManualCallConnectRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.GetCustomerDetails()' method call.
        /// </summary>
        /// <param name="customerDetails"> Array of available attributes containing customer details
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies 
        /// </param>
        /// <param name="result"> 0 if the method is successful. Otherwise error code.
        /// </param>
        public abstract void AGTGetCustomerDetailsRESP(POMCustomerDetails customerDetails, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful / failed 'POMAgent.SetCustomerDetail()' method call.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if set successful. Otherwise error code.
        /// </param>
        public abstract void AGTSetCustomerDetailRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.BlendToInbound()' method call.
        /// </summary>
        /// <param name="result"> 0 if the 'POMAgent.BlendToInbound()' method was ssuccessful. Otherwise error code.
        /// </param>
        public abstract void AGTBlendToInboundRESP(int result);

        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.BlendToOutbound()' method call.
        /// </summary>
        /// <param name="result">  0 - if the 'POMAgent.BlendToOutbound()' method was successful. Otherwise error code.
        /// </param>
        public abstract void AGTBlendToOutboundRESP(int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.NailupAgent()' method.
        /// </summary>
        /// <param name="result">   0 - if 'POMAgent.NailupAgent()' was successful.
        /// </param>
        public abstract void AGTNailupAgentRESP(int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.ReadyForNailup()' method.
        /// </summary>
        /// <param name="result">  0 - if 'POMAgent.ReadyForNailup()' was successful.
        /// </param>
        public abstract void AGTReadyForNailupRESP(int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.NailingLost()' method invocation.
        /// </summary>
        /// <param name="wrapupDetails"> Wrap-up details of the current call
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 - if 'POMAgent.NailingLost()' was successful.
        /// </param>
        public abstract void AGTLostNailingRESP(POMWrapupDetails wrapupDetails, string sessionID, int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.AgentPendingLogout()' method invocation.
        /// </summary>
        /// <param name="result"> 0 - if 'POMAgent.AgentPendingLogout()' was successful.
        /// </param>
        public abstract void AGTPendingLogoutRESP(int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.GetAgentStatus()' method.
        /// </summary>
        /// <param name="result"> 0 if 'POMAgent.GetAgentStatus()' method is invoked successfully.
        /// </param>
        public abstract void GetAgentStatusResponseRESP(int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.AddAgentNote2()' method.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 if the 'AddAgentNote()' method is invoked successfully.
        /// </param>
        public abstract void AGTAddAgentNoteRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.RefreshAgentNotes()' method.
        /// </summary>
        /// <param name="agentNotes"> List of notes added by agent
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies.
        /// </param>
        /// <param name="result"> 0 if the 'RefreshAgentNotes()' method is invoked successfully.
        /// </param>
        public abstract void AGTRefreshAgentNotesRESP(string[] agentNotes, string sessionID, int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.GetAvailableTimezones()' method.
        /// </summary>
        /// <param name="timezones"> Array of available timezones indexed by timezone name
        /// </param>
        /// <param name="result"> 0 if the timezones are retrieved successfully
        /// </param>
        public abstract void AGTGetTimezonesRESP(POMKeyValuePair[] timezones, int result);

        /// <summary>
        /// Provides notification of the result of 'POMAgent.AgentAvailableForNailup()' method invocation.
        /// </summary>
        /// <param name="result">  0 - if nailup status change request successfully submitted to the POM server.
        /// </param>
        public abstract void AGTAvailableForNailupRESP(int result);

        /// <summary>
        /// Provides notification that the POM SDk has received a response from nailed up background media server 
        /// to 'POMAgent.DisconnectingAgent()' method call
        /// </summary>
        /// <param name="result"> 0 if the disconnect was successful
        /// </param>
        public abstract void AGTAgentDisconnectedRESP(int result);

        /// <summary>
        /// Notification corresponding to 'AGTAddToDNCRESP()' call.
        /// </summary>
        /// <param name="sessionID">  id of the POM session to take this action
        /// </param>
        /// <param name="result">  0/1
        /// </param>
        public abstract void AGTAddToDNCRESP(string sessionID, int result);

        /// <summary>
        /// Provides notification when SDK has established connection to PAMs.
        /// </summary>
        /// <param name="zoneIPMap"> Map of zone vs POM Aggregation Point Socket (IP, Port)
        /// </param>
        public abstract void AgentSDKConnectedRESP(Dictionary<string, PAMSocketInfo> zoneIPMap);

        /// <summary>
        /// Provides the POM Aggregation Point socket (IP, Port) that serves a zone.
        /// </summary>
        /// <param name="zoneIPMap"> Map of Zone vs. POM Aggregation Point Socket (IP, Port)
        /// </param>
        public abstract void GetPAMForZoneRESP(Dictionary<string, PAMSocketInfo> zoneIPMap);

        /// <summary>
        /// Obtain agent status from PAM and compare it with whether PAM thinks he should be in nailup. If not, SDK asks agent for nailup readiness.
        /// </summary>
        /// <param name="agentID">
        /// </param>    
        public abstract void GetAgentStatus(string agentID);
        
        /// <summary>
        /// Resultant response to the GetZoneList() method invocation. 
        /// If result is successful, the response to this method call will contain the
        /// list of zones currently configured in POM.
        /// </summary>
        /// <param name="zoneList"> List of zones currently configured in POM
        /// </param>
        /// <param name="result"> 0 if the operation is successful. Otherwise error code.
        /// </param>
        public abstract void AGTGetZoneListRESP(string[] zoneList, int result);

        /// <summary>
        /// Returns true if the input phone number is present in the agents DNC
        /// </summary>
        /// <param name="present"> bool whether present or not
        /// </param>
        /// <param name="result"> 0 if the operation is successful. Otherwise error code.
        /// </param>
        public abstract void AGTIsInDNCRESP(bool present, int result);


        /// <summary>
        /// Provides notification of successful completion of the SaveAgentForHA() method call
        /// or its failure (for the appropriate reasons). 
        /// </summary>
        /// <param name="result"> 0 if the operation is successful. Otherwise error code.
        /// </param>
        public abstract void AGTSaveAgentForHARESP(int result);
        
        /// <summary>
        /// Provides notification of successful completion of the AGTSkillsChanged() method call
        /// or its failure (for the appropriate reasons). 
        /// </summary>
        /// <param name="result"> 0 if the operation is successful. Otherwise error code.
        /// </param>
        public abstract void AGTSkillsChangedRESP(int result);
        
        /// <summary>
        /// Provides notification of successful completion of the GetContactAttributes() method call
        /// or its failure (for the appropriate reasons). 
        /// </summary>
        /// <param name="pomContactAttributes"> Attributes of the contact
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 if the operation is successful. Otherwise error code.
        /// </param>
        public abstract void AGTGetContactAttributesRESP(POMAttribute[] pomContactAttributes, string sessionID, int result);

        /// <summary>
        /// Provides notification of successful completion of the GetWorkRequestId() method call
        /// or its failure (for the appropriate reasons). 
        /// </summary>
        /// <param name="pomContextStoreData"> Context store data of the contact
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        /// <param name="result"> 0 if the operation is successful. Otherwise error code.
        /// </param>
        public abstract void AGTGetWorkRequestIdRESP(POMContextStoreData pomContextStoreData, string sessionID, int result);

        /// <summary>
        /// Provides notification of a change in agent's state
        /// </summary>
        /// <param name="agentState">  New agent state
        /// </param>
        public abstract void AGTStateChangedNotify(POMAgentState agentState);

        /// <summary>
        /// Provides notification of new incoming contact.
        /// </summary>
        /// <param name="contact"> contact
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification corresponds
        /// </param>
        public abstract void AGTCallNotify(POMContact contact, string sessionID);

        /// <summary>
        /// Indicates that the contact needs to be disposed automatically as line needs to be released.
        /// </summary>
        /// <param name="wrapupDetails"> Wrapup details corresponding to the released line
        /// </param> 
        /// <param name="sessionID"> Identifies the call to which this notification corresponds
        /// </param>
        public abstract void AGTAutoReleaseLine(POMWrapupDetails wrapupDetails, string sessionID);
        
        /// <summary>
        /// Provides notification of an incoming consult call.
        /// </summary>
        /// <param name="contact"> The consulting contact
        /// </param>
        /// <param name="requestingAgentId"> agent login id of requesting agent
        /// </param>
        /// <param name="sessionID"> Call id corresponding to this call. Contacts on POM have a unique id
        /// identifies a call.
        /// </param>
        public abstract void AGTConsultNotify(POMContact contact, string requestingAgentId, string sessionID);

        /// <summary>
        /// Indicates that a previously issued consult request by another agent has been cancelled.
        /// </summary>
        /// <param name="requestingAgentID">  ID of the agent who cancelled the consult request
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification applies
        /// </param>
        public abstract void AGTConsultCancelled(string requestingAgentID, string sessionID);

        /// <summary>
        /// Notification corresponding to 'POMAgent.TransferCall()'.
        /// </summary>
        /// <param name="contact"> contact to be transferred
        /// </param>
        public abstract void AGTTransferNotify(POMContact contact, string sessionID);

        /// <summary>
        /// Provides notification of a new conference participant.
        /// </summary>
        /// <param name="pomContact"></param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        public abstract void AGTConferenceNotify(POMContact pomContact, string sessionID);

        /// <summary>
        /// Provides notification that the conference has ended (usually due to termination of call by the controller
        /// or termination of the last non-agent participant.
        /// </summary>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        public abstract void AGTConferenceEnded(string sessionID);

        /// <summary>
        /// Provides notification that conference controller has changed.
        /// </summary>
        /// <param name="pomContact"></param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        public abstract void AGTConferenceOwnershipChanged(POMContact pomContact, string sessionID);

        /// <summary>
        /// Provides notification of agent capabilities change. Such a change is usually triggered by an
        /// supervisor action or adaptive backup from a POM media server to an adjoining media server.
        /// </summary>
        /// <param name="capabilities">  New agent capabilities
        /// </param>
        public abstract void AGTCapabilitiesChanged(POMCapabilities capabilities);

        /// <summary>
        /// Indicates change in nailup status.
        /// </summary>
        /// <param name="nailupStatus"> New nailup status
        /// </param>
        public abstract void AGTNailupChange(POMNailupStatus nailupStatus);

        /// <summary>
        /// Indicates change in agent's call state (usually wrapup active->wrapup held).
        /// </summary>
        /// <param name="callState"> New call state
        /// </param>
        public abstract void AGTCallStateChangedNotify(POMCallState callState);

        /// <summary>
        /// Notification regarding. 'POMAgent.PreviewDial()'.
        /// * Result of dial preview for the contact
        /// * If none of attempted numbers succeeded, the wrapup details associated with the contact at the
        /// time of dial fail	
        /// </summary>
        /// <param name="wrapupDetails"> wrap-up details on the contact
        /// </param>
        /// <param name="dialFailReason"> reason why the dial request failed
        /// </param>
        /// <param name="sessionID">    identifies the contact for which the dial is being attempted    
        /// </param>
        public abstract void AGTDialFailed(POMWrapupDetails wrapupDetails, POMDialFailReason dialFailReason, string sessionID);

        /// <summary>
        /// Notification regarding failure to dial a consult party
        /// * The dial failure reason
        /// * The session id corresponding to the consult	
        /// </summary>
        /// <param name="dialFailReason"> reason why the dial request failed
        /// </param>
        /// <param name="sessionID"> identifies the contact for which the dial is being attempted
        /// </param>
        public abstract void AGTConsultDialFailed(POMDialFailReason dialFailReason, string sessionID);

        /// <summary>
        /// Notification of a pending consult
        /// </summary>
        /// <param name="requestingAgent"> Requesting agent
        /// </param>
        /// <param name="requestingAgentID"> agent login id of requesting agent
        /// </param>
        /// <param name="requestingCampaign"> campaign of the requesting agent
        /// </param>
        /// <param name="sessionID">  consult session id
        /// </param> 
        public abstract void AGTConsultPending(string requestingAgent, string requestingAgentID, string requestingCampaign, string sessionID);

        /// <summary>
        /// Notification that pending consult is complete
        /// </summary>
        /// <param name="sessionID"> consult session id
        /// </param>
        public abstract void AGTPendingConsultComplete(string sessionID);

        /// <summary>
        /// Takes no arguments, so an override cannot tell which zone, connection or server became
        /// available. Any state it updates has to be handler-wide, and it should stay consistent
        /// with the override of POMNotAvailable.
        /// </summary>
        public abstract void POMAvailable();

        /// <summary>
        /// Like POMAvailable, this carries no detail, so an override can only record that the
        /// server is not available as a whole. The override has no return value or result code, so
        /// anything it needs to undo has to be tracked by the handler itself.
        /// </summary>
        public abstract void POMNotAvailable();

        /// <summary>
        /// Indicates that the agent has been placed in a preview dial callback pending state.
        /// </summary>
        /// <param name="dueTime"> Callback due time
        /// </param>
        /// <param name="sessionID">  Identifies the call to which this notification corresponds
        /// </param>
        public abstract void AGTPreviewCallbackPending(string dueTime, string sessionID);

        /// <summary>
        /// Indicates that the preview dial callback has been cancelled either manually or automatically by the
        ///		 pacing server.
        /// </summary>
        /// <param name="sessionID">  Identifies the call to which this notification corresponds
        /// </param>
        public abstract void AGTPreviewCallbackCancelled(string sessionID);

        /// <summary>
        /// Indicates that the agent has been forcefully logged out. This could be because:
        /// * The agent has been thrown out of the POM system due to a preemption request.
        /// If the agent desktop receives this notification, it should drop the agent's web session
        /// * POM server has logged the agent out due to a user request
        /// </summary>
        public abstract void AGTAgentLoggedOut();

        /// <summary>
        /// Indicates that a pending consult may be cancelled. The consulter may cancel the consult before
        /// the consultee fulfills the request.
        /// </summary>
        /// <param name="sessionID">  consult session id
        /// </param>
        public abstract void AGTEnableCancelConsult(string sessionID);

        /// <summary>
        /// Indicates that the command name issued by the POM Proxy is invalid
        /// </summary>
        ///  <param name="commandName" >  command name
        /// </param>
        public abstract void AGTInvalidCommandName(string commandName);

        /// <summary>
        /// Provides notification of customer detail change
        /// </summary>
        /// <param name="detail"> attribute corresponding to the changed customer detail 
        /// </param>
        /// <param name="sessionID"> Identifies the call to which this notification applies
        /// </param>
        public abstract void AGTCustomerDetailsChanged(POMAttribute detail, string sessionID);
        
        /// <summary>
        /// Indicates that the agent has been blend to Inbound
        /// </summary>
        public abstract void AGTBlendedToInbound();
        
        /// <summary>
        /// Indicates that the agent has been blended to Outbound
        /// </summary>
        public abstract void AGTBlendedToOutbound();

        /// <summary>
        /// Notification corresponding to 'AGTZoneDown()' call.
        /// </summary>
        public abstract void AGTZoneDown(string zoneName, int gracePeriodInMins);
        /// <summary>
        /// Notification corresponding to 'AGTJobAttached()' call. 
        /// </summary>
        public abstract void AGTJobAttached(string campaignName);
        /// <summary>
        /// Provides notification of successful/failed 'POMAgent.GetErrorInfo()' method call.
        /// </summary>
        /// <param name="errorInfo">
        /// Static extra data associated with the API error code 'POMAgentSDKInternalConstants.STATUS_CALL_LODGE_FAILED_EXTRA_INFOS'
        /// </param> 
        /// <param name="result">
        /// 0 - if the operation is successful. Otherwise error code.
        /// </param>  
        public abstract void AGTGetErrorInfoRESP(POMErrorInfo errorInfo, int result);

        /// <summary>
        /// Notification corresponding to 'POMAgent.PreviewDial()'.
        /// </summary>
        public abstract void AGTDialFailedErrorInfo(POMWrapupDetails wrapupDetails, POMErrorInfo failErrorInfo, string sessionID);

        /// <summary>
        /// Notification corresponding to 'POMAgent.ConsultCall()'.
        /// </summary>
        public abstract void AGTConsultDialFailedErrorInfo(POMErrorInfo failErrorInfo, string sessionID);

        /// <summary>
        /// This API is used to notify Session ID change
        /// </summary>
        /// <param name="oldSessionID">
        /// Old Session ID
        /// </param>  
        /// <param name="newSessionID">
        /// New Session ID
        /// </param> 
        public abstract void AGTSessionIDChange(string oldSessionID, string newSessionID);

        /// <summary>
        /// Provides the PAM's answer to a command it does not know.
        /// </summary>
        /// <param name="result"> Error code of the PAM.
        /// </param>
        public abstract void CC_UnknownCommandRESP(int result);
    }
}
