/*
 * Whether an attachment is a file or a link; File is the default.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public enum AttachmentTypeContract
    {
        [EnumMember]
        File,

        [EnumMember]
        Link
    }
}
