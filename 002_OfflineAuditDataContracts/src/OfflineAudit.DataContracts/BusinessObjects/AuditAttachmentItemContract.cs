/*
 * Describes one file within an audit attachment: its display name, size, attachment type, URL,
 * optional modified date and an IsIndex flag.
 */
using System;
using System.Runtime.Serialization;
using OfflineAudit.DataContracts.AuditService;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditAttachmentItemContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string DisplayFileName { get; set; }

        [DataMember]
        public long FileSize { get; set; }

        [DataMember]
        public AttachmentTypeContract Type { get; set; }

        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// Nullable, so a missing date arrives as null rather than as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public bool IsIndex { get; set; }
    }
}
