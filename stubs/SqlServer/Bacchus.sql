-- The Bacchus database as the SQL Server stand-in holds it: PostgreSQL, schema dbo, no rows.
-- T-SQL's + on text and its LIKE (backslash literal, [%] [_] [[] as escapes) come first on the search path dbo, pg_catalog.
CREATE SCHEMA dbo;
SET search_path = dbo, pg_catalog;

CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = pg_catalog.textcat);
CREATE FUNCTION dbo.tsql_like(text, text) RETURNS boolean IMMUTABLE LANGUAGE sql
  AS $$ SELECT $1 OPERATOR(pg_catalog.~~) replace(replace(replace(replace($2, '\', '\\'), '[%]', '\%'), '[_]', '\_'), '[[]', '[') $$;
CREATE OPERATOR dbo.~~ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.tsql_like);

CREATE TABLE "ActivityDefinition" ("ID" int PRIMARY KEY, "DepartmentID" int, "EquipmentItemID" int);
CREATE TABLE "ActivityItem" ("ID" int PRIMARY KEY, "OutcomeID" int);
CREATE TABLE "ActivityOutcome" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "AreaOfStandard" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "AuditAttachment" ("ID" int PRIMARY KEY, "TargetLocation" text);
CREATE TABLE "AuditCategory" ("ID" int PRIMARY KEY, "AuditNumberDefinitionID" int);
CREATE TABLE "AuditNumberDefinition" ("ID" int PRIMARY KEY);
CREATE TABLE "AuditScopeItem" ("ID" int PRIMARY KEY, "ItemID" int);
CREATE TABLE "CompetencyTemplateRequirement" ("ID" int PRIMARY KEY, "TemplateID" int);
CREATE TABLE "Compliment" ("ID" int PRIMARY KEY);
CREATE TABLE "ComplimentAttachmentItem" ("ID" int PRIMARY KEY);
CREATE TABLE "Country" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "Customer" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "CustomerAttachmentItem" ("ID" int PRIMARY KEY, "CustomerAttachmentID" int);
CREATE TABLE "Department" ("ID" int PRIMARY KEY, "Name" text, "CalculatedPath" text);
CREATE TABLE "Document" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "DocumentAreaOfStandard" ("ID" int PRIMARY KEY);
CREATE TABLE "DocumentDepartment" ("ID" int PRIMARY KEY);
CREATE TABLE "DocumentRelatedDocument" ("ID" int PRIMARY KEY);
CREATE TABLE "DocumentStatus" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "EquipmentItem" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "Escalation" ("ID" int PRIMARY KEY, "EscalationType" int, "Module" text, "BaseFilter" text);
CREATE TABLE "GroupPerson" ("ID" int PRIMARY KEY);
CREATE TABLE "IncidentNumberDefinition" ("ID" int PRIMARY KEY);
CREATE TABLE "IncidentSourceType" ("ID" int PRIMARY KEY, "IncidentNumberDefinitionID" int);
CREATE TABLE "JobRoleCompetency" ("ID" int PRIMARY KEY, "Description" text);
CREATE TABLE "JobRoleRequirement" ("ID" int PRIMARY KEY, "TemplateID" int);
CREATE TABLE "ListRegister" ("ID" int PRIMARY KEY, "DisplayName" text, "FetchContext" text, "Columns" text, "SearchableColumns" text);
CREATE TABLE "MessageSettings" ("ID" int PRIMARY KEY);
CREATE TABLE "Occurrence" ("ID" int PRIMARY KEY, "ReportDataXml" xml);
CREATE TABLE "OccurrenceIncidentStageNonConformance" ("ID" int PRIMARY KEY);
CREATE TABLE "OtherSubject" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "Person" ("ID" int PRIMARY KEY, "Name" text, "EMail1" text, "EMail2" text, "PrimaryEMailAddress" text, "IsDeleted" boolean);
CREATE TABLE "PersonNote" ("ID" int PRIMARY KEY, "CreatedByPersonID" int);
CREATE TABLE "PersonRelatedPerson" ("ID" int PRIMARY KEY, "RelatedPersonID" int REFERENCES "Person");
CREATE TABLE "PersonRequirement" ("ID" int PRIMARY KEY, "TrainingEventTemplateID" int, "PersonTrainingEventID" int);
CREATE TABLE "PersonTrainingEvent" ("ID" int PRIMARY KEY, "EvaluationAttachmentTargetFolderName" text,
  "EvaluationAttachmentTargetLocation" text, "EvaluationAttachmentStorageType" int);
CREATE TABLE "PersonTrainingEventNote" ("ID" int PRIMARY KEY);
CREATE TABLE "Process" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "ProcessDocument" ("ID" int PRIMARY KEY);
CREATE TABLE "ProductService" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "ReferenceListItem" ("ID" int PRIMARY KEY, "Name" text, "AdditionalColumns" xml);
CREATE TABLE "Revision" ("ID" int PRIMARY KEY, "StatusID" int);
CREATE TABLE "Supplier" ("ID" int PRIMARY KEY, "Name" text);
CREATE TABLE "SupplierAttachmentItem" ("ID" int PRIMARY KEY, "SupplierAttachmentID" int);
CREATE TABLE "zFieldCategory" ("ID" int PRIMARY KEY, "Name" text, "IsVisible" boolean);
CREATE TABLE "UIElement" ("ID" int PRIMARY KEY, "FieldCategoryID" int REFERENCES "zFieldCategory", "ElementName" text,
  "FieldName" text, "DefaultLabel" text, "ControlType" text, "DataType" text, "DefaultValue" text, "ListItems" text,
  "ListID" int REFERENCES "ListRegister", "Prefix" text, "Suffix" text, "Tooltip" text, "IsMultiSelect" boolean,
  "IsConfidential" boolean, "IsSummaryField" boolean, "IsMatchingField" boolean, "OfficeUseOnly" boolean, "Archived" boolean);
