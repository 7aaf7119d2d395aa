/*
 * Describes one checklist on an audit with its title, description and questions. It also records
 * who completed it and when; both of those are nullable, so they can be left unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditChecklistContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int? CompletedByPersonID { get; set; }

        [DataMember]
        public DateTime? CompletedOnDateTime { get; set; }

        [DataMember]
        public IEnumerable<AuditChecklistQuestionContract> Questions { get; set; }
    }
}
