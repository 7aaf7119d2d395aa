/*
 * Names one auditee by person ID, with a free-text note.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditeeContract
    {
        [DataMember]
        public int PersonID { get; set; }

        [DataMember]
        public string Note { get; set; }
    }
}
