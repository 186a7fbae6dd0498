/*
 * File Name : POMOrganizationInfo.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
    * <summary>Implements <code>POMOrganizationInfo</code> struct. This data structure is used to
    * hold the organization details.
    * This struct is used by the get organization info API in 
    * <code>AdministrationAPI</code> module.
    * </summary>
    *
    * <seealso cref="Galdevia.POM.Agent.API.get_organization_info"/>
    */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMOrganizationInfo")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMOrganizationInfo
    {
        /// <summary>Holds the organization name.</summary>
        [DataMember()]
        [XmlElement(Order = 1, IsNullable = false)]
        public String organizationName
        {
            get { return organizationNameField; }
            set { organizationNameField = value; }
        }
        private String organizationNameField;

        /// <summary>Holds the organization id.</summary>
        [DataMember()]
        [XmlElement(Order = 2, IsNullable = false)]
        public Int32 organizationId
        {
            // An unset or absent organizationId reads as 0, the Int32 default, so 0 can't be told
            // apart from a missing id.
            get { return organizationIdField; }
            set { organizationIdField = value; }
        }
        private Int32 organizationIdField;

        /// <summary>Holds the list of POM Zone Names of the organization.</summary>
        [DataMember()]
        [XmlArray(Order = 3, IsNullable = false)]
        public String[] pomZoneName
        {
            // The getter hands out the stored array itself, so a caller's edits to its items
            // change this object. Under XmlArray a null array is left out, while an empty one
            // writes an empty wrapper element.
            get { return pomZoneNameField; }
            set { pomZoneNameField = value; }
        }
        private String[] pomZoneNameField;
    }


}
