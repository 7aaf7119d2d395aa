/*
 * Links a checklist question to one area of standard by ID, and carries that standard's name and
 * description with it.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditChecklistQuestionAreaOfStandardContract
    {
        [DataMember]
        public int AreaOfStandardID { get; set; }

        [DataMember]
        public string StandardName { get; set; }

        [DataMember]
        public string StandardDescription { get; set; }
    }
}
