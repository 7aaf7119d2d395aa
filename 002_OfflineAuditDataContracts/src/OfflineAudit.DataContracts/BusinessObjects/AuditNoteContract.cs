/*
 * Note with its ID, text, and optional creator person ID and creation date; all four properties
 * are serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditNoteContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public int? CreatedByPersonID { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }
    }
}
