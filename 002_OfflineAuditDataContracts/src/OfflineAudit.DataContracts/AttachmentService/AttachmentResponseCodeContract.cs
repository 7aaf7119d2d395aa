/*
 * Result codes for attachment calls; the default value zero is Success, so an unset code reads as
 * Success.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AttachmentService
{
    [DataContract]
    public enum AttachmentResponseCodeContract
    {
        [EnumMember]
        Success,

        [EnumMember]
        NotFound,

        [EnumMember]
        Error
    }
}
