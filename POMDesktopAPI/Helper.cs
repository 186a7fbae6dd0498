/*
 * Static conversions between object-model values and the text inside one packet parameter, plus
 * resets that give object-model instances empty or default values. The ToString methods join
 * fields with the ';' held in ITEM, or with '=' and ',' from SocketUtil. Values are written as
 * they are, so a value containing a separator would add a field when the text is split again.
 * SetPOMDestinationUsingString reads back the format that POMDestinationToString writes, and
 * SetZonePAMMapUsingFeedbackValue fills a zone map from "zone=host:port" entries. The SetEmpty
 * methods overwrite fields of an existing instance in place, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using Galdevia.POM.Agent.ObjectModel;

namespace POMDesktopAPI
{
    /// <summary>
    /// Conversions between the object model and the values of a packet, in the formats that
    /// AgentEventListener parses, and the empty or default objects handed over with an error result.
    /// </summary>
    class Helper
    {
        public static readonly int NUMBER_OF_PHONEADDRESS_ITEMS = 5;
        public static readonly int NUMBER_OF_POMADDRESS_MEMBERS = 7;
        public static readonly int NUMBER_OF_ERRORINFO_ITEMS = 5;

        /// <summary>
        /// The ';' item delimiter as a string, placed between the fields of the formats below.
        /// </summary>
        private static readonly String ITEM = SocketUtil.responseItemDelimeter.ToString();

        //{id},{name},{level};{id},{name},{level};...
        public static String ConvertPOMAgentSkillArrayToString(POMAgentSkill[] agentSkills)
        {
            String skills = "";
            // Every skill, the last included, ends with ';'. Skills {1,Sales,5} and {2,Support,3}
            // give "1,Sales,5;2,Support,3;", and an empty array gives "". A null array throws at
            // the foreach.
            foreach (POMAgentSkill skill in agentSkills)
            {
                skills += skill.id + SocketUtil.responseIntraItemDelimeter + skill.name + SocketUtil.responseIntraItemDelimeter + skill.level + ITEM;
            }
            return skills;
        }

        //{codeID};{codeValue}
        public static String POMCompletionCodeToString(POMCompletionCode completionCode)
        {
            return completionCode.codeID + ITEM + completionCode.codeValue;
        }

        //{name};{value};{type};{timeZone};{presence};{state}
        public static String POMDestinationToString(POMDestination destination)
        {
            return destination.destinationName + ITEM + destination.destinationValue + ITEM + destination.destinationType + ITEM
                + destination.timeZone + ITEM + destination.presence + ITEM + destination.state;
        }

        //{isDefault};{name};{number};{timezone};{state};{wireless}
        public static String POMContactNumberToString(POMContactNumber contactNumber)
        {
            // bool.ToString gives "True" or "False", and ToLower turns these into "true" or
            // "false".
            return contactNumber.IsDefault.ToString().ToLower() + ITEM + contactNumber.Name + ITEM + contactNumber.Number + ITEM
                + contactNumber.Timezone + ITEM + contactNumber.State + ITEM + contactNumber.Wireless;
        }

        //{name};{value};{callbackType};{timeZone};{presence};{state};{pomZone}
        public static String POMCallbackDestinationToString(POMCallbackDest callbackDest)
        {
            return callbackDest.destinationName + ITEM + callbackDest.destinationValue + ITEM + callbackDest.callbackType + ITEM
                + callbackDest.timeZone + ITEM + callbackDest.presence + ITEM + callbackDest.state + ITEM + callbackDest.pomZone;
        }

        //{errorCode};{apiName}
        public static String POMErrorCodeToString(POMErrorCode errorCode)
        {
            return errorCode.errorCode + ITEM + errorCode.apiName;
        }

        //{key}={value}
        public static String POMKeyValuePairToString(POMKeyValuePair pomKeyValuePair)
        {
            return pomKeyValuePair.key + SocketUtil.KEY_VALUE_SEPERATOR + pomKeyValuePair.value;
        }

        //{agentState};{callState};{nailupStatus}
        public static String POMAgentStatusToString(POMAgentStatus agentStatus)
        {
            return agentStatus.AgentState + ITEM + agentStatus.CallState + ITEM + agentStatus.NailupStatus;
        }

        //{key}={value}~={attributeType}
        public static String POMAttributeToString(POMAttribute attribute)
        {
            // The value ends at '~' and the type follows a second '='. Key "phone", value "555"
            // and type STRING give "phone=555~=STRING".
            return attribute.key + SocketUtil.KEY_VALUE_SEPERATOR + attribute.value + SocketUtil.KEYVALUE_ATTRIBUTE_SEPERATOR
                + SocketUtil.KEY_VALUE_SEPERATOR + attribute.attributeType;
        }

        //each value is {zoneName}={pamIP}:{pamPort}; an empty address means the zone has no PAM.
        public static void SetZonePAMMapUsingFeedbackValue(Dictionary<String, PAMSocketInfo> zonePAMMap, String[] feedbackValue)
        {
            foreach (String zoneValue in feedbackValue)
            {
                int keyEnd = zoneValue.IndexOf(SocketUtil.KEY_VALUE_SEPERATOR);
                // Skips entries that have no '=' or an empty zone name, an empty string among
                // them.
                if (keyEnd <= 0)
                {
                    continue;
                }
                String address = zoneValue.Substring(keyEnd + 1);
                int portStart = address.LastIndexOf(':');
                PAMSocketInfo pamSocketInfo = new PAMSocketInfo();
                // An entry such as "ZoneB=" has no ':', so it is stored with host "" and port 0,
                // the form a zone without a PAM takes. A port that is not a number makes int.Parse
                // throw, and the entries before it stay in the map.
                pamSocketInfo.ipAddress = portStart < 0 ? address : address.Substring(0, portStart);
                pamSocketInfo.port = portStart < 0 ? 0 : int.Parse(address.Substring(portStart + 1));
                // Assigning by index replaces an existing zone, so for a repeated zone the last
                // entry wins.
                zonePAMMap[zoneValue.Substring(0, keyEnd)] = pamSocketInfo;
            }
        }

        public static void SetPOMDestinationUsingString(POMDestination destination, String destinationString)
        {
            // Needs at least six ';'-separated tokens, else IndexOutOfRangeException. tokens[2]
            // must be a POMDestinationType name or number; otherwise Enum.Parse throws
            // ArgumentException, after name and value have already been overwritten.
            String[] tokens = destinationString.Split(SocketUtil.responseItemDelimeter);
            destination.destinationName = tokens[0];
            destination.destinationValue = tokens[1];
            destination.destinationType = (POMDestinationType)Enum.Parse(typeof(POMDestinationType), tokens[2]);
            destination.timeZone = tokens[3];
            destination.presence = tokens[4];
            destination.state = tokens[5];
        }

        /// <summary>
        /// Nothing is set here; the values are whatever the POMCapabilities constructor gives.
        /// </summary>
        public static POMCapabilities AllFalseCapabilities()
        {
            return new POMCapabilities();
        }

        /// <summary>
        /// Only the string fields are cleared; destinationType is left as it was.
        /// </summary>
        public static void SetEmptyPOMDestination(POMDestination destination)
        {
            destination.destinationName = "";
            destination.destinationValue = "";
            destination.timeZone = "";
            destination.presence = "";
            destination.state = "";
        }

        public static void SetEmptyPOMCompletionCode(POMCompletionCode completionCode)
        {
            completionCode.codeID = "";
            completionCode.codeValue = "";
        }

        public static void SetDefaultPOMWrapupDetails(POMWrapupDetails wrapupDetails)
        {
            wrapupDetails.AcwMaxTime = 0;
            wrapupDetails.AcwExtendable = false;
            // A fresh completion code replaces any previous one, so an instance that is also held
            // elsewhere is not cleared.
            wrapupDetails.DefaultCompCode = new POMCompletionCode();
            SetEmptyPOMCompletionCode(wrapupDetails.DefaultCompCode);
        }

        public static void SetEmptyPOMKeyValuePair(POMKeyValuePair pomKeyValuePair)
        {
            pomKeyValuePair.key = "";
            pomKeyValuePair.value = "";
        }

        public static void SetEmptyPOMContactNumber(POMContactNumber contactNumber)
        {
            contactNumber.IsDefault = false;
            contactNumber.Name = "";
            contactNumber.Number = "";
            contactNumber.Timezone = "";
            contactNumber.State = "";
            contactNumber.Wireless = "";
        }

        public static void SetEmptyPOMCustomerDetails(POMCustomerDetails customerDetails)
        {
            // Each attribute is a separate instance from EmptyAttribute. The lists become
            // zero-length arrays rather than null, so callers can loop over them without a null
            // check.
            customerDetails.ID = EmptyAttribute();
            customerDetails.Title = EmptyAttribute();
            customerDetails.Firstname = EmptyAttribute();
            customerDetails.Lastname = EmptyAttribute();
            customerDetails.PhoneFields = new POMPhone[0];
            customerDetails.EmailFields = new POMAttribute[0];
            customerDetails.AddressList = new POMAddress[0];
            customerDetails.CustomFields = new POMAttribute[0];
        }

        public static void SetEmptyPOMCallbackDest(POMCallbackDest callbackDest)
        {
            // callbackType is left as it was.
            callbackDest.destinationName = "";
            callbackDest.destinationValue = "";
            callbackDest.timeZone = "";
            callbackDest.presence = "";
            callbackDest.state = "";
            callbackDest.pomZone = "";
        }

        public static void SetEmptyPOMContact(POMContact contact)
        {
            // Besides the strings, the contact type becomes Other and the numbers become a
            // zero-length array.
            contact.ContactType = POMContactType.Other;
            contact.ScriptURL = "";
            contact.ScriptFailoverURL = "";
            contact.ContactNumbers = new POMContactNumber[0];
            contact.DefaultNumber = "";
            contact.CampaignName = "";
            contact.SkillsetName = "";
            contact.ExpiryTime = "";
            contact.SkillsetID = "";
            contact.CallbackNotes = "";
            contact.ContactListName = "";
        }

        public static void SetEmptyErrorInfo(POMErrorInfo errorInfo)
        {
            errorInfo.errorCode = "";
            errorInfo.errorString = "";
            errorInfo.localizedString = "";
            errorInfo.apiName = "";
        }

        private static POMAttribute EmptyAttribute()
        {
            POMAttribute attribute = new POMAttribute();
            attribute.key = "";
            attribute.value = "";
            attribute.attributeType = POMAttributeType.STRING;
            return attribute;
        }
    }
}
