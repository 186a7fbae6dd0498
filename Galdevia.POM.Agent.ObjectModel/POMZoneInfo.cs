/*
 * File Name : POMZoneInfo.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
    * <summary>Implements <code>POMZoneInfo</code> structure. This data structure is used
    * to encapsulate zone information of the Media Servers.
    * This structure is used by the get zone in formation API in 
    * <code>AdministrationAPI</code> module.
    * </summary>
    * 
    * <seealso cref="Galdevia.POM.Agent.API.get_zone_information"/>
    */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMZoneInfo")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMZoneInfo
    {
        /// <summary>
        /// Name of the zone.
        /// </summary>
        [DataMember()]
        [XmlElement(Order = 0, IsNullable = false)]
        public String zoneName
        {
            get { return zoneNameField; }
            set { zoneNameField = value; }
        }
        private String zoneNameField;

        /// <summary>
        /// IP address in dotted form.
        /// </summary>
        [DataMember()]
        [XmlElement(Order = 1, IsNullable = false)]
        public String zoneIP
        {
            // The address is a plain string, and this class does not check that it is in dotted
            // form.
            get { return zoneIPField; }
            set { zoneIPField = value; }
        }
        private String zoneIPField;

        /// <summary>
        /// Port on which media server is listening.
        /// </summary>
        [DataMember()]
        [XmlElement(Order = 2, IsNullable = false)]
        public String zonePort
        {
            // The port is held as text, so nothing in this class checks that it parses as a number
            // or falls in the 0 to 65535 port range.
            get { return zonePortField; }
            set { zonePortField = value; }
        }
        private String zonePortField;
    }

}
