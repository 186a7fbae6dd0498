/*
 * File Name : POMSkillset.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
     /**
     * <summary>Implements POMSkillSet structure. This data structure is used to
     * holds details about a skill set.
     * This structure is used by the get skillset API in 
     * <code>AgentAPI</code> module.
     * </summary>
     * 
     * <seealso cref="Galdevia.POM.Agent.API.get_skillset"/>
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMSkillset")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMSkillset
    {
        /// <summary>Holds unique skillset ID.</summary>
        [DataMember()]
        [XmlElement(Order=0, IsNullable=false)]
        public String skillsetID
        {
            get { return skillsetIDField; }
            set { skillsetIDField = value; }
        }
        /// <summary>
        /// The backing field carries no attributes. DataContract and XmlSerializer both read the
        /// public property, so the name skillsetID is what appears on the wire.
        /// </summary>
        private String skillsetIDField;

        /// <summary>Holds skillset name.</summary>
        [DataMember()]
        [XmlElement(Order=1, IsNullable=false)]
        public String skillsetName
        {
            get { return skillsetNameField; }
            set { skillsetNameField = value; }
        }
        private String skillsetNameField;

        /// <summary>Holds skillset level.</summary>
        [DataMember()]
        [XmlElement(Order=2, IsNullable=false)]
        public String skillsetLevel
        {
            get { return skillsetLevelField; }
            set { skillsetLevelField = value; }
        }
        /// <summary>
        /// A new member needs its own XmlElement Order of 3 or more, because XmlSerializer rejects
        /// a type where only some elements set Order.
        /// </summary>
        private String skillsetLevelField;
    
    }
}
