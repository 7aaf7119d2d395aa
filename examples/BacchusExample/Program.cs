/*
 * Demo run against the database named by BACCHUS_CONNECTION. It loads Bacchus metadata, lists the
 * Occurrence columns that have a parent column, runs a two-column query filtered on department -4,
 * and prints reference counts for Person ids. The first two arguments go to BacchusQueryBuilder,
 * and the remaining ones are the ids.
 */
using System;
using System.Data;
using System.Linq;
using Alsavia.SQL.Bacchus;
using Alsavia.SQL.Elements;
using Alsavia.SQL.Elements.Terms;

namespace BacchusExample
{
  public static class Program
  {
    public static void Main(string[] args)
    {
      var connectionString = Environment.GetEnvironmentVariable("BACCHUS_CONNECTION");
      var metadata = BacchusMetadata.Instance;

      Console.WriteLine("Init: {0}", BacchusMetadata.Init(connectionString));
      Console.WriteLine("Tables: {0}", metadata.Tables.Values.Distinct().Count());

      foreach (var column in metadata.Tables["Occurrence"].Columns.Values.Where(x => x.HasParentColumn))
      {
        Console.WriteLine("Custom field {0}: {1} ({2})", column.ColumnName, column.Caption, column.DataKind);
      }

      var query = new SelectQuery(new BacchusQueryBuilder(int.Parse(args[0]), int.Parse(args[1])));
      // ActivityDefinition gets alias t0 and the table that DepartmentID references gets t1, so
      // this query selects t0."ID" and t1."Name", and the filter reuses t0.
      query.SelectAs(query["ActivityDefinition.ID"], "ID");
      query.SelectAs(query["ActivityDefinition.DepartmentID.Name"], "Department");
      query.Where = new Expression(query["ActivityDefinition.DepartmentID"], Operator.Equal, new Constant { Value = -4 });
      Console.WriteLine(query);

      foreach (DataRow row in query.GetDataTable(connectionString).Rows)
      {
        Console.WriteLine("Activity {0} in {1}", row[0], row[1]);
      }

      var ids = args.Skip(2).Select(int.Parse).ToArray();
      foreach (var count in metadata.GetReferenceCounts(connectionString, "Person", ids))
      {
        Console.WriteLine("{0}: {1}", count.Key, count.Value);
      }
    }
  }
}
