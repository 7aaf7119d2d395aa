/*
 * Builds one audit holding a two-question checklist and serializes it to memory with
 * DataContractSerializer. It echoes the XML to standard output, then reads the audit back from the
 * same stream and prints its title and question count.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using OfflineAudit.DataContracts.BusinessObjects;

namespace OfflineAuditExample
{
    public static class Program
    {
        public static void Main()
        {
            var audit = new AuditContract
            {
                ID = 1,
                Title = "Warehouse safety audit",
                CheckLists = new[]
                {
                    new AuditChecklistContract
                    {
                        ID = 1,
                        Title = "Fire safety",
                        Questions = new[]
                        {
                            new AuditChecklistQuestionContract { ID = 1, Number = "1", QuestionText = "Are the exits clear?" },
                            new AuditChecklistQuestionContract { ID = 2, Number = "2", QuestionText = "Are the extinguishers checked?" }
                        }
                    }
                }
            };

            var serializer = new DataContractSerializer(typeof(AuditContract));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, audit);
                // Rewinding is needed, or CopyTo would start at the end and write nothing.
                stream.Position = 0;
                stream.CopyTo(Console.OpenStandardOutput());
                Console.WriteLine();

                // Rewind again, because CopyTo left the position at the end.
                stream.Position = 0;
                var read = (AuditContract)serializer.ReadObject(stream);
                // Sums the questions over all checklists; here that prints 2.
                Console.WriteLine("Read back \"{0}\" with {1} questions", read.Title, read.CheckLists.Sum(c => c.Questions.Count()));
            }
        }
    }
}
