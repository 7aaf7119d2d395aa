/*
 * Groups attachment items under one name for one checklist question, found by ChecklistQuestionID.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditAttachmentContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Null rather than empty when the sender omits it.
        /// </summary>
        [DataMember]
        public IEnumerable<AuditAttachmentItemContract> Items { get; set; }

        [DataMember]
        public int ChecklistQuestionID { get; set; }
    }
}
