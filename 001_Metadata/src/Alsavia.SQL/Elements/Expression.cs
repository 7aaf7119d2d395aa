/*
 * Holds one condition, two terms and an operator; QueryBuilder reads the terms by index 0 and 1.
 */
using Alsavia.SQL.Elements.Terms;

namespace Alsavia.SQL.Elements
{
  public class Expression
  {
    private readonly Term[] mTerms;

    public Expression(Term leftTerm, Operator op, Term rightTerm)
    {
      mTerms = new[] { leftTerm, rightTerm };
      Operator = op;
    }

    public Term this[int index] => mTerms[index];

    internal Operator Operator { get; }
  }
}
