/*
 * Department ID and name plus a nullable ParentID; all three are serialized as data members.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class DepartmentContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int? ParentID { get; set; }
    }
}
