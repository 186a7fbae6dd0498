/*
 * File Name : POMContactType.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>Enumeration for contact type.
     * This enum is used by the add_outcall_contact API in 
     * <code>AdministrationAPI</code> module.
     * </summary>
     *
     * <seealso cref="Galdevia.POM.Agent.API.add_outcall_contact(POMString, POMString, POMContactType, POMString, POMStringArray, POMUint, POMStringArray, POMStringArray, POMAttributeList, POMDatabaseOperationType, POMString, POMString, Boolean)"/>
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel",Name="POMContactType")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public enum POMContactType
    {
        /// <summary>
        /// Preview contact type.
        /// </summary>
        [EnumMember()]
        Preview,

        /// <summary>
        /// Progressive contact type.
        /// </summary>
        [EnumMember()]
        Progressive,

        /// <summary>
        /// Predictive contact type.
        /// </summary>
        [EnumMember()]
        Predictive,

        /// <summary>
        /// Callback contact type.
        /// </summary>
        [EnumMember()]
        Callback,
        
        /// <summary>
        /// Manual contact type.
        /// </summary>
        [EnumMember()]
        Manual,

        /// <summary>
        /// Other contact type.
        /// </summary>
        [EnumMember()]
        Other
    }
}
