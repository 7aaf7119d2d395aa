/*
 * Kinds of attachment item; DataContractSerializer writes each member by its name.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AttachmentService
{
    [DataContract]
    public enum AttachmentItemTypeContract
    {
        [EnumMember]
        AuditAttachmentItem,

        [EnumMember]
        DocumentRevision
    }
}
