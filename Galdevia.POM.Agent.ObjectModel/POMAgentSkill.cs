/*
 * File Name : POMAgentSkill.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
     /**
     * <summary>Implements POMAgentSkill structure. This data structure is used to
     * hold details about an agent skill.
     * This structure is used by the <c>get_agent_skills</c> API in 
     * <code>AgentAPI</code> module.
     * </summary>
     *
     * <seealso cref="Galdevia.POM.Agent.API.get_agent_skills"/>
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAgentSkill")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMAgentSkill
    {
        /// <summary>Holds unique skill ID.</summary>
        [DataMember()]
        [XmlElement(Order = 0, IsNullable = false)]
        public String id
        {
            // IsNullable = false here means a null id, name or level is left out of the XML rather
            // than written as a nil element. The level is kept as a string, so nothing here checks
            // or converts it to a number.
            get;
            set;
        }

        /// <summary>Holds skill name.</summary>
        [DataMember()]
        [XmlElement(Order = 1, IsNullable = false)]
        public String name
        {
            get;
            set;
        }

        /// <summary>Holds skill level.</summary>
        [DataMember()]
        [XmlElement(Order = 2, IsNullable = false)]
        public String level
        {
            get;
            set;
        }
    }
}
