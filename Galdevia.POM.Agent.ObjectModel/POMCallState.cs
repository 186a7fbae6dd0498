/*
 * File Name : POMCallState.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
    * <summary>Implements POMCallState enum data type.
    * This data type is used by the get status API in the
    *  <code>AgentAPI</code> module.</summary>
    *
    *<seealso cref="POMAgentState"/>
    *<seealso cref="POMNailupStatus"/>
    *
    *<seealso cref="Galdevia.POM.Agent.API.GetStatus"/>
    *<seealso cref="Galdevia.POM.Agent.API.get_status"/>
    */
	[DataContract(Namespace = "Galdevia.POM.Agent.ObjectModel",Name="POMCallState")]
	[XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
	public enum POMCallState
	{
		/// <summary> State has not yet been updated </summary>
		[EnumMember()]
		NoState = 0,

        /// <summary>
        /// Call has been alerted
        ///</summary>
        [EnumMember()]
        Preview = 1,

        /// <summary>
        /// Call is idle
        ///</summary>
        [EnumMember()]
        Idle = 2,

        /// <summary>
        /// Call is being dialed
        ///</summary>
        [EnumMember()]
        Dialing = 3,

        /// <summary>
        /// Call is being talked on
        ///</summary>
        [EnumMember()]
        Talking = 4,

        /// <summary>
        /// Call is held
        ///</summary>
        [EnumMember()]
        Held = 5,

        /// <summary>
        /// Call is being wrapped up
        ///</summary>
        [EnumMember()]
        Wrapup = 6,

        /// <summary>
        /// Consultation call
        ///</summary>
        [EnumMember()]
        Consult = 7,

        /// <summary>
        /// Conference call owner
        ///</summary>
        [EnumMember()]
        ConferenceOwner = 8,

        /// <summary>
        /// Conference call passive
        ///</summary>
        [EnumMember()]
        ConferencePassive = 9,

        /// <summary>
        /// A callback
        ///</summary>
        [EnumMember()]
        Callback = 10,

        /// <summary>
        /// The members have explicit numbers, so inserting or reordering them does not change any
        /// integer already sent. A new member should take 12 or above. NoState is 0, so it is what
        /// a field of this type holds before anything is assigned.
        /// </summary>
        [EnumMember()]
        NULL = 11
	}
}
