/*
 * Query builder that turns off column recursion, rewrites "within" expressions as a LIKE test on
 * CalculatedPath, and replaces the constants -3 and -4 in lookup expressions with the user and
 * department IDs passed to the constructor.
 */
using Alsavia.SQL.Elements;
using Alsavia.SQL.Elements.Terms;
using Alsavia.SQL.Metadata;

namespace Alsavia.SQL.Bacchus
{
  public class BacchusQueryBuilder : QueryBuilder
  {
    private readonly int DeptID;
    private readonly int UserID;

    public BacchusQueryBuilder(int userID, int deptID)
      : this(userID, deptID, '.')
    {
      
    }

    public BacchusQueryBuilder(int userID, int deptID, char pathSeparator) : base(pathSeparator)
    {
      UserID = userID;
      DeptID = deptID;
    }
    
    protected override bool ColumnUsesRecursion(ColumnTerm columnTerm)
    {
      return false;
    }

    /// <summary>
    /// Builds a subquery on RootQuery that returns CalculatedPath for the refTable row whose ID
    /// equals RHS.
    /// </summary>
    private Term GetHierSelect(Table refTable, Term RHS)
    {
      var querySelect = new SelectQuery(this, RootQuery);
      var tableName = refTable.EntityName;
      querySelect.SelectPath(tableName + ".CalculatedPath");
      querySelect.Where = new Expression(querySelect[tableName + ".ID"], Operator.Equal, RHS);
      return querySelect;
    }

    protected override Expression NormWithin(Expression expression)
    {
      var termLHS = expression[0] as ColumnTerm;
      
      if (termLHS == null)
      {
        return null;
      }

      var refTable = termLHS.Column.ReferenceTable ?? termLHS.Column.Table;
      // Matches when the left row's path plus "\" starts with the right row's escaped path plus
      // "\", so the target row itself matches too; a non-column left side gives null.
      return new Expression(GetHierSelect(refTable, termLHS) + "\\",
        Operator.Like, GetHierSelect(refTable, expression[1]).Escape() + "\\%");
    }

    private int TranslateToken(int token)
    {
      switch (token)
      {      
        case -3:
          return UserID;
        case -4:
          return DeptID;
        default:
          return token;
      }      
    }

    protected override void WriteExpressionTerm(SqlBuilder s, Expression expression, Term term)
    {
      // Only int constants in lookup expressions are translated, and the constant is changed in
      // place, so the term keeps the translated value afterwards.
      if (expression[0].IsLookup && term is Constant constTerm)
      {
        if (constTerm.Value is int value)
        {
          constTerm.Value = TranslateToken(value);
        }
      }
      
      base.WriteExpressionTerm(s, expression, term);
    }
  }
}
