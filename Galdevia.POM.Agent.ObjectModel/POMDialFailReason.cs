/*
 * File Name : POMDialFailReason.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Galdevia.POM.Agent.ObjectModel
{
    /**
    * <summary>Enumeration for different reasons for dial failure.</summary>
    * This enum is used by the <c>contactFailed</c> call back function registered
    * in the application layer as well as until Redial in the Agent scope.
    */
    [DataContract(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMDialFailReason")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public enum POMDialFailReason
    {
        /// <summary>
        /// Failed due to call busy.
        /// </summary>
        [EnumMember()]
        Call_Busy,

        /// <summary>
        /// Failed due to ring no answer.
        /// </summary>
        [EnumMember()]
        Ring_No_Answer,

        /// <summary>
        /// Failed due to answer machine.
        /// </summary>
        [EnumMember()]
        Answer_Machine,

        /// <summary>
        /// Failed due to network refusal.
        /// </summary>
        [EnumMember()]
        Network_Refusal,

        /// <summary>
        /// Failed due to invalid number.
        /// </summary>
        [EnumMember()]
        Invalid_Number,

        /// <summary>
        /// Failed due to disconnected by the user.
        /// </summary>
        [EnumMember()]
        Disconnected_By_User,

        /// <summary>
        /// Failed due to CPA Timeout.
        /// </summary>
        [EnumMember()]
        CPA_Timeout,

        /// <summary>
        /// Failed due to fax machine.
        /// </summary>
        [EnumMember()]
        Fax_Machine,

        /// <summary>
        /// Failed due to SIT tone.
        /// </summary>
        [EnumMember()]
        SIT_Tone,

        /// <summary>
        /// Failed due to reorder tone.
        /// </summary>
        [EnumMember()]
        Reorder_Tone,

        /// <summary>
        /// Failed due to Media Server failure.
        /// </summary>
        [EnumMember()]
        Media_Server_Failure,

        /// <summary>
        /// Failed due to restricted DNC.
        /// </summary>
        [EnumMember()]
        Restricted_DNC,

        /// <summary>
        /// Failed due to restricted other.
        /// </summary>
        [EnumMember()]
        Restricted_Other,

        /// <summary>
        /// Failed due to invalid address.
        /// </summary>
        [EnumMember()]
        Invalid_Address,

        /// <summary>
        /// Failed due to application error.
        /// </summary>
        [EnumMember()]
        Application_Error,

        /// <summary>
        /// Failed due to unknown reason.
        /// </summary>
        [EnumMember()]
        Unknown,

        /// <summary>
        /// Failed due to agent is unavailable.
        /// </summary>
        [EnumMember()]
        Agent_Not_Available,

        /// <summary>
        /// Failed because agent has reached max consultation attempts.
        /// </summary>
        [EnumMember()]
        Agent_Max_Consult_Attempts_Reached,

        /// <summary>
        /// This is the value getPOMDialFailReasonFromFeedback returns when the response result is
        /// not success, so handlers receive it in that case. Values from the server are parsed by
        /// name with Enum.Parse, which is case-sensitive as called, so each member name has to
        /// match the text sent. A name that matches nothing throws ArgumentException, and
        /// processSocketFeedback then drops that message. Numeric text is also accepted by
        /// Enum.Parse, so the declaration order decides what each number maps to.
        /// </summary>
        [EnumMember()]
        INVALID_POM_DIAL_FAIL_REASON
    }

}
