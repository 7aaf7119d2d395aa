/*
 * Kinds of subject an audit scope can cover; AuditScopeItemContract pairs one kind with an item
 * ID, and zero, the default, is AreaOfStandard.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public enum ScopeItemTypeContract
    {
        [EnumMember]
        AreaOfStandard,

        [EnumMember]
        Department,

        [EnumMember]
        Document,

        [EnumMember]
        Process,

        [EnumMember]
        Supplier,

        [EnumMember]
        ProductService,

        [EnumMember]
        OtherSubject
    }
}
