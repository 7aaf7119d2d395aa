/*
 * Carries one audit as a single object graph. It holds the audit's identity and checkout
 * identifier, scheduled, actual and baseline dates and durations, status and person IDs, and its
 * scope items, auditors, auditees, notes, checklists and attachments. It also holds three kinds of
 * findings and many lists of reference objects, such as areas of standard, statuses, people,
 * departments, risks and registers. HistoricalAudits nests further AuditContract objects, so one
 * instance can contain other audits with all of their own collections. Every member is a
 * DataMember, so the serializer writes the whole graph in one message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OfflineAudit.DataContracts.AuditService;

namespace OfflineAudit.DataContracts.BusinessObjects
{
    [DataContract]
    public class AuditContract
    {
        /// <summary>
        /// No DataMember sets Order, so members are written in alphabetical order. Moving these
        /// lines around does not change the serialized form, but renaming a member does.
        /// </summary>
        [DataMember]
        public string CheckoutIdentifier { get; set; }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int? AuditCategoryID { get; set; }

        [DataMember]
        public string AuditCategoryName { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string TitleSource { get; set; }

        [DataMember]
        public int? LeadAuditorPersonID { get; set; }

        /// <summary>
        /// Scheduled, actual and baseline periods each have a start, an end, a duration and a
        /// duration unit ID. All the scheduled and actual members are nullable.
        /// </summary>
        [DataMember]
        public DateTime? ScheduledStartDate { get; set; }

        [DataMember]
        public DateTime? ScheduledEndDate { get; set; }

        [DataMember]
        public int? ScheduledDuration { get; set; }

        [DataMember]
        public int? ScheduledDurationUnitID { get; set; }

        [DataMember]
        public DateTime? ActualStartDate { get; set; }

        [DataMember]
        public DateTime? ActualEndDate { get; set; }

        [DataMember]
        public int? ActualDuration { get; set; }

        [DataMember]
        public int? ActualDurationUnitID { get; set; }

        [DataMember]
        public DateTime? ClosedDate { get; set; }

        [DataMember]
        public int? UserDefinedField1ID { get; set; }

        [DataMember]
        public int? UserDefinedField2ID { get; set; }

        [DataMember]
        public string Overview { get; set; }

        [DataMember]
        public int? CreatedByPersonID { get; set; }

        [DataMember]
        public DateTime? BaselineStartDate { get; set; }

        [DataMember]
        public DateTime? BaselineEndDate { get; set; }

        /// <summary>
        /// BaselineDuration and BaselineDurationUnitID are plain ints, unlike the other durations,
        /// so a missing value arrives as 0 and not as null.
        /// </summary>
        [DataMember]
        public int BaselineDuration { get; set; }

        [DataMember]
        public int BaselineDurationUnitID { get; set; }

        [DataMember]
        public int? ClosedByPersonID { get; set; }

        /// <summary>
        /// StatusID is a nullable int, while AuditStatusReference below carries a single
        /// AuditStatusContract object.
        /// </summary>
        [DataMember]
        public int? StatusID { get; set; }

        [DataMember]
        public string SeriesInfo { get; set; }

        [DataMember]
        public DateTime? AgreedOnDate { get; set; }

        [DataMember]
        public DateTime? FindingsCompleteDate { get; set; }

        [DataMember]
        public int? AgreedByPersonID { get; set; }

        [DataMember]
        public DateTime? TargetDate { get; set; }

        [DataMember]
        public bool ScheduleConfirmed { get; set; }

        /// <summary>
        /// MainScopeItemType is a ScopeItemTypeContract from the AuditService namespace and sits
        /// next to a nullable MainScopeItemID. ScopeItems holds the full list of scope items.
        /// </summary>
        [DataMember]
        public ScopeItemTypeContract MainScopeItemType { get; set; }

        [DataMember]
        public int? MainScopeItemID { get; set; }

        /// <summary>
        /// Like every collection here, ScopeItems is null, not empty, when the sender leaves it
        /// out, because the serializer assigns no default list.
        /// </summary>
        [DataMember]
        public IEnumerable<AuditScopeItemContract> ScopeItems { get; set; }

        [DataMember]
        public IEnumerable<AuditorContract> Auditors { get; set; }

        [DataMember]
        public IEnumerable<AuditeeContract> Auditees { get; set; }

        [DataMember]
        public IEnumerable<AuditNoteContract> Notes { get; set; }

        [DataMember]
        public IEnumerable<AuditChecklistContract> CheckLists { get; set; }

        [DataMember]
        public IEnumerable<AuditAttachmentContract> Attachments { get; set; }

        /// <summary>
        /// Each nested audit is a full AuditContract, so its own HistoricalAudits and reference
        /// lists are serialized too. A deep or large history makes the message grow accordingly.
        /// </summary>
        [DataMember]
        public IEnumerable<AuditContract> HistoricalAudits { get; set; }

        /// <summary>
        /// A plain bool, so it reads false when the sender omits it.
        /// </summary>
        [DataMember]
        public bool RaiseFindingAsOccurrenceIncident { get; set; }

        /// <summary>
        /// Findings are split into three separately typed lists: incident, observation and
        /// occurrence incident.
        /// </summary>
        [DataMember]
        public IEnumerable<AuditIncidentFindingContract> IncidentFindings { get; set; }

        [DataMember]
        public IEnumerable<AuditObservationFindingContract> ObservationFindings { get; set; }

        [DataMember]
        public IEnumerable<AuditOccurrenceIncidentFindingContract> OccurrenceIncidentFindings { get; set; }

        /// <summary>
        /// From here down, each member carries one kind of reference object. AuditStatusReference
        /// is the only one that is a single object rather than a list.
        /// </summary>
        [DataMember]
        public IEnumerable<AreaOfStandardContract> AreaOfStandardReferences { get; set; }

        [DataMember]
        public AuditStatusContract AuditStatusReference { get; set; }

        [DataMember]
        public IEnumerable<CustomerContract> CustomerReferences { get; set; }

        [DataMember]
        public IEnumerable<DepartmentContract> DepartmentReferences { get; set; }

        [DataMember]
        public IEnumerable<DocumentContract> DocumentReferences { get; set; }

        [DataMember]
        public IEnumerable<FaultCategoryContract> FaultCategoryReferences { get; set; }

        [DataMember]
        public IEnumerable<NonConformanceSourceTypeContract> NonConformanceSourceTypeReferences { get; set; }

        [DataMember]
        public IEnumerable<NonConformanceStatusContract> NonConformanceStatusReferences { get; set; }

        [DataMember]
        public IEnumerable<ResolutionContract> ResolutionReferences { get; set; }

        [DataMember]
        public IEnumerable<RootCauseContract> RootCauseReferences { get; set; }

        [DataMember]
        public IEnumerable<SeverityContract> SeverityReferences { get; set; }

        [DataMember]
        public IEnumerable<OtherSubjectContract> OtherSubjectReferences { get; set; }

        [DataMember]
        public IEnumerable<PersonContract> PersonReferences { get; set; }

        [DataMember]
        public IEnumerable<ProcessContract> ProcessReferences { get; set; }

        [DataMember]
        public IEnumerable<ProductServiceContract> ProductServiceReferences { get; set; }

        [DataMember]
        public IEnumerable<SupplierContract> SupplierReferences { get; set; }

        [DataMember]
        public IEnumerable<AuditUserDefinedField1Contract> UserDefinedField1References { get; set; }

        [DataMember]
        public IEnumerable<AuditUserDefinedField2Contract> UserDefinedField2References { get; set; }

        /// <summary>
        /// RiskReferences, HazardRegisterReferences and AssetRegisterReferences each use a
        /// different type. AssetRegisterContract implements IRiskRegisterContract.
        /// </summary>
        [DataMember]
        public IEnumerable<RiskContract> RiskReferences { get; set; }

        [DataMember]
        public IEnumerable<HazardRegisterContract> HazardRegisterReferences { get; set; }

        [DataMember]
        public IEnumerable<AssetRegisterContract> AssetRegisterReferences { get; set; }

        /// <summary>
        /// Each SecondaryResponseContract entry has an ID, a name and an optional parent ID.
        /// </summary>
        [DataMember]
        public IEnumerable<SecondaryResponseContract> SecondaryResponseReferences { get; set; }
    }
}
