/*
 * File Name : POMAgentState.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>
     * Specifies the state of an Agent as returned by the APIs.
     * </summary>
     * 
     * <seealso cref="POMAgentNotes"/>
     * <seealso cref="POMAgentStatus"/>
     *
     * <seealso cref="Galdevia.POM.Agent.API.get_status"/>
     * <seealso cref="Galdevia.POM.Agent.API.shutdown"/>
     * <seealso cref="Galdevia.POM.Agent.API.log_on"/>
     * <seealso cref="Galdevia.POM.Agent.API.log_off"/>
     * <seealso cref="Galdevia.POM.Agent.API.ready"/>
     * <seealso cref="Galdevia.POM.Agent.API.not_ready"/>
     * <seealso cref="Galdevia.POM.Agent.API.cancel"/>
     * <seealso cref="Galdevia.POM.Agent.API.set_notes"/>
     * <seealso cref="Galdevia.POM.Agent.API.registerEvent"/>
     * <seealso cref="Galdevia.POM.Agent.API.setEvent"/>
     * <seealso cref="Galdevia.POM.Agent.API.getEvent"/>
     * <seealso cref="Galdevia.POM.Agent.API.unregisterEvent"/>
     */
    [DataContract(
     Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAgentState")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public enum POMAgentState
    {
        /// <summary>
        /// Agent is in Ready state
        /// </summary>
        [EnumMember()]
        Ready,

        /// <summary>
        /// Agent is in NotReady state
        /// </summary>
        [EnumMember()]
        NotReady,

        /// <summary>
        /// Agent is in Pending NotReady state
        /// </summary>
        [EnumMember()]
        PendingNotReady,

        /// <summary>
        /// Agent is in OutOfService state
        /// </summary>
        [EnumMember()]
        OutOfService
    }
}
