/*
 * Returns one chunk of an attachment file as raw bytes, along with the file's identity and total
 * size, the chunk's index and length, and a result code.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AttachmentService
{
    [DataContract]
    public class AttachmentResponseContract
    {
        [DataMember]
        public AttachmentItemTypeContract AttachmentType { get; set; }

        [DataMember]
        public int AttachmentFileID { get; set; }

        [DataMember]
        public long AttachmentFileSize { get; set; }

        [DataMember]
        public long ChunkIndex { get; set; }

        [DataMember]
        public int ChunkSize { get; set; }

        /// <summary>
        /// DataContractSerializer writes a byte array as a single base64 element, not as one
        /// element per byte.
        /// </summary>
        [DataMember]
        public byte[] ChunkData { get; set; }

        [DataMember]
        public AttachmentResponseCodeContract ResponseCode { get; set; }
    }
}
