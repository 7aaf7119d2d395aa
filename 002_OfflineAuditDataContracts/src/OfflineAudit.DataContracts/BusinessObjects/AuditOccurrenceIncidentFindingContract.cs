/*
 * Incident finding with details, an optional checklist question ID and an optional risk assessment
 * ID; every property is serialized.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditOccurrenceIncidentFindingContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int? ChecklistQuestionID { get; set; }

        [DataMember]
        public string Details { get; set; }

        [DataMember]
        public int? RiskAssessmentID { get; set; }
    }
}
