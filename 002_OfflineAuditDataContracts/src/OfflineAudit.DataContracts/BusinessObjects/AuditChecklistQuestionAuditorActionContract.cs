/*
 * Describes one auditor action on a checklist question: an ID, a reference, the action text and
 * whether it is checked.
 */
using System;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditChecklistQuestionAuditorActionContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Reference { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public bool IsChecked { get; set; }
    }
}
