/*
 * File Name : POMNailupStatus.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>Enumeration for nailup status. 
     * This operation is used by the get status API in <code>AgentAPI</code>
     * module.
     * </summary>
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel",Name="POMNailupStatus")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public enum POMNailupStatus
    {
        /// <summary>
        /// Nailed up status.
        /// </summary>
        [EnumMember()]
        NailedUp,

        /// <summary>
        /// Not nailed up status.
        /// </summary>
        [EnumMember()]
        NotNailedUp,

        /// <summary>
        /// Pending nail up status.
        /// </summary>
        [EnumMember()]
        PendingNailUp,

        /// <summary>
        /// Nailing Lost Status
        /// </summary>
        [EnumMember()]
        NailingLost,

        /// <summary>
        /// Pending Nailup Drop Status
        /// </summary>
        [EnumMember()]
        PendingNailupDrop
    }

}
