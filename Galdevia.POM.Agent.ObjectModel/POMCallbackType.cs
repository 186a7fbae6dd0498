/*
 * File Name : POMCallbackType.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
     /**
     * <summary>Enumeration for callback type. 
     * This enum is used by the set_media_settings API in 
     * <code>MediaAPI</code> module.
     * </summary>
     *
     * <seealso cref="Galdevia.POM.Agent.API.set_media_settings"/>
     */
    [DataContract(Namespace = "Galdevia.POM.Agent.ObjectModel",Name="POMCallbackType")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public enum POMCallbackType
    {
        /// <summary>
        /// Standard call back type.
        /// </summary>
        [EnumMember()]
        Standard,

        /// <summary>
        /// Agent call back type.
        /// </summary>
        [EnumMember()]
        Agent,

        /// <summary>
        /// Campaign call back type.
        /// </summary>
        [EnumMember()]
        Campaign,

        /// <summary>
        /// Strict agent back type.
        /// </summary>
        [EnumMember()]
        StrictAgent,

        /// <summary>
        /// Email call back type.
        /// </summary>
        [EnumMember()]
        Email,

        /// <summary>
        /// Error call back type.
        /// </summary>
        [EnumMember()]
        Error,

        /// <summary>
        /// Fax call back type.
        /// </summary>
        [EnumMember()]
        Fax
    }

}
