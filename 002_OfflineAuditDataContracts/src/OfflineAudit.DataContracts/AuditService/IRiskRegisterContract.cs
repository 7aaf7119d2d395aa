/*
 * Shared shape of HazardRegisterContract and RiskContract: ID, name, object type and an optional
 * parent.
 */
namespace OfflineAudit.DataContracts.AuditService
{
    public interface IRiskRegisterContract
    {
        int ID { get; set; }

        string Name { get; set; }

        RiskRegisterObjectTypeContract ObjectType { get; set; }

        int? ParentID { get; set; }
    }
}
