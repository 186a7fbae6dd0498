/*
 * File Name : POMContextStoreData.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Galdevia.POM.Agent.ObjectModel
{
     /**
     * <summary>Implements POMContextStoreData structure. This data structure is used
     * to exchange the groupId and contextStoreId data between POM Core and
     * Non-IP API Object 
     * <code>Agent_NonIP</code> module.
     * It is used by API <c>userChannelStartService_Menu</c>.
     *  </summary>
     *
     * <seealso cref="userChannelStartService_Menu"/>
     */
    [DataContractAttribute(Namespace="Galdevia.POM.Agent.ObjectModel",Name="POMContextStoreData")]
    [XmlType(Namespace="Galdevia.POM.Agent.ObjectModel")]
    public class POMContextStoreData
    {
        /// <summary>Holds the Context Store Group ID.</summary>
        [DataMember()]
        [XmlElement(Order=0, IsNullable=false)]
        public string groupId
        {
            // The property names are the wire names for both serializers, since neither attribute
            // sets a Name, so renaming one breaks existing peers.
            get { return groupIdField; }
            set { groupIdField = value; }
        }
        private string groupIdField;

        /// <summary>Holds the Context Store Id.</summary>
        [DataMember()]
        [XmlElement(Order=1, IsNullable=false)]
        public string contextStoreId
        {
            // Order applies only to XML. DataMember sets no Order, so the data contract writes
            // contextStoreId before groupId, alphabetically.
            get { return contextStoreIdField; }
            set { contextStoreIdField = value; }
        }
        private string contextStoreIdField;
    }
}
