/*
 * Asks for one chunk of an attachment file, chosen by attachment type and file ID, at a given
 * chunk index and chunk size.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AttachmentService
{
    [DataContract]
    public class AttachmentRequestContract
    {
        [DataMember]
        public AttachmentItemTypeContract AttachmentType { get; set; }

        [DataMember]
        public int AttachmentFileID { get; set; }

        [DataMember]
        public long ChunkIndex { get; set; }

        [DataMember]
        public int ChunkSize { get; set; }
    }
}
