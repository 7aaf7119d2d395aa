/*
 * Sends one chunk of an attachment upload as a string, tied to an upload by a Guid and to
 * attachment and item IDs, at a given chunk index and size.
 */
using System;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AttachmentService
{
    [DataContract]
    public class AttachmentUploadDataRequestContract
    {
        [DataMember]
        public Guid UploadTicket { get; set; }

        [DataMember]
        public int AttachmentID { get; set; }

        [DataMember]
        public int AttachmentItemID { get; set; }

        [DataMember]
        public long ChunkIndex { get; set; }

        [DataMember]
        public int ChunkSize { get; set; }

        [DataMember]
        public string ChunkData { get; set; }
    }
}
