/*
 * Integration tests that run against a live database opened with SqlConnection, using the
 * connection string from BACCHUS_CONNECTION. xUnit creates a new instance for each test, so the
 * constructor reseeds the same rows before every test. Each test then loads the static
 * BacchusMetadata instance through Init and checks, against the seeded IDs, table and column
 * aliases, custom fields, custom lists, reference counts and query translation. Edits made by
 * AddEdit calls change that shared instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alsavia.SQL.Bacchus;
using Alsavia.SQL.Elements;
using Alsavia.SQL.Elements.Terms;
using Alsavia.SQL.Metadata;
using Xunit;

namespace Program.Tests
{
  public class BacchusTests
  {
    /// <summary>
    /// Read once per run, so the seed, the metadata load and every query all hit the same database.
    /// </summary>
    private static readonly string mConnectionString = Environment.GetEnvironmentVariable("BACCHUS_CONNECTION");

    /// <summary>
    /// Rows are cleared with UIElement before zFieldCategory, ActivityDefinition before Department,
    /// and PersonNote and PersonRelatedPerson before Person, then inserted again. The assertions
    /// below depend on these exact IDs, labels and department path strings.
    /// </summary>
    private const string Seed = @"
DELETE FROM ""UIElement""; DELETE FROM ""zFieldCategory""; DELETE FROM ""ListRegister""; DELETE FROM ""AuditScopeItem"";
DELETE FROM ""ActivityDefinition""; DELETE FROM ""Department""; DELETE FROM ""PersonNote""; DELETE FROM ""PersonRelatedPerson""; DELETE FROM ""Person"";
INSERT INTO ""zFieldCategory"" VALUES (1, 'General', true);
INSERT INTO ""ListRegister"" (""ID"", ""SearchableColumns"") VALUES (1, 'Phone'), (7, 'Name,Code,Colour');
INSERT INTO ""UIElement"" (""ID"", ""FieldCategoryID"", ""ElementName"", ""DataType"", ""DefaultLabel"", ""ListID"", ""IsMultiSelect"",
  ""IsConfidential"", ""IsSummaryField"", ""IsMatchingField"", ""OfficeUseOnly"", ""Archived"") VALUES
  (1, 1, 'f1', 'string', 'Notes', NULL, false, true, false, false, false, false),
  (2, 1, 'f2', 'list-reference', 'Witness', 1, false, false, false, false, false, false),
  (3, NULL, 'f3', 'list-reference', 'Colours', 7, true, false, false, false, false, true);
INSERT INTO ""Department"" VALUES (1, 'Head office', '\1'), (2, 'Sales', '\1\2'), (3, 'Export', '\1\2\3'), (4, 'Plant', '\4'),
  (5, 'Odd_', '\1_'), (6, 'Other', '\1a');
INSERT INTO ""ActivityDefinition"" VALUES (1, 2, NULL), (2, 3, NULL), (3, 4, NULL), (4, 6, NULL);
INSERT INTO ""AuditScopeItem"" VALUES (1, 4);
INSERT INTO ""Person"" (""ID"", ""Name"") VALUES (1, 'Ann'), (2, 'Bob'), (3, 'Cy');
INSERT INTO ""PersonNote"" VALUES (1, 1), (2, 1), (3, 2);
INSERT INTO ""PersonRelatedPerson"" VALUES (1, 2);";

    public BacchusTests()
    {
      // The whole Seed batch runs as one command, and the using block closes the connection before
      // the test body starts.
      using (var connection = new SqlConnection(mConnectionString))
      {
        connection.Open();
        var command = connection.CreateCommand();
        command.CommandText = Seed;
        command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Calls BacchusMetadata.Init again on every use and asserts that it returned true, so each
    /// test works from metadata loaded with the options given here.
    /// </summary>
    private static BacchusMetadata Init(MetadataOptions metadataOptions = MetadataOptions.None)
    {
      Assert.True(BacchusMetadata.Init(mConnectionString, metadataOptions));
      return BacchusMetadata.Instance;
    }

    [Fact]
    public void InitLoadsTablesUnderTheirKeys()
    {
      var tables = Init().Tables;

      // Tables are keyed by entity name: the zFieldCategory table is reached only as
      // FieldCategory.
      Assert.Equal("FieldCategory", tables["FieldCategory"].EntityName);
      Assert.False(tables.ContainsKey("zFieldCategory"));
      Assert.Equal("CustomerCompliment", tables["CustomerCompliment"].EntityName);
      // Alias keys resolve to the same Table object, which is why Assert.Same is used rather than
      // equality.
      Assert.Same(tables["PersonTrainingEvent"], tables["Attendee"]);
      Assert.Same(tables["Person"], tables["UserAccount"]);
      // The key Email resolves to the column named EMail1, and that is the same object as the one
      // under Email1.
      Assert.Equal("EMail1", tables["Person"]["Email"].ColumnName);
      Assert.Same(tables["Person"]["Email1"], tables["Person"]["Email"]);
      // Alias keys make Columns.Values hold some Column objects more than once, so Distinct is
      // needed to count the 14 separate columns.
      Assert.Equal(14, tables["ROAuditLogEntry"].Columns.Values.Distinct().Count());
      Assert.Same(tables["ActivityOutcome"], tables["ActivityItem"]["OutcomeID"].ReferenceTable);
      var scope = tables["AuditScopeItem"];
      // The tuple compare shows that the DepartmentID key resolves to the column named ItemID,
      // with the same SqlType.
      Assert.Equal(("ItemID", scope["ItemID"].SqlType), (scope["DepartmentID"].ColumnName, scope["DepartmentID"].SqlType));
      Assert.True(tables["Occurrence"].Columns.ContainsKey("f1"));

      // Init reports an unreachable database by returning false, not by throwing.
      Assert.False(BacchusMetadata.Init(mConnectionString + ";Database=no_such_database"));
      // With UserInterfaceOnly, the seeded UIElement row f1 does not become an Occurrence column.
      Assert.False(Init(MetadataOptions.UserInterfaceOnly).Tables["Occurrence"].Columns.ContainsKey("f1"));
    }

    [Fact]
    public void CustomFieldsBecomeOccurrenceColumns()
    {
      var metadata = Init();
      var occurrence = metadata.Tables["Occurrence"];

      var notes = occurrence["f1"];
      // UIElement 1 (f1, type string, category 1 General, confidential) becomes an Occurrence
      // column under ReportDataXml.
      Assert.Equal("ReportDataXml", notes.ParentKey);
      Assert.Equal(("General", "Notes", true, DataKind.XmlNVarChar, "nvarchar(max)"),
        (notes.Category, notes.Caption, notes.IsConfidential, notes.DataKind, notes.SqlType));
      Assert.Null(notes.ReferenceTable);

      var witness = occurrence["f2"];
      // f2 is a list-reference on ListID 1 and not multi-select; it maps to ReferenceListItem kind
      // and points at the Person table.
      Assert.Equal((DataKind.ReferenceListItem, "nvarchar(max)"), (witness.DataKind, witness.SqlType));
      Assert.Same(metadata.Tables["Person"], witness.ReferenceTable);

      var colours = occurrence["f3"];
      // f3 is on ListID 7 and is multi-select, giving CustomListItems with ReferenceListItem as
      // its reference table.
      Assert.Equal((DataKind.CustomListItems, true, true), (colours.DataKind, colours.IsMultiSelect, colours.Archived));
      Assert.Same(metadata.Tables["ReferenceListItem"], colours.ReferenceTable);

      // New key f4 with type boolean becomes a bit column. The third flag argument, true here,
      // lands in IsSummaryField.
      metadata.AddEditXmlColumn("f4", "boolean", "General", "Done", false, false, true, false, false, false, null, 0);
      Assert.Equal((DataKind.Boolean, "bit", true), (occurrence["f4"].DataKind, occurrence["f4"].SqlType, occurrence["f4"].IsSummaryField));

      // Calling it for an existing key edits that Column in place, so earlier references see the
      // change. f2 now on list 7 and not multi-select gives CustomListItem with int, while f3
      // above, multi-select, gave CustomListItems with nvarchar(max).
      metadata.AddEditXmlColumn("f2", "list-reference", "General", "Item", false, false, false, false, false, false, null, 7);
      Assert.Same(witness, occurrence["f2"]);
      Assert.Equal((DataKind.CustomListItem, "int", "Item"), (witness.DataKind, witness.SqlType, witness.Caption));
      Assert.Same(metadata.Tables["ReferenceListItem"], witness.ReferenceTable);
    }

    [Fact]
    public void CustomListsBecomeReferenceListItemColumns()
    {
      var metadata = Init();
      var items = metadata.Tables["ReferenceListItem"];

      // ListRegister 7 lists Name,Code,Colour. Code and Colour become columns under
      // AdditionalColumns, while Name stays a column with no ParentKey.
      Assert.Equal("AdditionalColumns", items["Code"].ParentKey);
      Assert.Equal("nvarchar(max)", items["Colour"].SqlType);
      Assert.Null(items["Name"].ParentKey);
      // ListRegister 1 (Phone), the list f2 ties to Person, adds no column here.
      Assert.False(items.Columns.ContainsKey("Phone"));

      // List 8 adds Size with Size as its CaptionOverride. The existing Name column is left
      // without a ParentKey.
      metadata.AddEditCustomList(8, new[] { "Size", "Name" });
      Assert.Equal("Size", items["Size"].CaptionOverride);
      Assert.Null(items["Name"].ParentKey);
    }

    [Fact]
    public void DeleteOccurrenceModuleRemovesItsTables()
    {
      var metadata = Init();

      metadata.DeleteOccurrenceModule();

      // The predicate form passes only if no remaining key equals any of the five names.
      Assert.DoesNotContain(metadata.Tables.Keys, new[] { "Occurrence", "UIElement", "FieldCategory", "ListRegister", "ReferenceListItem" }.Contains);
      Assert.True(metadata.Tables.ContainsKey("Person"));
    }

    [Fact]
    public void ReferenceCountsCountRowsPerReferencingColumn()
    {
      var metadata = Init();

      // For persons 1 and 2, the second values in the PersonNote rows (1, 1, 2) all match, giving
      // 3. The single PersonRelatedPerson row gives 1. Results are keyed as Table.Column.
      var counts = metadata.GetReferenceCounts(mConnectionString, "Person", 1, 2);

      Assert.Equal(2, counts.Count);
      Assert.Equal(3, counts["PersonNote.CreatedByPersonID"]);
      Assert.Equal(1, counts["PersonRelatedPerson.RelatedPersonID"]);
      // UserAccount resolves to Person. Only the row (3, 2) points at person 2, so the count is 1.
      Assert.Equal(1, metadata.GetReferenceCounts(mConnectionString, "UserAccount", 2)["PersonNote.CreatedByPersonID"]);
      // Person 3, Cy, is referenced by no seeded PersonNote or PersonRelatedPerson row.
      Assert.False(metadata.GetHasReferences(mConnectionString, "Person", 3));
    }

    /// <summary>
    /// Returns the first column of each row as text, sorted so that assertions do not depend on row
    /// order.
    /// </summary>
    private static string[] Names(SelectQuery query)
    {
      return query.GetDataTable(mConnectionString).Rows.Cast<DataRow>().Select(x => x[0].ToString()).OrderBy(x => x).ToArray();
    }

    [Fact]
    public void QueryBuilderTranslatesTokensAndWritesWithin()
    {
      Init();
      var builder = new BacchusQueryBuilder(2, 2);

      var query = new SelectQuery(builder);
      query.SelectPath("ActivityDefinition.DepartmentID.Name");
      // The builder writes the token -4 as 2, so Equal selects department 2, Sales.
      query.Where = new Expression(query["ActivityDefinition.DepartmentID"], Operator.Equal, new Constant { Value = -4 });
      Assert.Contains("= 2", query.ToString());
      Assert.Equal(new[] { "Sales" }, Names(query));

      // Within matches by path prefix using LIKE. The departments linked from ActivityDefinition
      // are 2, 3, 4 and 6, and only 2 (\1\2) and 3 (\1\2\3) start with department 2's path.
      query.Where = new Expression(query["ActivityDefinition.DepartmentID"], Operator.Within, new Constant { Value = -4 });
      Assert.Contains("LIKE", query.ToString());
      Assert.Equal(new[] { "Export", "Sales" }, Names(query));

      // Department 5 has path \1_, and no linked department path starts with it. Department 6
      // (\1a) differs from that path only at the underscore, and the expected result is empty.
      query.Where = new Expression(query["ActivityDefinition.DepartmentID"], Operator.Within, new Constant { Value = 5 });
      Assert.Empty(Names(query));

      var notes = new SelectQuery(builder);
      notes.SelectPath("PersonNote.CreatedByPersonID.Name");
      // Only the PersonNote row whose CreatedByPersonID is 2 leads to Bob, so the builder resolves
      // -3 to person 2.
      notes.Where = new Expression(notes["PersonNote.CreatedByPersonID"], Operator.Equal, new Constant { Value = -3 });
      Assert.Equal(new[] { "Bob" }, Names(notes));

      var scope = new SelectQuery(builder);
      scope.SelectPath("AuditScopeItem.DepartmentID.Name");
      // With no Where, the single AuditScopeItem row (1, 4) is followed through the DepartmentID
      // alias of ItemID to department 4, Plant.
      Assert.Equal(new[] { "Plant" }, Names(scope));
    }
  }
}
