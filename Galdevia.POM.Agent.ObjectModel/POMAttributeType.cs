/*
 * File Name : POMAttributeType.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
     /**
     * <summary>Enumeration for attribute type.
     * This enum is used by the get_attributes and get_modified_attributes
     * APIs in <code>MediaAPI</code> and also by get_attribute_list API in
     * <code>AdministrationAPI</code> module.
     * </summary>
     *
     * <seealso cref="Galdevia.POM.Agent.API.get_attributes(POMUint, POMString, POMStringArray, POMDataType, POMAttributeTypeArray, POMStringArray, POMStringArray, POMStringArray)"/>
     * <seealso cref="Galdevia.POM.Agent.API.get_modified_attributes(POMUint, POMString, POMStringArray, POMDataType, POMAttributeTypeArray, POMStringArray, POMStringArray, POMStringArray)"/>
     */
    [DataContract(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAttributeType")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public enum POMAttributeType
    {
        /// <summary>
        /// Read only type of attribute.
        /// </summary>
        [EnumMember()]
        READ_ONLY,

        /// <summary>
        /// Write type of attribute.
        /// </summary>
        [EnumMember()]
        WRITE,

        /// <summary>
        /// Screen pop type of attribute.
        /// </summary>
        [EnumMember()]
        SCREEN_POP,

        /// <summary>
        /// Masked write type of attribute.
        /// </summary>
        [EnumMember()]
        MASKED_WRITE,

        /// <summary>
        /// String type of attribute.
        /// </summary>
        [EnumMember()]
        STRING
    }

}
