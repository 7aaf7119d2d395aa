/*
 * Describes a checklist template with a name, a description and an ordered list of template
 * questions.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AuditService
{
    [DataContract]
    public class AuditChecklistTemplateContract
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// This is a List, unlike the IEnumerable members elsewhere, so callers can index into it
        /// and add to it directly.
        /// </summary>
        [DataMember]
        public List<AuditChecklistTemplateQuestionContract> Questions { get; set; }
    }
}
