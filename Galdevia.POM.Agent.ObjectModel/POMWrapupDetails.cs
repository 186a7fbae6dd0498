/*
 * File Name : POMWrapupDetails.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
     * <summary>Implements <code>POMWrapupDetails</code> structure. This data structure is used to
     * represent wrap-up details of an agent.
     * This structure is used by the get wrapup details API in 
     * <code>MediaAPI</code> module.
     * </summary>
     *
     * @see POMCompletionCode
     *
     * @see Galdevia.POM.Agent.API.get_wrapup_details
     * @see Galdevia.POM.Agent.API.get_completion_codes
     * @see Galdevia.POM.Administration.API.add_outcall_contact(POMString, POMString, POMContactType, POMString, POMStringArray, POMUint, POMStringArray, POMStringArray, POMAttributeList, POMDatabaseOperationType, POMString, POMString, Boolean)
     */
    [DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMWrapupDetails")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMWrapupDetails
    {
        /// <summary>Holds the time, in seconds, allowed for ACW.</summary>
        [DataMember()]
        [XmlElement(Order=0, IsNullable=false)]
        public int AcwMaxTime
        {
            // The value is whole seconds, so 90 means one and a half minutes. Left unset it reads
            // as 0, the int default.
            get { return acwMaxTime; }
            set { acwMaxTime = value; }
        }
        private int acwMaxTime;

        /// <summary>Holds if ACW is extendable. If extendable, extension
        /// is either maximum of configured time or the remaining ACW time.</summary>
        [DataMember()]
        [XmlElement(Order=1, IsNullable=false)]
        public bool AcwExtendable
        {
            // An unset flag reads as false, so ACW counts as not extendable unless the sender sets
            // it.
            get { return acwExtendable; }
            set { acwExtendable = value; }
        }
        private bool acwExtendable;

        /// <summary>Holds the details of the default completion code</summary>
        [DataMember()]
        [XmlElement(Order=2, IsNullable=false)]
        public POMCompletionCode DefaultCompCode
        {
            // Order 2 places this element last in XML. With no DataMember Order, the data contract
            // instead writes AcwExtendable, AcwMaxTime, DefaultCompCode alphabetically.
            get { return defaultCompCode; }
            set { defaultCompCode = value; }
        }
        private POMCompletionCode defaultCompCode;
    }
}
