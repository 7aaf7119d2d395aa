/*
 * Holds one question of an audit checklist with its answer. It repeats the template's settings for
 * numbering, scoring and yes, no and partial responses, and adds per-response options to raise the
 * NC as an occurrence incident with a risk assessment. It then carries the answer itself: response
 * text, actual score, predefined result, a not-applicable flag, additional details, auditor
 * actions, action notes and a secondary response.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OfflineAudit.DataContracts.AuditService;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditChecklistQuestionContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string QuestionText { get; set; }

        [DataMember]
        public string ResponseText { get; set; }

        /// <summary>
        /// Score is nullable here, unlike on the template question, so an unscored question is null
        /// rather than 0. ActualScore is nullable as well.
        /// </summary>
        [DataMember]
        public int? Score { get; set; }

        /// <summary>
        /// Nullable here, though the template question's AreaOfStandardID is a plain int. Copying
        /// from one to the other needs a rule for the null case.
        /// </summary>
        [DataMember]
        public int? AreaOfStandardID { get; set; }

        [DataMember]
        public string Guidance { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

        [DataMember]
        public int Level { get; set; }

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

        [DataMember]
        public int? NoResponseNCSourceID { get; set; }

        [DataMember]
        public int? NoResponseNCSeverityID { get; set; }

        [DataMember]
        public bool RaiseNCOnNoResponse { get; set; }

        /// <summary>
        /// The RaiseAsOccInc flag and the RiskAssessmentID exist for both the no and partial
        /// responses on this type, but not on the template question.
        /// </summary>
        [DataMember]
        public bool NoResponseNCRaiseAsOccInc { get; set; }

        [DataMember]
        public int? NoResponseNCRiskAssessmentID { get; set; }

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
        public bool PartialResponseNCRaiseAsOccInc { get; set; }

        [DataMember]
        public int? PartialResponseNCRiskAssessmentID { get; set; }

        /// <summary>
        /// Typed as ChecklistQuestionPredefinedResponseContract from the AuditService namespace,
        /// which is why that using directive is present.
        /// </summary>
        [DataMember]
        public ChecklistQuestionPredefinedResponseContract PredefinedResult { get; set; }

        [DataMember]
        public bool IsCategory { get; set; }

        [DataMember]
        public int? ActualScore { get; set; }

        [DataMember]
        public bool NotApplicable { get; set; }

        [DataMember]
        public string AdditionalDetails { get; set; }

        [DataMember]
        public IEnumerable<AuditChecklistQuestionAuditorActionContract> AuditorActions { get; set; }

        [DataMember]
        public string ActionNotes { get; set; }

        /// <summary>
        /// SecondaryResponseID is nullable. The two SecondaryResponseRequired flags below are plain
        /// bools, one for the no response and one for the partial response.
        /// </summary>
        [DataMember]
        public int? SecondaryResponseID { get; set; }

        [DataMember]
        public bool NoResponseSecondaryResponseRequired { get; set; }

        [DataMember]
        public bool PartialResponseSecondaryResponseRequired { get; set; }

        [DataMember]
        public IEnumerable<AuditChecklistQuestionAreaOfStandardContract> AreaOfStandards { get; set; }
    }
}
