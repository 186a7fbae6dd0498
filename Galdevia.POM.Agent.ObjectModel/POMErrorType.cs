/*
 * File Name : POMErrorType.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>Enumeration for error types. 
     * This enum is used by the add_error_handler API in 
     * <code>EnvironmentAPI</code> module and by the get_error_info API in
     * <code>AdministrationAPI</code> module.
     * </summary>
     *
     * <seealso cref="Galdevia.POM.Agent.API.add_error_handler"/>
     * <seealso cref="Galdevia.POM.Agent.API.get_error_info"/>
     */
    [DataContract(Namespace = "Galdevia.POM.Agent.ObjectModel", Name="POMErrorType")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public enum POMErrorType
    {
        /// <summary>
        /// Info error type.
        /// </summary>
        [EnumMember()]
        Info,

        /// <summary>
        /// Minor error type.
        /// </summary>
        [EnumMember()]
        Minor,

        /// <summary>
        /// Major error type.
        /// </summary>
        [EnumMember()]
        Major,

        /// <summary>
        /// Critical error type.
        /// </summary>
        [EnumMember()]
        Critical
    }

}
