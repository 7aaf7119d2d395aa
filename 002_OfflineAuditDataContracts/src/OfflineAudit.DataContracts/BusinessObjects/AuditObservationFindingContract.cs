/*
 * Observation finding with free-text details and an optional checklist question ID; all three
 * properties are serialized.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditObservationFindingContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int? ChecklistQuestionID { get; set; }

        [DataMember]
        public string Details { get; set; }
    }
}
