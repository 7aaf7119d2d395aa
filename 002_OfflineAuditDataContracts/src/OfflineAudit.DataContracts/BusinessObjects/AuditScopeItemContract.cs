/*
 * Identifies a scope item by its kind and numeric ID; ItemType defaults to AreaOfStandard.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditScopeItemContract
    {
        [DataMember]
        public ScopeItemTypeContract ItemType { get; set; }

        [DataMember]
        public int ItemID { get; set; }
    }
}
