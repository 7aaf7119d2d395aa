/*
 * Reports the outcome of an upload step: whether it succeeded, whether the upload is complete, and
 * the NCsCreated and BrokenRules lists of strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AttachmentService
{
    [DataContract]
    public class AttachmentUploadResponseContract
    {
        [DataMember]
        public bool Successful { get; set; }

        [DataMember]
        public bool Completed { get; set; }

        /// <summary>
        /// Both lists are null rather than empty when the sender leaves them out, so check for null
        /// before enumerating.
        /// </summary>
        [DataMember]
        public IEnumerable<string> NCsCreated { get; set; }

        [DataMember]
        public IEnumerable<string> BrokenRules { get; set; }
    }
}
