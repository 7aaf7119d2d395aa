/*
 * Describes one question of a checklist template: its text, number, sort order and level, its
 * scoring and guidance, and how yes, no and partial responses behave. For the no and partial
 * responses, it sets whether the text can be edited, the response text, optional NC source and
 * severity IDs, and whether an NC is raised. It imports the BusinessObjects namespace for its area
 * of standard link type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OfflineAudit.DataContracts.BusinessObjects;

namespace OfflineAudit.DataContracts.AuditService
{
    [DataContract]
    public class AuditChecklistTemplateQuestionContract
    {
        [DataMember]
        public string QuestionText { get; set; }
        [DataMember]
        public string Number { get; set; }
        /// <summary>
        /// SortOrder and Level are plain ints, so a value the sender omits reads as 0.
        /// </summary>
        [DataMember]
        public int SortOrder { get; set; }
        [DataMember]
        public int Level { get; set; }
        [DataMember]
        public int AreaOfStandardID { get; set; }
        /// <summary>
        /// Score is a plain int while AvailableScore is nullable, so only AvailableScore can tell
        /// "no value" apart from 0.
        /// </summary>
        [DataMember]
        public int Score { get; set; }
        [DataMember]
        public int? AvailableScore { get; set; }
        [DataMember]
        public string Guidance { get; set; }
        [DataMember]
        public bool UsePredefinedResponse { get; set; }
        [DataMember]
        public bool AllowEditYesReponseText { get; set; }
        [DataMember]
        public string YesResponseText { get; set; }
        [DataMember]
        public bool AllowEditNoResponseText { get; set; }
        [DataMember]
        public string NoResponseText { get; set; }
        /// <summary>
        /// The NC source and severity IDs are nullable and stand beside the RaiseNCOn flags.
        /// Nothing in this type ties a flag being true to its IDs being set.
        /// </summary>
        [DataMember]
        public int? NoResponseNCSourceID { get; set; }
        [DataMember]
        public int? NoResponseNCSeverityID { get; set; }
        [DataMember]
        public bool RaiseNCOnNoResponse { get; set; }
        [DataMember]
        public bool AllowEditPartialResponseText { get; set; }
        [DataMember]
        public string PartialResponseText { get; set; }
        [DataMember]
        public int? PartialResponseNCSourceID { get; set; }
        [DataMember]
        public int? PartialResponseNCSeverityID { get; set; }
        [DataMember]
        public bool RaiseNCOnPartialResponse { get; set; }
        [DataMember]
        public bool IsCategory { get; set; }

        /// <summary>
        /// Lists the linked areas of standard, alongside the single AreaOfStandardID above.
        /// </summary>
        [DataMember]
        public IEnumerable<AuditChecklistTemplateQuestionAreaOfStandardContract> AreaOfStandards { get; set; }
    }
}
