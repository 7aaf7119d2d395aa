/*
 * Round-trip tests for the offline audit data contracts. Each value is written with
 * DataContractSerializer, read back, and written again, and the two XML byte arrays must match, so
 * a member that is lost or changed on the way fails the test. One test builds a fully nested
 * checked-out audit and a checklist template. The other covers the attachment request, response
 * and upload contracts, with chunk data as byte arrays and as strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using OfflineAudit.DataContracts.AttachmentService;
using OfflineAudit.DataContracts.AuditService;
using OfflineAudit.DataContracts.BusinessObjects;
using Xunit;

namespace Program.Tests
{
    public class OfflineAuditContractTests
    {
        /// <summary>
        /// Returns the deserialized copy. The assertions made in between check the whole object
        /// graph, so callers only need to spot-check the members they care about.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // ToArray copies the whole buffer whatever the current position is, so the first
                // XML is captured before the stream is rewound.
                var xml = stream.ToArray();
                // WriteObject leaves the position at the end of the stream. Without rewinding,
                // ReadObject would start at the end and find no data.
                stream.Position = 0;
                var result = (T)serializer.ReadObject(stream);
                using (var again = new MemoryStream())
                {
                    serializer.WriteObject(again, result);
                    // Byte equality means that writing the result again produced the same XML, so
                    // every member written the first time was read back with the same value.
                    Assert.Equal(xml, again.ToArray());
                }
                return result;
            }
        }

        [Fact]
        public void CheckedOutAuditAndTemplateComeBackWhole()
        {
            // Each collection set here holds exactly one element, so the reads below can use
            // Single() and fail if an element is dropped or duplicated.
            var audit = new AuditContract
            {
                CheckoutIdentifier = "co-1",
                ID = 7,
                Title = "Site audit",
                ScheduledStartDate = new DateTime(2026, 12, 1),
                MainScopeItemType = ScopeItemTypeContract.Department,
                MainScopeItemID = 3,
                ScopeItems = new[] { new AuditScopeItemContract { ItemType = ScopeItemTypeContract.Supplier, ItemID = 9 } },
                Auditors = new[] { new AuditorContract { PersonID = 1, Note = "lead" } },
                Auditees = new[] { new AuditeeContract { PersonID = 2, Note = "manager" } },
                Notes = new[] { new AuditNoteContract { ID = 4, Note = "n", CreatedByPersonID = 1, CreatedDate = new DateTime(2026, 12, 2) } },
                CheckLists = new[]
                {
                    new AuditChecklistContract
                    {
                        ID = 5,
                        Title = "Safety",
                        Questions = new[]
                        {
                            new AuditChecklistQuestionContract
                            {
                                // The question gets ID 6, the same number the incident finding
                                // below uses as its ChecklistQuestionID.
                                ID = 6,
                                QuestionText = "Exits clear?",
                                PredefinedResult = ChecklistQuestionPredefinedResponseContract.Partial,
                                AuditorActions = new[] { new AuditChecklistQuestionAuditorActionContract { ID = 1, Action = "Check", IsChecked = true } },
                                AreaOfStandards = new[] { new AuditChecklistQuestionAreaOfStandardContract { AreaOfStandardID = 2, StandardName = "ISO 9001" } }
                            }
                        }
                    }
                },
                Attachments = new[]
                {
                    new AuditAttachmentContract
                    {
                        ID = 8,
                        Name = "Photos",
                        Items = new[] { new AuditAttachmentItemContract { ID = 1, Type = AttachmentTypeContract.Link, Url = "docs/exit.png" } }
                    }
                },
                IncidentFindings = new[] { new AuditIncidentFindingContract { ID = 1, ChecklistQuestionID = 6, Details = "blocked", SourceTypeID = 2, SeverityID = 3 } },
                ObservationFindings = new[] { new AuditObservationFindingContract { ID = 2, Details = "seen" } },
                OccurrenceIncidentFindings = new[] { new AuditOccurrenceIncidentFindingContract { ID = 3, RiskAssessmentID = 4 } },
                DepartmentReferences = new[] { new DepartmentContract { ID = 3, Name = "Sales", ParentID = 1 } },
                RiskReferences = new[] { new RiskContract { ID = 1, Name = "Fire", ObjectType = RiskRegisterObjectTypeContract.Item } }
            };

            // Every nested contract in the audit passes through the byte comparison inside
            // RoundTrip.
            var read = RoundTrip(audit);

            // These checks reach one member at each nesting level: scope items, auditors,
            // checklist questions and their actions and standards, attachment items, findings, and
            // references.
            Assert.Equal("Site audit", read.Title);
            Assert.Equal(ScopeItemTypeContract.Supplier, read.ScopeItems.Single().ItemType);
            Assert.Equal("lead", read.Auditors.Single().Note);
            var question = read.CheckLists.Single().Questions.Single();
            Assert.Equal(ChecklistQuestionPredefinedResponseContract.Partial, question.PredefinedResult);
            Assert.True(question.AuditorActions.Single().IsChecked);
            Assert.Equal("ISO 9001", question.AreaOfStandards.Single().StandardName);
            Assert.Equal(AttachmentTypeContract.Link, read.Attachments.Single().Items.Single().Type);
            // SeverityID is nullable, so this also confirms that a set value does not come back as
            // null.
            Assert.Equal(3, read.IncidentFindings.Single().SeverityID);
            Assert.Equal(4, read.OccurrenceIncidentFindings.Single().RiskAssessmentID);
            Assert.Equal(1, read.DepartmentReferences.Single().ParentID);
            // RiskReferences holds RiskContract objects, so this exercises the
            // IRiskRegisterContract shape and the RiskRegisterObjectTypeContract enum.
            Assert.Equal(RiskRegisterObjectTypeContract.Item, read.RiskReferences.Single().ObjectType);

            // The template uses different contract types, so it gets its own serializer and byte
            // comparison.
            var template = RoundTrip(new AuditChecklistTemplateContract
            {
                Name = "Safety",
                Questions = new[] { new AuditChecklistTemplateQuestionContract { QuestionText = "Exits clear?", RaiseNCOnNoResponse = true, NoResponseNCSeverityID = 2 } }.ToList()
            });
            // Checks that the no-response severity set on the template question survives the round
            // trip.
            Assert.Equal(2, template.Questions.Single().NoResponseNCSeverityID);
        }

        [Fact]
        public void AttachmentChunksComeBackWhole()
        {
            // An enum value plus three int chunk fields, which sets the position in the requested
            // file.
            var request = RoundTrip(new AttachmentRequestContract { AttachmentType = AttachmentItemTypeContract.DocumentRevision, AttachmentFileID = 3, ChunkIndex = 2, ChunkSize = 4 });
            Assert.Equal(AttachmentItemTypeContract.DocumentRevision, request.AttachmentType);

            // A byte[] ChunkData must come back with the same four bytes.
            var response = RoundTrip(new AttachmentResponseContract { AttachmentFileID = 3, AttachmentFileSize = 10, ChunkData = new byte[] { 1, 2, 3, 4 }, ResponseCode = AttachmentResponseCodeContract.Success });
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, response.ChunkData);

            // Here ChunkData is a string and is expected back unchanged, together with a
            // non-success response code.
            var data = RoundTrip(new AttachmentDataResponseContract { ChunkData = "AQIDBA==", ResponseCode = AttachmentResponseCodeContract.NotFound });
            Assert.Equal(AttachmentResponseCodeContract.NotFound, data.ResponseCode);

            // A fresh Guid each run, so the check does not depend on any fixed value.
            var ticket = Guid.NewGuid();
            var upload = RoundTrip(new AttachmentUploadRequestContract { UploadTicket = ticket, AttachmentID = 8, ChunkData = new byte[] { 5 } });
            Assert.Equal(ticket, upload.UploadTicket);

            // Upload data carries its chunk as a string, and the same ticket is reused.
            var uploadData = RoundTrip(new AttachmentUploadDataRequestContract { UploadTicket = ticket, AttachmentItemID = 1, ChunkData = "BQ==" });
            Assert.Equal("BQ==", uploadData.ChunkData);

            // BrokenRules is an empty array. The byte comparison inside RoundTrip therefore also
            // covers how an empty array is written both times.
            var uploaded = RoundTrip(new AttachmentUploadResponseContract { Successful = true, Completed = true, NCsCreated = new[] { "NC-1" }, BrokenRules = new string[0] });
            Assert.Equal("NC-1", uploaded.NCsCreated.Single());
        }
    }
}
