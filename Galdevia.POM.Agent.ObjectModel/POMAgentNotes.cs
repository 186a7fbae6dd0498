/*
 * File Name : POMAgentNotes.cs
 * Description : This file contains Constant structures and their members
 *               for POM API.
 */

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Galdevia.POM.Agent.ObjectModel
{
    /**
    * <summary>Implements <code>POMAgentNotes</code> structure. This data structure is used
    * for the notes feature in POM.
    * This structure is used by get/set notes APIs in
    * <code>AgentAPI</code> module.
    * </summary>
    *
    * <seealso cref="Galdevia.POM.Agent.API.get_notes"/>
    * <seealso cref="Galdevia.POM.Agent.API.set_notes"/>
    */
    [DataContractAttribute(
      Namespace = "Galdevia.POM.Agent.ObjectModel", Name = "POMAgentNotes")]
    [XmlType(Namespace = "Galdevia.POM.Agent.ObjectModel")]
    public class POMAgentNotes
    {
        /// <summary>Specifies the time stamp (date and time) for a note.</summary>
        [DataMember()]
        [XmlElement("NoteTime")]
        public DateTime NoteTime
        {
            // An unset NoteTime reads as DateTime.MinValue, since DateTime is a value type and
            // this field is never initialized.
            get { return noteTime; }
            set { noteTime = value; }
        }
        private DateTime noteTime;

        /// <summary>Specifies the text for the note.</summary>
        [DataMember()]
        [XmlElement("NoteText")]
        public String NoteText
        {
            // A null text is left out of the XML output, because this XmlElement keeps the default
            // IsNullable of false.
            get { return noteText; }
            set { noteText = value; }
        }
        private String noteText;
    }
}
