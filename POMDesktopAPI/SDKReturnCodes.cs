namespace POMDesktopApi
{
    /// <summary>
    /// This is the enum for SDK return codes of POM C# API.
    /// For each C# API command, the respective return code is given.
    /// </summary>
    enum SDKReturnCodes
    {
        /// <summary>
        /// Agent successfully logged in to POM after submitting Pass word
        /// </summary>
        SUCCESS = 0,
        /// <summary>
        /// This agent is not registered to POM Server.
        /// </summary>
        AGTLogon_NOT_REGISTERED = 2,
        /// <summary>
        /// Your telephony line is not available.
        /// </summary>
        AGTLogon_TELEPHONY_ERROR = 3,
        /// <summary>
        /// The password you submitted for logging in is wrong.
        /// </summary>
        AGTLogon_INVALID_PASSWORD = 4,
        /// <summary>
        /// This AOR is already in use.
        /// </summary>
        AGTLogon_ALREADY_NAILED = 5,
        /// <summary>
        /// Unable to submit request for submitting password.Invalid Password
        /// </summary>
        AGTLogon_AES_GET_PASSWORD_FAILED = 6,
        /// <summary>
        /// Agents Already Logged in
        /// </summary>
        AGTLogon_Already_LoggedIN = 7,
        /// <summary>
        /// Agent Forcefully log in done.
        /// </summary>
        AGTLogon_FORCED_LOGIN = 8,
        /// <summary>
        /// Unable to login. No skills assigned to this agent. 
        /// </summary>
        AGTLogon_Skills_Not_Found = 9,
        /// <summary>
        /// Unable to login. Invalid AgentID.
        /// </summary>
        AGTLogon_State_Not_Changed = 10,
        /// <summary>
        /// Codes are grouped per command in blocks of twenty (21, 41, 61, ...). The logon block
        /// runs from 2 to 11, and 0 is success for every command. A new code goes inside its
        /// command's block.
        /// </summary>
        AGTLogon_Object_Not_Created = 11,

        /// <summary>
        /// The command you executed for listing jobs for this media is not completed.
        /// </summary>
        AGTListJobs_NO_JOBS_RUNNING = 21,
        /// <summary>
        /// There are jobs running, however they do not exist for this resource.
        /// </summary>
        AGTListJobs_ERROR_FETCHING_LIST = 22,

        /// <summary>
        /// The job has been finished.
        /// </summary>
        AGTAttachJob_JOB_FINISHED = 41,
        /// <summary>
        /// The job you are trying to attach does not exist any more.
        /// </summary>
        AGTAttachJob_JOB_NOT_FOUND = 42,
        /// <summary>
        /// Cannot attach to the job.
        /// </summary>
        AGTAttachJob_CANNOT_ATTACH = 43,

        /// <summary>
        /// Agent is already in ready state for this media.
        ///No change of state required.
        /// </summary>
        AGTReadyNextItem_ALREADY_IN_READY_STATE = 61,
        /// <summary>
        /// You cannot enter ready state for this item.
        /// </summary>
        AGTReadyNextItem_CANNOT_CHANGE_STATE = 62,
        /// <summary>
        /// You need to attach to a job in ready to deliver state to enter ready state for that item.
        /// </summary>
        AGTReadyNextItem_JOB_NOT_ATTACHED = 63,

        /// <summary>
        /// Error in disconnecting the call.
        /// </summary>
        AGTReleaseLine_CANNOT_DISCONNECT_CALL = 81,

        /// <summary>
        /// Could not hold the current call.
        /// </summary>
        AGTHoldCall_CANNOT_HOLD = 101,
        /// <summary>
        /// Hold request rejected.
        /// </summary>
        AGTHoldCall_CUSTOMER_DISCONNECTED = 102,
        /// <summary>
        /// You are not in a call. Cannot hold call.
        /// </summary>
        AGTHoldCall_NOT_IN_CALL = 103,

        /// <summary>
        /// Could not change the call to unhold state.
        /// </summary>
        AGTUnholdCall_CANNOT_UNHOLD = 121,
        /// <summary>
        /// Un-hold request rejected.
        /// </summary>
        AGTUnholdCall_CUSTOMER_DISCONNECTED = 122,
        /// <summary>
        /// You are not in a call. Cannot Unhold call.
        /// </summary>
        AGTUnholdCall_NOT_IN_CALL = 123,

        /// <summary>
        /// Request to make a consult failed.
        /// </summary>
        AGTConsultCall_COULD_NOT_TRANSFER = 141,
        /// <summary>
        /// You are already in a transfer.
        /// </summary>
        AGTConsultCall_AGENT_BUSY = 142,
        /// <summary>
        /// You are already in a transfer.
        /// </summary>
        AGTConsultCall_AGENT_IN_AUX = 143,
        /// <summary>
        /// Transfer is not allowed. You are logged out.
        /// </summary>
        AGTConsultCall_AGENT_LOGGED_OUT = 144,

        /// <summary>
        /// The consult block starts at 141; 146 is the highest value used in it so far.
        /// </summary>
        AGTConsultCall_Destination_null = 145,
        AGTConsultCall_AGENT_MAX_CONSULTS_REACHED = 146,
        /// <summary>
        /// No agents are available for transfer.
        /// </summary>
        AGTGetReadyAgentsList_NO_READY_AGENTS = 161,
        /// <summary>
        /// Could not get list of agents.
        /// </summary>
        AGTGetReadyAgentsList_COULD_NOT_GET_LIST = 162,

        /// <summary>
        /// Conference request failed.
        /// </summary>
        AGTStartConf_COULD_NOT_CONFERENCE = 181,
        /// <summary>
        /// Conference request failed.Agent is not in consult call.
        /// </summary>
        AGTStartConf_AGENT_NOT_IN_CONSULT = 182,
        /// <summary>
        /// Conference request failed.Agent is in AUX state.
        /// </summary>
        AGTStartConf_AGENT_IN_AUX = 183,
        /// <summary>
        /// Conference request failed.Agent is logged out.
        /// </summary>
        AGTStartConf_AGENT_LOGGED_OUT = 184,
        /// <summary>
        /// Conference request failed.Agent is not ready.
        /// </summary>
        AGTStartConf_AGENT_NOT_READY = 185,

        /// <summary>
        /// Could not do ACW for the contact you wanted.
        /// </summary>
        AGTWrapupContact_RECORD_NOT_FOUND = 201,
        /// <summary>
        /// Contact not found for this agent.
        /// </summary>
        AGTWrapupContact_CONTACT_NOT_FOUND = 202,
        /// <summary>
        /// Failed to finish ACW for the contact.
        /// </summary>
        AGTWrapupContact_COULD_NOT_FINISH = 203,
        /// <summary>
        /// RESERVED.
        /// </summary>
        AGTWrapupContact_CC_NOT_UPDATED = 204,

        /// <summary>
        /// Failed to update the disposition text or wrap up duration.
        /// </summary>
        AGTAORUpdate_Agent_CONTACTID_NOT_FOUND = 221,

        /// <summary>
        /// Preview accept uses the block starting at 241.
        /// </summary>
        AGTPreviewAccept_AGT_NOT_IN_PreviewState = 241,
        AGTPreviewAccept_Preview_Timer_Expired = 242,

        /// <summary>
        /// This has the same value as AGTPreviewAccept_AGT_NOT_IN_PreviewState. C# allows duplicate
        /// enum values, but converting 241 back to a name cannot tell which of the two was meant.
        /// </summary>
        AGTPreviewCancel_AGT_NOT_IN_PreviewState = 241,

        /// <summary>
        /// The value stays reserved; reusing 261 would give an old and a new meaning the same
        /// number.
        /// </summary>
        AGTStateChange_PENDING_NOT_READY = 261, //Retired Error code.

        /// <summary>
        /// Agent is not in conference.
        /// </summary>
        AGTLeaveConf_Not_In_Conf = 281,

        /// <summary>
        /// Agent is not in conference.
        /// </summary>
        AGTEndConf_Not_In_Conf = 301,
        /// <summary>
        /// Cannot end conference wthout ownership.
        /// </summary>
        AGTEndConf_Not_Conf_Owner = 302,

        /// <summary>
        /// Cannot change ownership for conference.
        /// </summary>
        AGTConfChangeOwnership_Not_In_Conf = 321,

        /// <summary>
        /// DTMF sent is not valid. Valid values are 0-9,*,#,A-D.
        /// </summary>
        AGTSendDTMF_Invalid_DTMF_Input = 341,
        /// <summary>
        /// Agent is not in a call to send a DTMF
        /// </summary>
        AGTSendDTMF_Agent_Not_In_Call = 342,
        /// <summary>
        /// Router failed to send a response.
        /// </summary>
        AGTSendDTMF_Router_Failed_Response = 343,

        /// <summary>
        /// Agent is in an AUX state and so he cannot redial.
        /// </summary>
        AGTRedial_Agt_Not_IN_ACW = 361,
        /// <summary>
        /// There are no valid customer numbers to redial.
        /// </summary>
        AGTRedial_Cust_Num_Null = 362,

        /// <summary>
        /// No destinations of type are available for conference
        /// </summary>
        AGTGetConfDestsForType_No_Ext_Nums = 382,

        /// <summary>
        /// No destinations of type are available for transfer
        /// </summary>
        AGTGetDestsForType_No_Agents = 383,

        /// <summary>
        /// Agent could not cancel consult.
        /// </summary>
        AGTCancelConsult_CANNOT_CANCEL = 401,
        /// <summary>
        /// Agent could not cancel consult. Consult is already in place.
        /// </summary>
        AGTCancelConsult_Consult_Already_Started = 402,


        /// <summary>
        /// Complete consult, start recording and stop recording each have a single code, at the
        /// start of blocks 421, 441 and 461.
        /// </summary>
        AGTCompleteConsult_NOT_DONE = 421,


        AGTStartRecording_NOT_STARTED = 441,


        AGTStopRecording_NOT_STOPPED = 461,

        /// <summary>
        /// Callback creation uses 481 to 486; the rest of the block up to 500 is free.
        /// </summary>
        AGTCreateCallback_STD_NOT_SUPPORTED = 481,
        AGTCreateCallback_Agent_CONTACTID_NOT_FOUND = 482,
        AGTCreateCallback_Agent_Not_ON_Call = 483,
        AGTCreateCallback_Jobs_Not_Found = 484,
        AGTCreateCallback_CallbackType_Not_Found = 485,
        AGTCreateCallback_Date_Parsing_Failed = 486,


        AGTExtendWrapUP_NOT_IN_ACW = 501,


        AGTGetCustomerDetails_No_Customer = 521,

        /// <summary>
        /// Logoff owns the block starting at 541.
        /// </summary>
        AGTLogoff_Not_IN_AUX = 541,

        /// <summary>
        /// This has the same value as AGTLogoff_Not_IN_AUX, so a 541 converted back to a name
        /// cannot tell the two apart.
        /// </summary>
        AGTGetCallbackDestsForType_CallbackType_NULL = 541,

        AGTAddAgentNote_Notes_Are_Null = 561,
        AGTAddAgentNote_Notes_Not_Added = 562,

        /// <summary>
        /// These two codes carry no command prefix and take whole blocks, 581 and 601.
        /// </summary>
        Already_Marked_To_Inbound = 581,
        Already_Marked_To_Outbound = 601,

        AddToDNC_Contact_Already_Present = 621,
        AddToDNC_Contact_Not_Added = 622,



        /// <summary>
        /// 1001 lies above the per-command blocks.
        /// </summary>
        AGTGetErrorString_Return_Code_Not_Found = 1001,

        /// <summary>
        /// The 9000 range holds failures that belong to no single command. 9005 is unused, and the
        /// values are not listed in numeric order (9050 comes before 9010).
        /// </summary>
        INIT_FAILED_SERVER_NOT_REACHABLE = 9001,
        AGENT_NOT_REGISTERED = 9002,
        AgentAPINotification_NOT_RESP = 9003,
        Agent_REQ_RECVD_IN_WRONG_STATE = 9004,
        AGENT_NOT_NAILED = 9006,
        Telephony_Is_Down = 9007,
        COMMAND_DATA_INCORRECT = 9008,
        AGENT_GENERIC_ERROR = 9050,
        Incorrect_Parameter_Count = 9010,
        Incorrect_Command_Name = 9011,

        /// <summary>
        /// SocketClient gives POM_NOT_AVAILABLE as the result to every command still queued when
        /// its PAM connection fails.
        /// </summary>
        PAM_NOT_AVAILABLE_FOR_ZONE = 9998,
        POM_NOT_AVAILABLE = 9999,

        /// <summary>
        /// 9996 to 9999 form the top range. SDK_Failure has the lowest value in it.
        /// </summary>
        INVALID_ARGUMENT = 9997,
        SDK_Failure = 9996,



    }
}
