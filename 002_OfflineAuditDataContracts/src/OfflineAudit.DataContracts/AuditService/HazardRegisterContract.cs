/*
 * Data contract for a hazard register entry. Every IRiskRegisterContract member is a DataMember,
 * so DataContractSerializer carries all four, with ParentID allowed to be null.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AuditService
{
    [DataContract]
    public class HazardRegisterContract : IRiskRegisterContract
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public RiskRegisterObjectTypeContract ObjectType { get; set; }

        [DataMember]
        public int? ParentID { get; set; }
    }
}
