/*
 * Defines the data-transfer types for contacts, contact numbers, capability flags, destinations,
 * completion codes, callback destinations and customer details. Each type is marked for both
 * DataContractSerializer and XmlSerializer, so the same objects can be carried in either format.
 * The `XxxSpecified` flags decide whether the paired value appears in XML at all. Beyond accessors
 * and ToString overrides, the only logic is in POMCustomerDetails. There, an incoming POMAttribute
 * is matched by key against the object's own attributes, and the first match has its value
 * overwritten in place. The ToString overrides render the objects as labelled multi-line text.
 */
namespace Galdevia.POM.Agent.ObjectModel
{
    using System.Xml.Serialization;

    /// <summary>
    /// Contact record whose XML element order is fixed by the Order values on its members, not by
    /// declaration order. ContactType comes first (0) and ScriptFailoverURL last (19).
    /// XmlSerializer rejects a type where some serialized members carry Order and others do not, so
    /// any new XML member needs its own Order. Members marked XmlIgnore are exempt from that rule.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMContact")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMContact
    {
        /// <summary>
        /// Backing field for CallbackNotes; a null value here means the element is left out of XML,
        /// because the property sets IsNullable to false.
        /// </summary>
        private string callbackNotesField;

        private string campaignNameField;

        private bool canCancelField;

        /// <summary>
        /// Paired with canCancelField through the CanCancelSpecified property. XmlSerializer writes
        /// CanCancel only when this is true, and sets it to true when the element is read. That
        /// lets a false flag be told apart from a missing one.
        /// </summary>
        private bool canCancelFieldSpecified;

        private bool canEnterFreeFormNumberField;

        /// <summary>
        /// Same role for CanEnterFreeFormNumber: while false, the bool is left out of XML even if
        /// it is true.
        /// </summary>
        private bool canEnterFreeFormNumberFieldSpecified;

        private POMCapabilities contactCapabilitiesField;

        /// <summary>
        /// May be null or empty; nothing in this class fills it or checks its length.
        /// </summary>
        private POMContactNumber[] contactNumbersField;

        private POMContactType contactTypeField;

        /// <summary>
        /// Controls whether ContactType is written to XML; a deserialized contact without that
        /// element keeps the enum's default value and this stays false.
        /// </summary>
        private bool contactTypeFieldSpecified;

        private string scriptURLField;

        private string scriptFailoverURLField;

        private string skillsetNameField;

        private string defaultNumberField;

        private bool timedField;

        /// <summary>
        /// Same role for Timed; writing Timed = true without also setting this leaves Timed out of
        /// the XML output.
        /// </summary>
        private bool timedFieldSpecified;

        private long timeoutField;

        /// <summary>
        /// Same role for Timeout; without it, a Timeout of 0 and an absent Timeout look alike.
        /// </summary>
        private bool timeoutFieldSpecified;

        private bool canReschedule;

        /// <summary>
        /// Companion flag for CanReschedule, read by XmlSerializer through CanRescheduleSpecified.
        /// </summary>
        private bool canRescheduleSpecified;

        private bool canDial;

        /// <summary>
        /// Companion flag for CanDial, read by XmlSerializer through CanDialSpecified.
        /// </summary>
        private bool canDialSpecified;

        /// <summary>
        /// Held as text; nothing here parses or validates it as a time.
        /// </summary>
        private string expiryTime;

        /// <summary>
        /// Has no Specified companion, so ContactID is always written to XML, as 0 when never set.
        /// </summary>
        private long contactId;

        private string skillsetId;

        private string contactListName;

        /// <summary>
        /// Likewise always written, as 0 when never set.
        /// </summary>
        private int contactListId;

        /// <summary>
        /// Order 11 places this element after CanEnterFreeFormNumber (10) and before CanDial (12).
        /// IsNullable = false means a null string is omitted rather than written as a nil element.
        /// </summary>
        [XmlElement(Order = 11, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string CallbackNotes
        {
            get
            {
                return this.callbackNotesField;
            }
            set
            {
                this.callbackNotesField = value;
            }
        }

        /// <summary>
        /// Order 2, so in XML it follows ScriptURL (1) and precedes SkillsetName (3); null is
        /// omitted.
        /// </summary>
        [XmlElement(Order = 2, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string CampaignName
        {
            get
            {
                return this.campaignNameField;
            }
            set
            {
                this.campaignNameField = value;
            }
        }

        /// <summary>
        /// Written to XML only while CanCancelSpecified is true. DataContract output carries the
        /// value regardless.
        /// </summary>
        [XmlElement(Order = 7)]
        [System.Runtime.Serialization.DataMember()]
        public bool CanCancel
        {
            get
            {
                return this.canCancelField;
            }
            set
            {
                this.canCancelField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself. DataMember still puts it in
        /// DataContract output, so that format transmits both the value and whether it was
        /// specified.
        /// </summary>
        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool CanCancelSpecified
        {
            get
            {
                return this.canCancelFieldSpecified;
            }
            set
            {
                this.canCancelFieldSpecified = value;
            }
        }

        /// <summary>
        /// Order 10; like the other flags, it appears in XML only when its Specified partner is
        /// true.
        /// </summary>
        [XmlElement(Order = 10)]
        [System.Runtime.Serialization.DataMember()]
        public bool CanEnterFreeFormNumber
        {
            get
            {
                return this.canEnterFreeFormNumberField;
            }
            set
            {
                this.canEnterFreeFormNumberField = value;
            }
        }

        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool CanEnterFreeFormNumberSpecified
        {
            get
            {
                return this.canEnterFreeFormNumberFieldSpecified;
            }
            set
            {
                this.canEnterFreeFormNumberFieldSpecified = value;
            }
        }

        /// <summary>
        /// Nested object; a null reference is omitted from XML because IsNullable is false. A
        /// present object writes all of its flags.
        /// </summary>
        [XmlElement(Order = 6, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMCapabilities ContactCapabilities
        {
            get
            {
                return this.contactCapabilitiesField;
            }
            set
            {
                this.contactCapabilitiesField = value;
            }
        }

        /// <summary>
        /// XmlArray wraps the entries in a single ContactNumbers element at position 4. A null
        /// array is omitted, while an empty array produces an empty wrapper element.
        /// </summary>
        [XmlArray(Order = 4, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMContactNumber[] ContactNumbers
        {
            get
            {
                return this.contactNumbersField;
            }
            set
            {
                this.contactNumbersField = value;
            }
        }

        /// <summary>
        /// First element in XML (Order 0), written by enum member name and only when
        /// ContactTypeSpecified is true.
        /// </summary>
        [XmlElement(Order = 0)]
        [System.Runtime.Serialization.DataMember()]
        public POMContactType ContactType
        {
            get
            {
                return this.contactTypeField;
            }
            set
            {
                this.contactTypeField = value;
            }
        }

        /// <summary>
        /// Set to true by XmlSerializer when a ContactType element is read; set it yourself before
        /// serializing, or ContactType will not be emitted.
        /// </summary>
        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool ContactTypeSpecified
        {
            get
            {
                return this.contactTypeFieldSpecified;
            }
            set
            {
                this.contactTypeFieldSpecified = value;
            }
        }

        [XmlElement(Order = 1, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string ScriptURL
        {
            get
            {
                return this.scriptURLField;
            }
            set
            {
                this.scriptURLField = value;
            }
        }

        /// <summary>
        /// Declared after ScriptURL but given the highest Order (19), so it is the last element
        /// written.
        /// </summary>
        [XmlElement(Order = 19, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string ScriptFailoverURL
        {
            get
            {
                return this.scriptFailoverURLField;
            }
            set
            {
                this.scriptFailoverURLField = value;
            }
        }

        /// <summary>
        /// Order 3; plain text with no link enforced to SkillsetID at Order 16.
        /// </summary>
        [XmlElement(Order = 3, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string SkillsetName
        {
            get
            {
                return this.skillsetNameField;
            }
            set
            {
                this.skillsetNameField = value;
            }
        }

        /// <summary>
        /// Stored independently of ContactNumbers. Nothing here checks that it equals one of those
        /// numbers or the entry flagged IsDefault.
        /// </summary>
        [XmlElement(Order = 5, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string DefaultNumber
        {
            get
            {
                return this.defaultNumberField;
            }
            set
            {
                this.defaultNumberField = value;
            }
        }

        /// <summary>
        /// Order 8, directly before Timeout (9); written only when TimedSpecified is true.
        /// </summary>
        [XmlElement(Order = 8)]
        [System.Runtime.Serialization.DataMember()]
        public bool Timed
        {
            get
            {
                return this.timedField;
            }
            set
            {
                this.timedField = value;
            }
        }

        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool TimedSpecified
        {
            get
            {
                return this.timedFieldSpecified;
            }
            set
            {
                this.timedFieldSpecified = value;
            }
        }

        /// <summary>
        /// A long with no unit conversion in this class; written only when TimeoutSpecified is
        /// true.
        /// </summary>
        [XmlElement(Order = 9)]
        [System.Runtime.Serialization.DataMember()]
        public long Timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }

        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool TimeoutSpecified
        {
            get
            {
                return this.timeoutFieldSpecified;
            }
            set
            {
                this.timeoutFieldSpecified = value;
            }
        }

        /// <summary>
        /// Order 12; emitted to XML only while CanDialSpecified is true.
        /// </summary>
        [XmlElement(Order = 12)]
        [System.Runtime.Serialization.DataMember()]
        public bool CanDial
        {
            get
            {
                return this.canDial;
            }
            set
            {
                this.canDial = value;
            }
        }

        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool CanDialSpecified
        {
            get
            {
                return this.canDialSpecified;
            }
            set
            {
                this.canDialSpecified = value;
            }
        }

        /// <summary>
        /// Order 13; emitted to XML only while CanRescheduleSpecified is true.
        /// </summary>
        [XmlElement(Order = 13)]
        [System.Runtime.Serialization.DataMember()]
        public bool CanReschedule
        {
            get
            {
                return this.canReschedule;
            }
            set
            {
                this.canReschedule = value;
            }
        }

        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool CanRescheduleSpecified
        {
            get
            {
                return this.canRescheduleSpecified;
            }
            set
            {
                this.canRescheduleSpecified = value;
            }
        }

        /// <summary>
        /// No IsNullable is set here, but the XmlElement default is also false, so a null value is
        /// omitted just like the other strings.
        /// </summary>
        [XmlElement(Order = 14)]
        [System.Runtime.Serialization.DataMember()]
        public string ExpiryTime
        {
            get
            {
                return this.expiryTime;
            }
            set
            {
                this.expiryTime = value;
            }
        }

        /// <summary>
        /// A long with no Specified partner, so XmlSerializer always writes it at Order 15.
        /// </summary>
        [XmlElement(Order = 15)]
        [System.Runtime.Serialization.DataMember()]
        public long ContactID
        {
            get
            {
                return this.contactId;
            }
            set
            {
                this.contactId = value;
            }
        }

        /// <summary>
        /// Held as a string, unlike ContactID and ContactListId, which are numeric.
        /// </summary>
        [XmlElement(Order = 16)]
        [System.Runtime.Serialization.DataMember()]
        public string SkillsetID
        {
            get
            {
                return this.skillsetId;
            }
            set
            {
                this.skillsetId = value;
            }
        }

        [XmlElement(Order = 17)]
        [System.Runtime.Serialization.DataMember()]
        public string ContactListName
        {
            get
            {
                return this.contactListName;
            }
            set
            {
                this.contactListName = value;
            }
        }

        /// <summary>
        /// An int at Order 18, always written because it has no Specified partner.
        /// </summary>
        [XmlElement(Order = 18)]
        [System.Runtime.Serialization.DataMember()]
        public int ContactListId
        {
            get
            {
                return this.contactListId;
            }
            set
            {
                this.contactListId = value;
            }
        }
    }

    /// <summary>
    /// Key/value pair exposed as public fields rather than properties. XmlSerializer writes each
    /// public field as an element, and DataContract output includes both because each carries
    /// DataMember. ToString renders a null as empty text, for example key "a" with a null value
    /// gives "Key:a Value:".
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMKeyValuePair")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMKeyValuePair
    {
        /// <summary>
        /// Always emitted in DataContract output, as nil when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string key;

        /// <summary>
        /// EmitDefaultValue = false drops this member from DataContract output when it is null. On
        /// reading, an absent member stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string value;

        /// <summary>
        /// <see cref="object"/>.ToString();
        /// </summary>
        /// <returns>
        /// <see cref="string"/>
        /// </returns>
        public override string ToString()
            => $"Key:{key} Value:{value}";
    }

    /// <summary>
    /// Capability flags with no XmlElement Order, so XmlSerializer uses its default member order.
    /// Each flag defaults to false. ToString puts a newline before every "Label:value" pair, so the
    /// text begins with a line break and has one line per flag. From LeaveConference onward, the
    /// labels end in "Field", for example "RecordField:False".
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMCapabilities")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMCapabilities
    {
        /// <summary>
        /// Every flag below is a plain bool with no Specified partner, so each is always written to
        /// XML, false included.
        /// </summary>
        private bool holdField;

        private bool unholdField;

        private bool transferField;

        private bool conferenceField;

        private bool releaseField;

        private bool dispositionField;

        private bool originateField;

        private bool createCallbackField;

        private bool sendDTMFField;

        private bool updateRecordField;

        private bool leaveConferenceField;

        private bool recordField;

        private bool leaveConsultField;

        private bool endConferenceField;

        private bool changeOwnershipField;

        private bool notReadyField;

        private bool readyField;

        private bool connectField;

        /// <summary>
        /// Nothing in this class relates Hold to Unhold; the two flags are independent and both may
        /// be true or false.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool Hold
        {
            get
            {
                return this.holdField;
            }
            set
            {
                this.holdField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Unhold
        {
            get
            {
                return this.unholdField;
            }
            set
            {
                this.unholdField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Transfer
        {
            get
            {
                return this.transferField;
            }
            set
            {
                this.transferField = value;
            }
        }

        /// <summary>
        /// Independent of LeaveConference and EndConference; no combination of flags is rejected
        /// here.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool Conference
        {
            get
            {
                return this.conferenceField;
            }
            set
            {
                this.conferenceField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Release
        {
            get
            {
                return this.releaseField;
            }
            set
            {
                this.releaseField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Disposition
        {
            get
            {
                return this.dispositionField;
            }
            set
            {
                this.dispositionField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Originate
        {
            get
            {
                return this.originateField;
            }
            set
            {
                this.originateField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool CreateCallback
        {
            get
            {
                return this.createCallbackField;
            }
            set
            {
                this.createCallbackField = value;
            }
        }

        /// <summary>
        /// Plain flag; the type holds no DTMF data itself, only whether the action is offered.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool SendDTMF
        {
            get
            {
                return this.sendDTMFField;
            }
            set
            {
                this.sendDTMFField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool UpdateRecord
        {
            get
            {
                return this.updateRecordField;
            }
            set
            {
                this.updateRecordField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool LeaveConference
        {
            get
            {
                return this.leaveConferenceField;
            }
            set
            {
                this.leaveConferenceField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Record
        {
            get
            {
                return this.recordField;
            }
            set
            {
                this.recordField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool LeaveConsult
        {
            get
            {
                return this.leaveConsultField;
            }
            set
            {
                this.leaveConsultField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool EndConference
        {
            get
            {
                return this.endConferenceField;
            }
            set
            {
                this.endConferenceField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool ChangeOwnership
        {
            get
            {
                return this.changeOwnershipField;
            }
            set
            {
                this.changeOwnershipField = value;
            }
        }

        /// <summary>
        /// NotReady and Ready are separate fields, so both may be true at once; this type does not
        /// enforce exclusivity.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool NotReady
        {
            get
            {
                return this.notReadyField;
            }
            set
            {
                this.notReadyField = value;
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public bool Ready
        {
            get
            {
                return this.readyField;
            }
            set
            {
                this.readyField = value;
            }
        }

        /// <summary>
        /// Last flag in declaration order and the last line of ToString's output.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool Connect
        {
            get
            {
                return this.connectField;
            }
            set
            {
                this.connectField = value;
            }
        }

        /// <summary>
        /// <see cref="object"/>.ToString();
        /// </summary>
        /// <returns>
        /// <see cref="string"/>
        /// </returns>
        public override string ToString()
            => $"\nHold:{holdField}" +
                $"\nUnhold:{unholdField}" +
                $"\nTransfer:{transferField}" +
                $"\nConference:{conferenceField}" +
                $"\nRelease:{releaseField}" +
                $"\nDisposition:{dispositionField}" +
                $"\nOriginate:{originateField}" +
                $"\nCreateCallback:{createCallbackField}" +
                $"\nSendDTMF:{sendDTMFField}" +
                $"\nUpdateRecord:{updateRecordField}" +
                $"\nLeaveConferenceField:{leaveConferenceField}" +
                $"\nRecordField:{recordField}" +
                $"\nLeaveConsultField:{leaveConsultField}" +
                $"\nEndConferenceField:{endConferenceField}" +
                $"\nChangeOwnershipField:{changeOwnershipField}" +
                $"\nNotReadyField:{notReadyField}" +
                $"\nReadyField:{readyField}" +
                $"\nConnectField:{connectField}";
    }

    /// <summary>
    /// One entry of POMContact.ContactNumbers. No member sets Order, so XmlSerializer falls back to
    /// its default ordering. Adding Order to one member would require it on all the others too.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMContactNumber")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMContactNumber
    {
        /// <summary>
        /// Nothing in this type or in POMContact keeps at most one entry flagged as default.
        /// </summary>
        private bool isDefaultField;

        private string nameField;

        private string numberField;

        private string timezoneField;

        private string stateField;

        private string wirelessField;

        /// <summary>
        /// IsNullable has no effect on a bool, so IsDefault is always written, false included.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public bool IsDefault
        {
            get
            {
                return this.isDefaultField;
            }
            set
            {
                this.isDefaultField = value;
            }
        }

        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// The dialable value is kept as text; no format check is made here.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string Timezone
        {
            get
            {
                return this.timezoneField;
            }
            set
            {
                this.timezoneField = value;
            }
        }

        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string State
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <summary>
        /// Held as a string, not a bool, so whatever text the sender uses is passed through
        /// unchanged.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string Wireless
        {
            get
            {
                return this.wirelessField;
            }
            set
            {
                this.wirelessField = value;
            }
        }
    }

    /// <summary>
    /// Property names are lowercase and no element name is given, so the XML element names are
    /// lowercase too (destinationName, destinationValue and so on). The names follow Order 0 to 5.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMDestination")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMDestination
    {
        private string destinationNameField;

        private string destinationValueField;

        private POMDestinationType destinationTypeField;

        private string timeZoneField;

        private string presenceField;

        private string stateField;

        [XmlElement(Order = 0, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string destinationName
        {
            get
            {
                return this.destinationNameField;
            }
            set
            {
                this.destinationNameField = value;
            }
        }

        [XmlElement(Order = 1, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string destinationValue
        {
            get
            {
                return this.destinationValueField;
            }
            set
            {
                this.destinationValueField = value;
            }
        }

        /// <summary>
        /// An enum with no Specified partner, so it is always written; a destination built without
        /// setting it carries the enum's default value.
        /// </summary>
        [XmlElement(Order = 2, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMDestinationType destinationType
        {
            get
            {
                return this.destinationTypeField;
            }
            set
            {
                this.destinationTypeField = value;
            }
        }

        /// <summary>
        /// Plain string in XML position 3; no time zone parsing happens here.
        /// </summary>
        [XmlElement(Order = 3, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string timeZone
        {
            get
            {
                return this.timeZoneField;
            }
            set
            {
                this.timeZoneField = value;
            }
        }

        [XmlElement(Order = 4, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string presence
        {
            get
            {
                return this.presenceField;
            }
            set
            {
                this.presenceField = value;
            }
        }

        [XmlElement(Order = 5, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }
    }

    /// <summary>
    /// Pair of strings written as codeID then codeValue; either one is omitted from XML when null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMCompletionCode")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMCompletionCode
    {
        private string codeIDField;

        private string codeValueField;

        [XmlElement(Order = 0, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string codeID
        {
            get
            {
                return this.codeIDField;
            }
            set
            {
                this.codeIDField = value;
            }
        }

        [XmlElement(Order = 1, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string codeValue
        {
            get
            {
                return this.codeValueField;
            }
            set
            {
                this.codeValueField = value;
            }
        }
    }

    /// <summary>
    /// Same members and order as POMDestination, except that callbackType replaces destinationType
    /// and pomZone is added at Order 6.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMCallbackDest")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMCallbackDest
    {
        private string destinationNameField;

        private string destinationValueField;

        /// <summary>
        /// Only written to XML when callbackTypeFieldSpecified is true, unlike POMDestination's
        /// destinationType, which has no such flag.
        /// </summary>
        private POMCallbackType callbackTypeField;

        private bool callbackTypeFieldSpecified;

        private string timeZoneField;

        private string presenceField;

        private string stateField;

        private string pomZoneField;

        [XmlElement(Order = 0, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string destinationName
        {
            get
            {
                return this.destinationNameField;
            }
            set
            {
                this.destinationNameField = value;
            }
        }

        [XmlElement(Order = 1, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string destinationValue
        {
            get
            {
                return this.destinationValueField;
            }
            set
            {
                this.destinationValueField = value;
            }
        }

        /// <summary>
        /// IsNullable = false has no effect on an enum; whether the element appears depends on
        /// callbackTypeSpecified.
        /// </summary>
        [XmlElement(Order = 2, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMCallbackType callbackType
        {
            get
            {
                return this.callbackTypeField;
            }
            set
            {
                this.callbackTypeField = value;
            }
        }

        /// <summary>
        /// Set to true by XmlSerializer when callbackType is read. It must be set before
        /// serializing for callbackType to be sent.
        /// </summary>
        [XmlIgnore()]
        [System.Runtime.Serialization.DataMember()]
        public bool callbackTypeSpecified
        {
            get
            {
                return this.callbackTypeFieldSpecified;
            }
            set
            {
                this.callbackTypeFieldSpecified = value;
            }
        }

        [XmlElement(Order = 3, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string timeZone
        {
            get
            {
                return this.timeZoneField;
            }
            set
            {
                this.timeZoneField = value;
            }
        }

        [XmlElement(Order = 4, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string presence
        {
            get
            {
                return this.presenceField;
            }
            set
            {
                this.presenceField = value;
            }
        }

        [XmlElement(Order = 5, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <summary>
        /// Last element (Order 6); omitted when null.
        /// </summary>
        [XmlElement(Order = 6, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public string pomZone
        {
            get
            {
                return this.pomZoneField;
            }
            set
            {
                this.pomZoneField = value;
            }
        }
    }

    /// <summary>
    /// Phone entry whose five parts are each a full POMAttribute, so every part carries its own
    /// key. POMCustomerDetails.UpdateAttribute can then change a single part, such as the country
    /// code, by matching that key.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMPhone")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMPhone
    {
        private POMAttribute phoneNumberField;

        private POMAttribute countryCodeField;

        private POMAttribute timezoneField;

        private POMAttribute stateField;

        private POMAttribute wirelessField;

        /// <summary>
        /// UpdateAttribute checks the parts in this declaration order: phoneNumber, countryCode,
        /// timezone, state, wireless.
        /// </summary>
        [XmlElement(Order = 0, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute phoneNumber
        {
            get
            {
                return this.phoneNumberField;
            }
            set
            {
                this.phoneNumberField = value;
            }
        }

        [XmlElement(Order = 1, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute countryCode
        {
            get
            {
                return this.countryCodeField;
            }
            set
            {
                this.countryCodeField = value;
            }
        }

        [XmlElement(Order = 2, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute timezone
        {
            get
            {
                return this.timezoneField;
            }
            set
            {
                this.timezoneField = value;
            }
        }

        [XmlElement(Order = 3, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <summary>
        /// Also a POMAttribute rather than a bool, so its value is text like every other attribute.
        /// </summary>
        [XmlElement(Order = 4, IsNullable = false)]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute wireless
        {
            get
            {
                return this.wirelessField;
            }
            set
            {
                this.wirelessField = value;
            }
        }
    }

    /// <summary>
    /// Customer record built from POMAttribute objects plus arrays of phones, emails, addresses and
    /// custom attributes. UpdateAttribute locates an attribute by key across all of these and
    /// overwrites its value in place. Title, ID, Firstname and Lastname carry no XmlElement, so
    /// XmlSerializer writes them under their property names in its default order.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMCustomerDetails")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMCustomerDetails
    {
        private POMAttribute idField;

        private POMAttribute titleField;

        private POMAttribute firstnameField;

        private POMAttribute lastnameField;

        /// <summary>
        /// May be null after deserialization if no PhoneFields elements were present.
        /// UpdateAttribute assumes it is non-null whenever the earlier checks find no match.
        /// </summary>
        private POMPhone[] phoneFieldsField;

        private POMAttribute[] emailFieldsField;

        private POMAddress[] addressListField;

        private POMAttribute[] customFieldsField;

        /// <summary>
        /// Title, Firstname and Lastname are read directly by UpdateAttribute, so they must be
        /// non-null before it is called.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Title
        {
            get => titleField;
            set => titleField = value;
        }

        /// <summary>
        /// ID is not among the attributes UpdateAttribute searches, so a change with ID's key only
        /// applies if another field shares that key.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute ID
        {
            get => this.idField;
            set => this.idField = value;
        }

        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Firstname
        {
            get => this.firstnameField;
            set => this.firstnameField = value;
        }

        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Lastname
        {
            get => lastnameField;
            set => lastnameField = value;
        }

        /// <summary>
        /// XmlElement on an array flattens it. Each phone is written as its own PhoneFields element
        /// with no wrapper, and a null array writes nothing.
        /// </summary>
        [XmlElement("PhoneFields")]
        [System.Runtime.Serialization.DataMember()]
        public POMPhone[] PhoneFields
        {
            get => this.phoneFieldsField;
            set => this.phoneFieldsField = value;
        }

        /// <summary>
        /// Flattened the same way: one EmailFields element per attribute.
        /// </summary>
        [XmlElement("EmailFields")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute[] EmailFields
        {
            get => emailFieldsField;
            set => emailFieldsField = value;
        }

        /// <summary>
        /// One AddressList element per POMAddress; a null array writes nothing.
        /// </summary>
        [XmlElement("AddressList")]
        [System.Runtime.Serialization.DataMember()]
        public POMAddress[] AddressList
        {
            get => addressListField;
            set => addressListField = value;
        }

        /// <summary>
        /// Flattened like the other arrays; searched by UpdateAttribute after EmailFields and
        /// before AddressList.
        /// </summary>
        [XmlElement("CustomFields")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute[] CustomFields
        {
            get => customFieldsField;
            set => customFieldsField = value;
        }

        /// <summary>
        /// Updates the attribute value.
        /// </summary>
        /// <param name="changedAttribute">The changed attribute.</param>
        public bool UpdateAttribute(POMAttribute changedAttribute)
        {
            // Returns true once the first attribute with an equal key has taken
            // changedAttribute.value; the target's key and attributeType are kept. The search
            // order is Title, Firstname, Lastname, then PhoneFields, EmailFields, CustomFields and
            // AddressList. So if an email and a custom field share key "x", only the email
            // changes. Keys compare with string ==, which is ordinal and case-sensitive, and two
            // null keys count as equal.
            var updated = false;
            // changedAttribute must be non-null, because its key is read before any comparison.
            string key = changedAttribute.key;
            // Title's key is read without a null check, and so are Firstname's and Lastname's on
            // the way down. A null one throws NullReferenceException before any array is searched.
            if (key == Title.key)
            {
                Title.value = changedAttribute.value;
                updated = true;
            }
            else if (key == Firstname.key)
            {
                Firstname.value = changedAttribute.value;
                updated = true;
            }
            else if (key == Lastname.key)
            {
                Lastname.value = changedAttribute.value;
                updated = true;
            }
            else if (UpdateAttribute(changedAttribute, PhoneFields))
            {
                updated = true;
            }
            else if (UpdateAttribute(changedAttribute, EmailFields))
            {
                updated = true;
            }
            else if (UpdateAttribute(changedAttribute, CustomFields))
            {
                updated = true;
            }
            else if (UpdateAttribute(changedAttribute, AddressList))
            {
                updated = true;
            }
            // False means no searched attribute had the key and nothing was changed.
            return updated;
        }

        /// <summary>
        /// Linear search in which the first element whose key equals the incoming key gets the new
        /// value, and the loop stops, so later duplicates stay untouched. Writing to fields[i]
        /// changes the shared POMAttribute object, so the owning array sees the update without
        /// being reassigned. fields and each element must be non-null; for example, a null
        /// EmailFields throws on Length.
        /// </summary>
        private bool UpdateAttribute(POMAttribute changedAttribute, POMAttribute[] fields)
        {
            var updated = false;
            for (var i = 0; i < fields.Length; i++)
            {
                if (fields[i].key == changedAttribute.key)
                {
                    fields[i].value = changedAttribute.value;
                    updated = true;
                    break;
                }
            }
            return updated;
        }
        /// <summary>
        /// For each phone, builds a five-element array of that phone's attribute references and
        /// reuses the array search. Because the array holds references, writing through it updates
        /// the phone itself. The loop stops at the first phone with a match, so a key shared by two
        /// phones updates only the first. Every phone and all five of its attributes must be
        /// non-null.
        /// </summary>
        private bool UpdateAttribute(POMAttribute changedAttribute, POMPhone[] phones)
        {
            var updated = false;
            for (var i = 0; i < phones.Length; i++)
            {
                var phone = phones[i];
                if (UpdateAttribute(changedAttribute, new POMAttribute[] { phone.phoneNumber, phone.countryCode, phone.timezone, phone.state, phone.wireless }))
                {
                    updated = true;
                    break;
                }
            }
            return updated;
        }
        /// <summary>
        /// Walks the addresses in array order and stops at the first one in which any of its seven
        /// attributes has the key.
        /// </summary>
        private bool UpdateAttribute(POMAttribute changedAttribute, POMAddress[] addresses)
        {
            var updated = false;
            for (var i = 0; i < addresses.Length; i++)
            {
                var address = addresses[i];
                if (UpdateAttribute(changedAttribute, address))
                {
                    addresses[i] = address;
                    updated = true;
                    break;
                }
            }
            return updated;
        }

        /// <summary>
        /// Checks Line1 to Line5, then Country, then ZipCode, and updates only the first match.
        /// Every attribute read before the match is dereferenced, so all seven must be non-null for
        /// a key found late, or not found at all.
        /// </summary>
        private bool UpdateAttribute(POMAttribute changedAttribute, POMAddress address)
        {
            var updated = false;
            if (address.Line1.key == changedAttribute.key)
            {
                address.Line1.value = changedAttribute.value;
                updated = true;
            }
            else if (address.Line2.key == changedAttribute.key)
            {
                address.Line2.value = changedAttribute.value;
                updated = true;
            }
            else if (address.Line3.key == changedAttribute.key)
            {
                address.Line3.value = changedAttribute.value;
                updated = true;
            }
            else if (address.Line4.key == changedAttribute.key)
            {
                address.Line4.value = changedAttribute.value;
                updated = true;
            }
            else if (address.Line5.key == changedAttribute.key)
            {
                address.Line5.value = changedAttribute.value;
                updated = true;
            }
            else if (address.Country.key == changedAttribute.key)
            {
                address.Country.value = changedAttribute.value;
                updated = true;
            }
            else if (address.ZipCode.key == changedAttribute.key)
            {
                address.ZipCode.value = changedAttribute.value;
                updated = true;
            }
            return updated;
        }

        /// <summary>
        /// <see cref="object"/>.ToString();
        /// </summary>
        /// <returns>
        /// <see cref="string"/>
        /// </returns>
        public override string ToString()
        {
            // Any exception raised while building the text is caught and its message appended, for
            // example from a null EmailFields, AddressList or CustomFields array, or a null
            // address element. The result is the lines written so far followed by that message,
            // rather than a thrown exception.
            var sb = new System.Text.StringBuilder();
            try
            {
                // The null-conditional leaves a missing attribute as just its label; a null Title
                // yields the line "Title: ".
                sb.AppendLine("Title: " + Title?.ToString());
                sb.AppendLine("FirstName: " + Firstname?.ToString());
                sb.AppendLine("LastName: " + Lastname?.ToString());

                sb.AppendLine("PhoneList: ");

                sb.AppendLine("EmailList: ");
                // foreach over a null EmailFields throws, which ends the text at "EmailList: "
                // plus the exception message.
                foreach (var email in EmailFields)
                {
                    sb.AppendLine("Email: " + email?.ToString());
                }

                sb.AppendLine("Address: ");
                // address.ToString() has no null check, and POMAddress.ToString dereferences all
                // seven parts, so any null there ends the listing through the catch below.
                foreach (var address in AddressList)
                {
                    sb.AppendLine("Address: " + address.ToString());
                }

                sb.AppendLine("CustomList: ");
                // Reached only if all earlier sections completed; each custom attribute prints
                // with its type, key and value.
                foreach (var customField in CustomFields)
                {
                    sb.AppendLine("Custom: " + customField?.ToString());
                }
            }
            catch (System.Exception ex)
            {
                sb.Append(ex.Message);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Address made of seven POMAttribute parts, each with its own key.
    /// POMCustomerDetails.UpdateAttribute tests them in declaration order. The XmlElement names
    /// match the property names.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAddress")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMAddress
    {
        private POMAttribute line1Field;

        private POMAttribute line2Field;

        private POMAttribute line3Field;

        private POMAttribute line4Field;

        private POMAttribute line5Field;

        private POMAttribute countryField;

        private POMAttribute zipCodeField;

        [XmlElement("Line1")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Line1
        {
            get => line1Field;
            set => line1Field = value;
        }

        [XmlElement("Line2")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Line2
        {
            get => line2Field;
            set => line2Field = value;
        }

        [XmlElement("Line3")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Line3
        {
            get => line3Field;
            set => line3Field = value;
        }

        [XmlElement("Line4")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Line4
        {
            get => line4Field;
            set => line4Field = value;
        }

        [XmlElement("Line5")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Line5
        {
            get => line5Field;
            set => line5Field = value;
        }

        [XmlElement("Country")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute Country
        {
            get => countryField;
            set => countryField = value;
        }

        [XmlElement("ZipCode")]
        [System.Runtime.Serialization.DataMember()]
        public POMAttribute ZipCode
        {
            get => zipCodeField;
            set => zipCodeField = value;
        }

        /// <summary>
        /// Joins the seven parts' "Type:.. Key:.. Value:.." strings with newlines, giving seven
        /// lines with no trailing newline. Any null part throws NullReferenceException.
        /// </summary>
        public override string ToString()
            => $"{Line1.ToString()}\n" +
                $"{Line2.ToString()}\n" +
                $"{Line3.ToString()}\n" +
                $"{Line4.ToString()}\n" +
                $"{Line5.ToString()}\n" +
                $"{Country.ToString()}\n" +
                $"{ZipCode.ToString()}";
    }

    /// <summary>
    /// Typed key/value unit that POMCustomerDetails searches by key. Only value is overwritten
    /// there, while key and attributeType stay as received. The fields are public, so XmlSerializer
    /// writes them as elements named key, value and attributeType.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAttribute")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMAttribute
    {
        /// <summary>
        /// The match key for updates, compared with string == (ordinal, case-sensitive). Always
        /// emitted in DataContract output, even when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string key;

        /// <summary>
        /// EmitDefaultValue = false leaves a null value out of DataContract output; on reading, an
        /// absent value stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string value;

        /// <summary>
        /// An enum with no Specified partner, so XmlSerializer always writes it, using the default
        /// member when it was never set.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public POMAttributeType attributeType;

        /// <summary>
        /// A null key or value renders as nothing after its label, for example a key "k" with a
        /// null value ends in "Key:k Value:".
        /// </summary>
        public override string ToString()
            => $"Type:{attributeType} Key:{key} Value:{value}";
    }
}
