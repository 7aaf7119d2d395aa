/*
 * Two-value serializable enum used as ObjectType on register entries: Category or Item.
 */
using System.Runtime.Serialization;

namespace OfflineAudit.DataContracts.AuditService
{
    [DataContract]
    public enum RiskRegisterObjectTypeContract
    {
        [EnumMember]
        Category,

        [EnumMember]
        Item
    }
}
