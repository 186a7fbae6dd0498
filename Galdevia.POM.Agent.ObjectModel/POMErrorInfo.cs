/*
 * File Name : POMErrorInfo.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
     /**
     * <summary>Implements POMErrorCode structure. This data structure is used to
     * hold details about an error or warning, or any other such message
     * sent to the POM Client from the Server or back.
     * This structure can be extended, and can contain detailed information
     * pertaining to the specific error or message.
     * This structure is used by the get_error_code API in 
     * <code>AdministrationAPI</code> module 
     * and <c>add_error_code</c> API in <code>EnvironmentAPI</code> module.
     * </summary>
     *
     * <seealso cref="POMError.Galdevia.POM.Agent.API.add_error_code"/>
     * <seealso cref="Galdevia.POM.Agent.API.get_error_code"/>
     * <seealso cref="POMErrorLogSink.POMStringError"/>
     * <seealso cref="POMErrorLogSink.POMStringWarning"/>
     * <seealso cref="POMErrorLogSink.POMStringEvent"/>
     */
    [DataContractAttribute(
      Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMErrorCode")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMErrorCode
    {
        /// <summary>Error code</summary>
        [DataMember()]
        [XmlElement(Order=0, IsNullable=false)]
        public string errorCode
        {
            // XmlSerializer requires an Order on every element once any member sets one, so a new
            // member here needs Order 2.
            get { return errorCodeField; }
            set { errorCodeField = value; }
        }
        private string errorCodeField;

        /// <summary>API name on which the error occurred.</summary>
        [DataMember()]
        [XmlElement(Order=1, IsNullable=false)]
        public string apiName
        {
            // With no Order on DataMember, the data contract writes apiName before errorCode, so
            // the XML and data contract element orders differ.
            get { return apiNameField; }
            set { apiNameField = value; }
        }
        private string apiNameField;
    }

    /**
     * <summary>Implements POMErrorInfo structure. This data structure is used to
     * hold details about an error or warning, or any other such message
     * sent to the POM Client from the Server or back.
     * This structure can be extended, and can contain detailed information
     * pertaining to the specific error or message.
     * This structure is used by the <c>add_error_code</c> API in 
     * <code>AdministrationAPI</code> module 
     * in the On Error Callback call back function <c>onPOMError</c>
     * registered through the <c>add_error_handler</c> API in 
     * <code>EnvironmentAPI</code> module. The structure is also used by the 
     * <c>add_message_callback</c> API in <code>EnvironmentAPI</code> module where
     * it is supplied in <code>onSinkCallback</code> callback.
     * </summary>
     *
     * <seealso cref="POMError.Galdevia.POM.Agent.API.add_error_code"/>
     * <seealso cref="POMError.Galdevia.POM.Agent.API.add_error_handler"/>
     * <seealso cref="Galdevia.POM.Agent.API.add_message_callback"/>
     * <seealso cref="POMErrorLogSink.POMStringError"/>
     * <seealso cref="POMErrorLogSink.POMStringWarning"/>
     * <seealso cref="POMErrorLogSink.POMStringEvent"/>
     *
     * <example>
     * This example shows a function named <c>getError</c> being defined for an 
     * <c>onSinkCallback</c> callback function. This function is registered for an error
     * callback by calling the <c>add_message_callback</c>
     * API in <code>POMEnvironment</code>
     * scope.
     * <code>
     * function onSinkCallback(errorInfo) {
     *             if (errorInfo == null)
     *             {
     *                 trace("API Failed. The Callback too returned an error");
     *                 return;
     *             }
     *             var errorinfo = errorInfo;
     *             if((signalName == "error") || (signalName == "Error"))
     *                 trace ("API failed with Error Code"+ errorinfo.errorCode);
     * }
     * </code>
     * </example> 
     */
    [DataContractAttribute(
      Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMErrorInfo")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMErrorInfo
    {
        /// <summary>Error code</summary>
        [DataMember()]
        [XmlElement(Order=0, IsNullable=false)]
        public string errorCode
        {
            // Order values 0 to 4 fix the XML element sequence. A new member must also take an
            // Order, since XmlSerializer rejects a mix of ordered and unordered elements.
            get { return errorCodeField; }
            set { errorCodeField = value; }
        }
        private string errorCodeField;

        /// <summary>Type of Error such as POMErrorType.Info.</summary>
        [DataMember()]
        [XmlElement(Order=1, IsNullable=false)]
        public POMErrorType  errorType
        {
            // An unset errorType reads as Info, the first POMErrorType member with value 0, so a
            // missing type looks like the least severe kind.
            get { return errorTypeField; }
            // IsNullable has no effect on this enum, because a value type can't be null and is
            // always written.
            set { errorTypeField = value; }
        }
        private POMErrorType errorTypeField;

        /// <summary>Error string.</summary>
        [DataMember()]
        [XmlElement(Order=2, IsNullable=false)]
        public string errorString
        {
            get { return errorStringField; }
            set { errorStringField = value; }
        }
        private string errorStringField;

        /// <summary>Localized error string.</summary>
        [DataMember()]
        [XmlElement(Order=3, IsNullable=false)]
        public string localizedString
        {
            // A null string is omitted from the XML rather than written as nil, because IsNullable
            // is false, so readers must treat a missing element as null.
            get { return localizedStringField; }
            set { localizedStringField = value; }
        }
        private string localizedStringField;

        /// <summary>API name on which the error occurred.</summary>
        [DataMember()]
        [XmlElement(Order=4, IsNullable=false)]
        public string apiName
        {
            // The data contract has no Order, so its members go alphabetically: apiName,
            // errorCode, errorString, errorType, localizedString.
            get { return apiNameField; }
            set { apiNameField = value; }
        }
        private string apiNameField;
    }
}
