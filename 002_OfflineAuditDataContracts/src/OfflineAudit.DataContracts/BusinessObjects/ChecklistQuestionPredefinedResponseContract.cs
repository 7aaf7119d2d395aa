/*
 * Answer choices for a checklist question; None is zero, so an unset value reads as None.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public enum ChecklistQuestionPredefinedResponseContract
    {
        [EnumMember]
        None,

        [EnumMember]
        Yes,

        [EnumMember]
        No,

        [EnumMember]
        Partial
    }
}
