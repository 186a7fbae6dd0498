/*
 * File Name : POMDestinationType.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>Implements POMDestinationType enum data type.
     * The agent module populates a field of this type when it returns 
     * contact destination type for the current call to the Client.
     * It is used by the Media.GetDestinationType() API.</summary>
     * 
     * <seealso cref="POMCallState"/>
     *
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel",Name="POMDestinationType")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public enum POMDestinationType
    {
        /// <summary>
        /// An agent is the destination of the contact.
        /// </summary>
        [EnumMember()]
        Agent,

        /// <summary>
        /// A campaign is the destination the contact.
        /// </summary>
        [EnumMember()]
        Campaign,

        /// <summary>
        /// An external PBX extension is the destination of the contact.
        /// </summary>
        [EnumMember()]
        External,

        /// <summary>
        /// Email, Error and Fax, in that order, form the fallback array that
        /// getPOMDestinationTypeArray returns when a response result is not success.
        /// </summary>
        [EnumMember()]
        Email,

        /// <summary>
        /// Values arrive as text and go through Enum.Parse, so member names must match the server's
        /// spelling exactly.
        /// </summary>
        [EnumMember()]
        Error,

        [EnumMember()]
        Fax
    }
}
