/*
 * File Name : POMAgentStatus.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>Implements <code>POMAgentStatus</code> structure. This data structure is
     * used to represent the status of an agent.
     * This structure is used by the get status API in
     * <code>AgentAPI</code> module.
     * </summary>
     *
     * <seealso cref="Galdevia.POM.Agent.API.get_status"/>
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAgentStatus")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public class POMAgentStatus
    {
        /// <summary>Holds the status of the agent</summary>
        [DataMember()]
        [XmlElement("AgentState")]
        public POMAgentState AgentState
        {
            get { return agentState; }
            set { agentState = value; }
        }
        /// <summary>
        /// XmlElement fixes the XML names, but the data contract names come from the property
        /// names, so renaming a property changes that contract.
        /// </summary>
        private POMAgentState agentState;

        /// <summary>Holds the call-related state of the agent</summary>
        [DataMember()]
        [XmlElement("CallState")]
        public POMCallState CallState
        {
            get { return callState; }
            set { callState = value; }
        }
        private POMCallState callState;

        /// <summary>Holds the nailup status of the agent</summary>
        [DataMember()]
        [XmlElement("NailupStatus")]
        public POMNailupStatus NailupStatus
        {
            get { return nailupStatus; }
            set { nailupStatus = value; }
        }
        /// <summary>
        /// Left unset, this reads as NailedUp, the first POMNailupStatus member and so the default
        /// value 0. A status never filled in therefore looks nailed up.
        /// </summary>
        private POMNailupStatus nailupStatus;

    }

}
