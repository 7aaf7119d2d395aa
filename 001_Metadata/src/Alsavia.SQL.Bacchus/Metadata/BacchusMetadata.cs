/*
 * Builds and adjusts the table and column metadata for one database schema, held in a single
 * shared instance. The static Init methods open a connection and hand it to InitTables, and the
 * protected overrides here adjust keys, property names, foreign keys and columns on top of the
 * base metadata. Occurrence columns stored inside ReportDataXml are built from UIElement rows.
 * ReferenceListItem columns stored inside AdditionalColumns come from each ListRegister's
 * searchable columns. UpdateForeignKey links lookup columns to an entity chosen by list ID.
 * Reference counts are read by running the union query from GetUnionRefCheck and turning its rows
 * into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Alsavia.SQL.Elements.Terms;
using Alsavia.SQL.Metadata;
using AlsaviaQuality.Utilities;

namespace Alsavia.SQL.Bacchus
{
  public class BacchusMetadata : MetadataBase
  {
    /// <summary>
    /// Created on the first read of Instance and then reused, so every static Init call fills the
    /// same metadata object.
    /// </summary>
    private static BacchusMetadata mInstance;

    /// <summary>
    /// Works out the DataKind from the element's type string, list ID and multi-select flag, then
    /// uses the DataKind overload; for example "list" with isMultiSelect false becomes EnumValue.
    /// </summary>
    public void AddEditXmlColumn(string elementName, string dataType, string category, string caption,
      bool isMultiSelect, bool isConfidential, bool isSummaryField, bool isMatchingField, bool officeUseOnly,
      bool archived, string listItems, int listID)
    {
      AddEditXmlColumn(elementName, DataKindHelper.GetElementDataKind(dataType, listID, isMultiSelect),
        category, caption, isMultiSelect, isConfidential, isSummaryField, isMatchingField, officeUseOnly,
        archived, listItems, listID);
    }
    
    /// <summary>
    /// Columns are keyed by elementName in the Occurrence table, so calling this again with the
    /// same name updates the existing column in place instead of adding a second one.
    /// </summary>
    public void AddEditXmlColumn(string elementName, DataKind dataKind, string category, string caption,
      bool isMultiSelect, bool isConfidential, bool isSummaryField, bool isMatchingField, bool officeUseOnly,
      bool archived, string listItems, int listID)
    {
      var table = Tables["Occurrence"];
      var exists = table.Columns.ContainsKey(elementName);
      var column = exists ? table[elementName] : table.AddNewColumn(elementName);
      column.ParentKey = "ReportDataXml";
      column.DataKind = dataKind;

      // ReferenceListItem is forced to nvarchar, and any plain nvarchar is widened; for example
      // ReferenceListItem gives "nvarchar" and then "nvarchar(max)", while other kinds keep what
      // Utils.ToSqlType returns unless that is exactly "nvarchar".
      var sqlType = dataKind == DataKind.ReferenceListItem ? "nvarchar" : Utils.ToSqlType(dataKind);
      if (sqlType == "nvarchar")
      {
        sqlType = "nvarchar(max)";
      }
      
      column.SqlType = sqlType;
      column.Category = category;
      column.Caption = caption;
      column.IsMultiSelect = isMultiSelect;
      column.IsConfidential = isConfidential;
      column.IsSummaryField = isSummaryField;
      column.IsMatchingField = isMatchingField;
      column.OfficeUseOnly = officeUseOnly;
      column.Archived = archived;
      column.ListItems = listItems;
      column.ListID = listID;

      // This must run after DataKind and ListID are set, because UpdateForeignKey reads both to
      // decide whether to add a foreign key.
      UpdateForeignKey(column);
    }
    
    /// <summary>
    /// Adds the list's searchable columns to ReferenceListItem using the same filtering as loading
    /// from ListRegister: lists 1 to 6, "Name" and columns already present are skipped.
    /// </summary>
    public void AddEditCustomList(int id, IList<string> searchableColumns)
    {
      InitListRegister(id, searchableColumns);
    }

    public void DeleteOccurrenceModule()
    {
      string[] keysToRemove =
      {
        "ClassificationItem",
        "ClassificationItemReportType",
        "ClassificationListType",
        "DefaultAction",
        "FieldCategory",
        "ListRegister",
        "MatrixCell",
        "MatrixResult",
        "MatrixXValue",
        "MatrixYValue",
        "Occurrence",
        "OccurrenceAnalysisFolder",
        "OccurrenceAnalysisFolderPublishedToItem",
        "OccurrenceAnalysisSettings",
        "OccurrenceAttachment",
        "OccurrenceAttachmentItem",
        "OccurrenceIncident",
        "OccurrenceIncidentAction",
        "OccurrenceIncidentAttachment",
        "OccurrenceIncidentAttachmentItem",
        "OccurrenceIncidentClassification",
        "OccurrenceIncidentCost",
        "OccurrenceIncidentFinding",
        "OccurrenceIncidentFolder",
        "OccurrenceIncidentFolderIncident",
        "OccurrenceIncidentFolderPublishedToItem",
        "OccurrenceIncidentNonConformance",
        "OccurrenceIncidentNote",
        "OccurrenceIncidentNumberSequence",
        "OccurrenceIncidentPriority",
        "OccurrenceIncidentRiskAssessment",
        "OccurrenceIncidentSettings",
        "OccurrenceIncidentStage",
        "OccurrenceIncidentStageAttachment",
        "OccurrenceIncidentStageAttachmentItem",
        "OccurrenceIncidentStageNonConformance",
        "OccurrenceIncidentStageType",
        "OccurrenceIncidentStageWorkflow",
        "OccurrenceIncidentStatus",
        "OccurrenceIncidentTemplate",
        "OccurrenceIncidentUserDefinedField1",
        "OccurrenceIncidentUserDefinedField2",
        "OccurrenceIncidentUserDefinedField3",
        "OccurrenceIncidentUserDefinedField4",
        "OccurrenceNote",
        "OccurrenceNumberSequence",
        "OccurrenceOperationalDataSet",
        "OccurrenceSettings",
        "OccurrenceType",
        "ReferenceListItem",
        "ReportForm",
        "ReportType",
        "RiskAssessmentMatrix",
        "TeamMember",
        "UIElement",
        "Validator"
      };

      // Each listed key is removed from Tables one by one, which drops the occurrence-related
      // tables from this metadata.
      foreach (var keyToRemove in keysToRemove)
      {
        RemoveTableKey(keyToRemove);
      }
    }
    
    /// <summary>
    /// True when any entity in the counts has a reference count above zero; an empty or missing
    /// result gives false.
    /// </summary>
    public bool GetHasReferences(string connectionString, string targetEntityName, params int[] ids)
    {    
      return GetReferenceCounts(connectionString, targetEntityName, ids).Values.Any(x => x > 0);
    }

    /// <summary>
    /// Each result row supplies a name in its first column and a count in its second. A repeated
    /// name makes Dictionary.Add throw, and a null table gives an empty dictionary.
    /// </summary>
    public Dictionary<string, int> GetReferenceCounts(string connectionString, string targetEntityName, params int[] ids)
    {
      var results = new Dictionary<string, int>();
      var table = GetReferencesTable(connectionString, targetEntityName, ids);

      if (table != null)
      {
        foreach (DataRow row in table.Rows)
        {
          results.Add(row[0].ToString(), Convert.ToInt32(row[1]));
        }
      }

      return results;
    }

    private DataTable GetReferencesTable(string connectionString, string targetEntityName, params int[] ids)
    {
      // When GetUnionRefCheck returns null, no query runs and the caller gets a null table.
      var queryReferences = GetUnionRefCheck(targetEntityName, ids);

      return queryReferences != null ? queryReferences.GetDataTable(connectionString) : null;
    }

    public static bool Init(string connectionString)
    {
      return Init(connectionString, MetadataOptions.None);
    }

    /// <summary>
    /// Any exception from opening the connection or loading metadata is swallowed and reported as
    /// false, so true means loading finished. The connection is closed in the finally block and
    /// disposed by the using block.
    /// </summary>
    public static bool Init(string connectionString, MetadataOptions metadataOptions)
    {
      try
      {
        using (var sqlConnection = new SqlConnection(connectionString))
        {
          sqlConnection.Open();
          try { Init(sqlConnection, metadataOptions); }
          finally { sqlConnection.Close(); }
          return true;
        } 
      }
      catch { }
      return false;
    }

    /// <summary>
    /// Expects an already open connection; unlike the string overload, exceptions reach the caller.
    /// </summary>
    public static void Init(SqlConnection sqlConnection, MetadataOptions metadataOptions)
    {
      Instance.InitTables(sqlConnection, metadataOptions);
    }

    private void RemoveTableKey(string tableKey)
    {
      Tables.Remove(tableKey);
    }

    public static BacchusMetadata Instance
    {
      get
      {
        // Creates the instance on first use; later reads return the same object.
        if (mInstance == null)
        {
          mInstance = new BacchusMetadata();
        }

        return mInstance;
      }
    }
    
    /// <summary>
    /// Builds a query over ListRegister that returns ID and SearchableColumns, in that order,
    /// because InitXmlColumns reads them by position as row[0] and row[1].
    /// </summary>
    private static SelectQuery QueryReferenceListItem
    {
      get
      {
        var queryBuilder = new QueryBuilder();
        var tableListRegister = queryBuilder.AddTable("ListRegister",
          "ID",
          "DisplayName",
          "FetchContext",
          "Columns",
          "SearchableColumns"
          );

        tableListRegister.AddPrimaryKey("ID");

        var queryAll = new SelectQuery(queryBuilder);
        queryAll.SelectAs(queryAll["ListRegister.ID"], "ID");
        queryAll.SelectAs(queryAll["ListRegister.SearchableColumns"], "SearchableColumns");

        return queryAll;
      }
    }

    /// <summary>
    /// Selected columns are read by position in InitXmlColumns: 0 ElementName, 1 DataType, 2
    /// Category, 4 DefaultLabel, 5 to 10 the flags, 11 ListItems and 12 ListID. Reordering or
    /// inserting a SelectAs changes which value feeds which argument.
    /// </summary>
    private static SelectQuery QueryUIElements
    {
      get
      {
        var queryBuilder = new QueryBuilder();
        
        var tableFieldCategory = queryBuilder.AddTable("zFieldCategory",
          "ID",
          "Name",
          "IsVisible"
          );

        var tableListRegister = queryBuilder.AddTable("ListRegister",
          "ID",
          "DisplayName",
          "FetchContext",
          "Columns",
          "SearchableColumns"
          );

        var tableUIElement = queryBuilder.AddTable("UIElement",
          "ID",
          "FieldCategoryID",
          "ElementName",
          "FieldName", 
          "DefaultLabel",
          "ControlType",
          "DataType",
          "DefaultValue",
          "ListItems",
          "ListID", 
          "Prefix",
          "Suffix",
          "Tooltip",
          "IsMultiSelect",
          "IsConfidential",
          "IsSummaryField",
          "IsMatchingField",
          "OfficeUseOnly",
          "Archived"
          );

        tableFieldCategory.AddPrimaryKey("ID");
        tableListRegister.AddPrimaryKey("ID");
        tableUIElement.AddPrimaryKey("ID");
        // This key lets the path "UIElement.FieldCategoryID.Name" go through FieldCategoryID to
        // the category's name.
        tableUIElement.AddForeignKey("zFieldCategory", "FieldCategoryID");
        tableUIElement.AddForeignKey("ListRegister", "ListID");

        var queryAll = new SelectQuery(queryBuilder);
        queryAll.SelectAs(queryAll["UIElement.ElementName"], "ElementName (GUID)");
        queryAll.SelectAs(queryAll["UIElement.DataType"], "DataType");
        queryAll.SelectAs(queryAll["UIElement.FieldCategoryID.Name"], "Category");
        queryAll.SelectAs(queryAll["UIElement.FieldName"], "FieldName");
        queryAll.SelectAs(queryAll["UIElement.DefaultLabel"], "DefaultLabel");
        queryAll.SelectAs(queryAll["UIElement.IsMultiSelect"], "IsMultiSelect");
        queryAll.SelectAs(queryAll["UIElement.IsConfidential"], "IsConfidential");
        queryAll.SelectAs(queryAll["UIElement.IsSummaryField"], "IsSummaryField");
        queryAll.SelectAs(queryAll["UIElement.IsMatchingField"], "IsMatchingField");
        queryAll.SelectAs(queryAll["UIElement.OfficeUseOnly"], "OfficeUseOnly");
        queryAll.SelectAs(queryAll["UIElement.Archived"], "Archived");
        queryAll.SelectAs(queryAll["UIElement.ListItems"], "ListItems");
        queryAll.SelectAs(queryAll["UIElement.ListID"], "ListID");

        return queryAll;
      }
    }
    protected override string GetTableKey(string tableName)
    {
      // Removes one leading lowercase x, y or z from the key the base produces; for example
      // "xCompliment" becomes "Compliment", which the switch then maps to "CustomerCompliment".
      // Uppercase letters are not matched.
      var tableKey = Regex.Replace(base.GetTableKey(tableName), "^[x-z]", string.Empty);

      switch (tableKey)
      {
        case "Compliment": //non-standard trimming
          return "CustomerCompliment";
        default:
          return tableKey;
      }
    }

    protected override void InitForeignKeys(MetadataOptions metadataOptions)
    {
      base.InitForeignKeys(metadataOptions);

      // Adds foreign keys on specific tables after the base keys have been set up.
      var table = Tables["ActivityDefinition"];
      table.AddForeignKey("Department", "DepartmentID");
      table.AddForeignKey("EquipmentItem", "EquipmentItemID");

      table = Tables["ActivityItem"];
      table.AddForeignKey("ActivityOutcome", "OutcomeID");

      table = Tables["PersonNote"];
      table.AddForeignKey("Person", "CreatedByPersonID");

      table = Tables["PersonRelatedPerson"];
      // Renames the first column of the existing RelatedPersonID key to "aRelatedPersonID", the
      // same name InitTableColumns gives that column as its property name.
      table.FindKey("RelatedPersonID").ColumnNames[0] = "aRelatedPersonID";
      
      table = Tables["Revision"];
      table.AddForeignKey("DocumentStatus", "StatusID");

      // With UserInterfaceOnly set, the Occurrence columns get no foreign keys from this method.
      if((metadataOptions & MetadataOptions.UserInterfaceOnly) != 0)
      {
        return;
      }
      table = Tables["Occurrence"];
      // Each Occurrence column passes through UpdateForeignKey, which only adds a key for lookup
      // columns that have a parent and a positive ListID.
      foreach (var column in table.Columns.Values)
      {
        UpdateForeignKey(column);
      }
    }

    protected override void InitTableColumns(MetadataOptions metadataOptions)
    {
      base.InitTableColumns(metadataOptions);

      // Each call pairs an existing table key with a second key; Person is paired with three of
      // them.
      AddTableKey("AuditNumberDefinition", "AuditNumberSequence");
      AddTableKey("ComplimentAttachmentItem", "CustomerComplimentAttachmentItem");
      AddTableKey("DocumentAreaOfStandard", "RelatedAreaOfStandard");
      AddTableKey("DocumentDepartment", "RelatedDepartment");
      AddTableKey("DocumentRelatedDocument", "RelatedDocument");
      AddTableKey("GroupPerson", "PersonGroup");
      AddTableKey("IncidentNumberDefinition", "IncidentNumberSequence");
      AddTableKey("MessageSettings", "MessageSetting");
      AddTableKey("OccurrenceIncidentStageNonConformance", "OccurrenceIncidentNonConformance");
      AddTableKey("Person", "CustomerContact");
      AddTableKey("Person", "SupplierContact");
      AddTableKey("Person", "UserAccount");
      AddTableKey("PersonTrainingEvent", "Attendee");
      AddTableKey("PersonTrainingEventNote", "AttendeeNote");
      AddTableKey("ProcessDocument", "RelatedProcess");

      // Each SetPropertyName call maps a column of the current table to a different property name.
      var table = Tables["AuditAttachment"];
      table.SetPropertyName("TargetLocation", "TargetLocationName");

      table = Tables["AuditCategory"];
      table.SetPropertyName("AuditNumberDefinitionID", "AuditCalendarNumberingSequenceID");

      table = Tables["CompetencyTemplateRequirement"];
      table.SetPropertyName("TemplateID", "EventTemplateID");

      table = Tables["CustomerAttachmentItem"];
      table.SetPropertyName("CustomerAttachmentID", "AttachmentID");

      table = Tables["Escalation"];
      table.SetPropertyName("EscalationType", "EscalationType");
      table.SetPropertyName("Module", "ModuleKey");
      table.SetPropertyName("BaseFilter", "BaseCondition");

      table = Tables["IncidentSourceType"];
      table.SetPropertyName("IncidentNumberDefinitionID", "IncidentNumberingSequenceID");

      table = Tables["JobRoleCompetency"];
      table.SetPropertyName("Description", "Descriptiojn");

      table = Tables["JobRoleRequirement"];
      table.SetPropertyName("TemplateID", "EventTemplateID");

      table = Tables["Person"];
      table.SetPropertyName("EMail1", "Email1");
      table.SetPropertyName("EMail2", "Email2");
      table.SetPropertyName("PrimaryEMailAddress", "PrimaryEmailAddress");
      table.SetPropertyName("IsDeleted", "IsPersonDeleted");

      table = Tables["PersonRelatedPerson"];
      table.SetPropertyName("RelatedPersonID", "aRelatedPersonID");

      table = Tables["PersonRequirement"];
      table.SetPropertyName("TrainingEventTemplateID", "EventTemplateID");
      table.SetPropertyName("PersonTrainingEventID", "EvidenceID");

      table = Tables["SupplierAttachmentItem"];
      table.SetPropertyName("SupplierAttachmentID", "AttachmentID");

      // ListRegister's Columns gets its property name only when not limited to the user interface.
      if((metadataOptions & MetadataOptions.UserInterfaceOnly) == 0)
      {
        table = Tables["ListRegister"];
        table.SetPropertyName("Columns", "ColumnNames");
      }

      // Adds second keys for existing columns; Person's Email1 can also be found as "Email".
      table = Tables["Attendee"];
      AddColumnKey(table, "EvaluationAttachmentTargetFolderName", "EvaluationTargetFolderName");
      AddColumnKey(table, "EvaluationAttachmentTargetLocation", "EvaluationTargetLocation");
      AddColumnKey(table, "EvaluationAttachmentStorageType", "EvalutaionStorageType");

      table = Tables["Person"];
      AddColumnKey(table, "Email1", "Email");

      table = Tables["AuditScopeItem"];
      // ItemID carries foreign keys to seven tables, one for each kind of audit scope subject.
      var column = table["ItemID"];
      column.AddForeignKey("AreaOfStandard", "AreaOfStandardID");
      column.AddForeignKey("Department", "DepartmentID");
      column.AddForeignKey("Document", "DocumentID");
      column.AddForeignKey("Process", "ProcessID");
      column.AddForeignKey("Supplier", "SupplierID");
      column.AddForeignKey("ProductService", "ProductServiceID");
      column.AddForeignKey("OtherSubject", "OtherSubjectID");

      // The ROAuditLogEntry table is declared column by column here instead of being read from the
      // database, then given extra table keys, a column key and a property name.
      table = Tables.AddNewTable("ROAuditLogEntry", "LogEntries");
      table.AddNewColumn("ID", "int", false, 4, 10, 0);
      table.AddNewColumn("ModuleID", "int", false, 4, 10, 0);
      table.AddNewColumn("RecordFriendlyName", "nvarchar", true, 200, 0, 0);
      table.AddNewColumn("RecordID", "int", true, 4, 10, 0);
      table.AddNewColumn("SessionID", "uniqueidentifier", true, 16, 0, 0);
      table.AddNewColumn("UserID", "int", true, 4, 10, 0);
      table.AddNewColumn("UserName", "nvarchar", true, 50, 0, 0);
      table.AddNewColumn("NameOfUser", "nvarchar", true, 50, 0, 0);
      table.AddNewColumn("Date", "datetime", false, 8, 23, 3);
      table.AddNewColumn("ActionType", "int", true, 4, 10, 0);
      table.AddNewColumn("Details", "text", true, 16, 0, 0);
      table.AddNewColumn("ClassType", "smallint", true, 2, 5, 0);
      table.AddNewColumn("ActionSubTypes", "int", true, 4, 10, 0);
      table.AddNewColumn("IPAddress", "nvarchar", true, 50, 0, 0);
      AddTableKey("ROAuditLogEntry", "ROEventType");
      AddTableKey("ROAuditLogEntry", "ROModuleType");
      AddTableKey("ROAuditLogEntry", "ROWatchType");
      AddColumnKey(table, "ActionSubTypes", "ActionSubType");
      table.SetPropertyName("RecordFriendlyName", "Identifier");
    }

    public override void InitXmlColumns(Column parentColumn, string xmlSchemaCollectionName, MetadataOptions metadataOptions)
    {
      // First pass: each UIElement row becomes, or updates, an Occurrence column through
      // AddEditXmlColumn.
      foreach (DataRow row in GetRows(QueryUIElements))
      {
        // A null or non-convertible ListID is left as 0, so UpdateForeignKey adds no foreign key
        // for that column.
        int parsedListID = 0;
        var listIDObject = row[12];

        if (!(listIDObject is DBNull))
        {
          try
          {
            parsedListID = Convert.ToInt32(listIDObject);
          }
          catch  { }
        }
        
        // The flag columns at positions 5 to 10 must not be null, because Convert.ToBoolean cannot
        // convert DBNull and would throw.
        AddEditXmlColumn(row[0].ToString(), row[1].ToString(), row[2].ToString(), row[4].ToString(),
          Convert.ToBoolean(row[5]), Convert.ToBoolean(row[6]), Convert.ToBoolean(row[7]), Convert.ToBoolean(row[8]),
          Convert.ToBoolean(row[9]), Convert.ToBoolean(row[10]), row[11].ToString(), parsedListID);
      }
      
      // Second pass: each ListRegister row adds its searchable columns to ReferenceListItem.
      foreach (DataRow row in GetRows(QueryReferenceListItem))
      {
        var listID = int.Parse(row[0].ToString());
        // The list is split on commas with no trimming, so "Code, Area" yields " Area" with its
        // leading space.
        var columns = row[1].ToString().Split(',');

        InitListRegister(listID, columns.ToList());
      }
    }

    /// <summary>
    /// For a list with ID 7 or higher, adds each searchable column except "Name" and columns
    /// already present to ReferenceListItem as an nvarchar(max) entry stored under
    /// AdditionalColumns, then checks it for a foreign key.
    /// </summary>
    private void InitListRegister(int listID, IEnumerable<string> searchableColumns)
    {
      foreach (var searchableColumn in searchableColumns)
      {
        if (IsStaticColumn(searchableColumn, listID))
        {
          continue;
        }

        var table = Tables["ReferenceListItem"];

        if (table.Columns.ContainsKey(searchableColumn))
        {
          continue;
        }

        var column = table.AddNewColumn(searchableColumn);
        column.ParentKey = "AdditionalColumns";
        column.SqlType = "nvarchar(max)";
        column.CaptionOverride = searchableColumn;

        UpdateForeignKey(column);
      }
    }

    private static bool IsStaticColumn(string columnName, int listID)
    {
      // Lists 1 to 6 count as static whatever the column name, so none of their columns are added.
      if (listID <= 6)
      {
        return true;
      }

      // For any other list only "Name" is static; for example list 7 with "Name" gives true, and
      // list 7 with "Code" gives false.
      if (columnName == "Name")
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// IDs 1 to 6 map to fixed entities, and any other ID, including 0 or negatives, falls back to
    /// ReferenceListItem.
    /// </summary>
    private static string GetReferenceEntityName(int listID)
    {
      switch (listID)
      {
        case 1:
          return "Person";
        case 2:
          return "EquipmentItem";
        case 3:
          return "Country";
        case 4:
          return "Customer";
        case 5:
          return "Department";
        case 6:
          return "Supplier";
        default:
          return "ReferenceListItem";
      }
    }

    private static void UpdateForeignKey(Column column)
    {
      // Only columns with a parent column and a lookup DataKind can get a foreign key.
      if (!column.HasParentColumn || !Utils.IsLookup(column.DataKind))
      {
        return;
      }

      var listID = column.ListID;

      if (listID <= 0)
      {
        return;
      }

      // For example ListID 4 adds a foreign key to Customer on this column's table, while ListID 9
      // points to ReferenceListItem.
      var referenceEntityName = GetReferenceEntityName(listID);

      if (string.IsNullOrEmpty(referenceEntityName))
      {
        return;
      }

      column.Table.AddForeignKey(referenceEntityName, column.ColumnName);
    }
  }

  public static class DataKindHelper
  {
    /// <summary>
    /// Matches the lowercase type strings exactly; any other string, including a different case,
    /// gives Unknown. "numeric" is treated as Int.
    /// </summary>
    public static DataKind GetElementDataKind(string elementDataType, int listID, bool isMultiSelect)
    {
      switch (elementDataType)
      {
        case "boolean":
          return DataKind.Boolean;
        case "date":
          return DataKind.Date;        
        case "string":
          return DataKind.XmlNVarChar;
        case "numeric":
          return DataKind.Int;
        case "list":
          // A single-select list gives EnumValue, and a multi-select list gives Enum.
          if (!isMultiSelect)
          {
            return DataKind.EnumValue;
          }
          return DataKind.Enum;
        case "list-reference":
          return GetListReferenceDataKind(listID, isMultiSelect);
      }

      return DataKind.Unknown;
    }

    private static DataKind GetListReferenceDataKind(int listID, bool isMultiSelect)
    {
      // List IDs of 3 or less, including 0 and negatives, give the reference kinds; for example
      // listID 5 single-select gives CustomListItem.
      if (listID <= 3)
      {
        if (!isMultiSelect)
        {
          return DataKind.ReferenceListItem;
        }
        return DataKind.ReferenceListItems;
      }
      
      if (!isMultiSelect)
      {
        return DataKind.CustomListItem;
      }
      return DataKind.CustomListItems;
    }
  }
}
