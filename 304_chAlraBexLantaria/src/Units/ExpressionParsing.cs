/*
 * Parses an arithmetic formula written as text into a tree of Expression nodes and evaluates that
 * tree with named float variables. Parse strips one pair of enclosing brackets and tokenizes with
 * Split. A single token becomes a constant or variable leaf. Otherwise the lowest-precedence
 * operator becomes the root, and the token runs on each side are rejoined by ListToString and
 * parsed again recursively. A bracketed group stays one token, so operators inside it are only
 * seen on the recursive call that strips its brackets. OperationExpression combines the values of
 * its two children, and Contains walks the tree looking for an operator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ch.AlraBex.Lantaria.Units
{
  internal abstract class Expression
  {
    /// <summary>
    /// Computes the value of the tree; variables supplies values for names by key, and may be empty
    /// when the tree holds only numbers and the constants pi and e.
    /// </summary>
    public abstract float Evaluate(params KeyValuePair<string, float>[] variables);
    public abstract bool Contains(ExpressionOperator op);

    /// <summary>
    /// Throws ArgumentNullException for null, and FormatException for an empty string or for
    /// several tokens with no top-level operator. Example: "2*x+1" splits into [2, *, x, +, 1]; '+'
    /// at index 3 becomes the root, giving Add(Parse("2*x"), Parse("1")), and "2*x" then becomes
    /// Mul(2, x).
    /// </summary>
    public static Expression Parse(string expression)
    {
      if (expression == null)
      {
        throw new ArgumentNullException();
      }
      if (expression == String.Empty)
      {
        throw new FormatException();
      }

      // Strips brackets only when the first '(' closes at the last character: "(a+b)" becomes
      // "a+b", while "(a)*(b)" is left whole because its first group closes at index 2.
      if (expression.Length >= 2 && expression.StartsWith("(") && IndexOfClosingBracket(expression) == expression.Length - 1)
      {
        expression = expression.Substring(1, expression.Length - 2);
      }

      List<String> tokens = Split(expression);

      // A lone token is a number parsed with the invariant culture, so '.' is the decimal point;
      // failing that, it is the constant pi or e; otherwise it is a name looked up at evaluation
      // time.
      if (tokens.Count == 1)
      {
        float value;
        if (Single.TryParse(tokens[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
        {
          return new SingleExpression(value);
        }
        if (tokens[0] == "pi")
        {
          return new SingleExpression((float)Math.PI);
        }
        if (tokens[0] == "e")
        {
          return new SingleExpression((float)Math.E);
        }
        return new StringExpression(tokens[0]);
      }
      //else:  multiple expressions

      ExpressionOperator op;
      int operatorIndex;

      // Operators are searched from lowest to highest precedence, so lower-precedence operators bind
      // last. For + and - or * and / the last occurrence becomes the root, so "a-b-c" splits as
      // (a-b)-c; for ^ the first occurrence is taken.
      if (tokens.LastIndexOf("-") > tokens.LastIndexOf("+"))
      {
        op = ExpressionOperator.Sub;
        operatorIndex = tokens.LastIndexOf("-");
      }
      else if (tokens.Contains("+"))
      {
        op = ExpressionOperator.Add;
        operatorIndex = tokens.LastIndexOf("+");
      }
      else if (tokens.LastIndexOf("/") > tokens.LastIndexOf("*"))
      {
        op = ExpressionOperator.Div;
        operatorIndex = tokens.LastIndexOf("/");
      }
      else if (tokens.Contains("*"))
      {
        op = ExpressionOperator.Mul;
        operatorIndex = tokens.LastIndexOf("*");
      }
      else if (tokens.Contains("^"))
      {
        op = ExpressionOperator.Pow;
        // Taking the first '^' makes powers right-associative: "2^3^2" parses as 2^(3^2).
        operatorIndex = tokens.IndexOf("^");
      }
      else
      {
        throw new FormatException();
      }

      // Tokens are rejoined without spaces and tokenized again on each recursion; a negative
      // number token such as "-3" survives this because Split reads a leading '-' as a sign.
      return new OperationExpression(
        Parse(ListToString(tokens, 0, operatorIndex)),
        op,
        Parse(ListToString(tokens, operatorIndex + 1, tokens.Count - operatorIndex - 1)));
    }

    /// <summary>
    /// Tokenizes left to right by consuming characters from the front: runs of digits and dots
    /// become numbers, runs of letters become names, a bracketed group becomes one token,
    /// whitespace is dropped, and * + / ^ - become operator tokens. A '-' in sign position is not
    /// emitted; it is folded into the next number ("-3"), or before a name or group it is emitted
    /// as the tokens -1 and *.
    /// </summary>
    private static List<String> Split(String expression)
    {
      if (expression == null)
      {
        throw new ArgumentNullException();
      }
      if (expression == String.Empty)
      {
        throw new FormatException();
      }

      List<String> res = new List<String>();
      // Set by a sign '-' and consumed by the next number, name or bracketed group.
      bool isNumberNegative = false;

      // Each branch leaves the last character it consumed at position 0, so the Remove(0, 1) in
      // this loop step finishes consuming it.
      for (; expression.Length > 0; expression = expression.Remove(0, 1))
      {
        //Numbers
        if (Char.IsDigit(expression, 0) || expression[0] == '.')
        {
          int i = 0;
          String number = "";

          while (i < expression.Length && (Char.IsDigit(expression, i) || expression[i] == '.'))
          {
            number += expression[i];
            i++;
          }

          // Removes all but the last digit: for "12+3" this leaves "2+3", and the loop step then
          // leaves "+3".
          expression = expression.Remove(0, number.Length - 1);

          // A run such as "1.2.3" does not parse and ends tokenizing with a FormatException.
          if (Single.TryParse(number, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _))
          {
            if (isNumberNegative)
            {
              res.Add("-" + number);
              isNumberNegative = false;
            }
            else
            {
              res.Add(number);
            }
            continue;
          }
          else
          {
            throw new FormatException(String.Format(CxLocalizedStringsLantaria.msgInvalidExpression_RU));
          }
        }

        //Variable name
        if (Char.IsLetter(expression, 0))
        {
          int i = 0;
          String variableName = "";

          while (i < expression.Length && Char.IsLetter(expression, i))
          {
            variableName += expression[i];
            i++;
          }

          expression = expression.Remove(0, variableName.Length - 1);

          if (isNumberNegative)
          {
            // A negated name becomes -1 * name, so "-x" yields the tokens -1, *, x.
            res.Add("-1");
            res.Add("*");
            isNumberNegative = false;
          }

          res.Add(variableName);
          continue;
        }

        if (Char.IsWhiteSpace(expression, 0))
        {
          continue;
        }

        //Operators
        switch (expression[0])
        {
          case '*':
          case '+':
          case '/':
          case '^':
            res.Add(expression[0].ToString());
            break;
          case '-':
            // Treats '-' as a sign at the start or right after an operator token such as '*' or
            // '-', and as subtraction otherwise: "2*-3" yields 2, *, -3, while "2-3" yields 2, -,
            // 3.
            if (res.Count == 0 ||
                res[res.Count - 1] == "*" ||
                res[res.Count - 1] == "----X--" ||
                res[res.Count - 1] == "-X---" ||
                res[res.Count - 1] == "-" ||
                res[res.Count - 1] == "-XX-")
            {
              isNumberNegative = true;
            }
            else
            {
              res.Add(expression[0].ToString());
            }
            break;
          case '(':
            int closingBracketIndex = IndexOfClosingBracket(expression);
            if (closingBracketIndex == -1)
            {
              throw new FormatException("Closing bracket is missing");
            }
            if (isNumberNegative)
            {
              res.Add("-1");
              res.Add("*");
              isNumberNegative = false;
            }
            // The whole group, brackets included, becomes one token; Remove leaves the ')' at
            // position 0 for the loop step to drop. Example: "(a+b)*c" yields (a+b), *, c.
            res.Add(expression.Substring(0, closingBracketIndex + 1));
            expression = expression.Remove(0, closingBracketIndex);
            break;
          case ')':
          case ',':
          case '.':
          default:
            // A stray ')' or ',' and any other unrecognized character ends tokenizing with a
            // FormatException.
            throw new FormatException(String.Format(CxLocalizedStringsLantaria.msgInvalidExpression_SU, expression[0]));
        }
      }
      return res;
    }

    /// <summary>
    /// Returns the index of the ')' that matches the '(' at position 0 by tracking nesting depth,
    /// or -1 if the brackets never balance. Example: "(a(b))c" reaches depth 0 at index 5 and
    /// returns 5.
    /// </summary>
    private static int IndexOfClosingBracket(string expression)
    {
      if (expression == null)
      {
        throw new ArgumentNullException("expression");
      }
      if (!expression.StartsWith("("))
      {
        throw new FormatException("expression must start with an opening bracket");
      }

      int count = 1;
      int i = 1;
      while (i < expression.Length && count > 0)
      {
        if (expression[i] == '(')
        {
          count++;
        }
        else if (expression[i] == ')')
        {
          count--;
        }
        // i stops advancing once the depth reaches zero, so it ends on the matching bracket.
        if (count > 0)
        {
          i++;
        }
      }
      if (count == 0)
      {
        return i;
      }
      return -1;
    }

    /// <summary>
    /// Concatenates count tokens starting at start with no separators, stopping early at the end of
    /// the list and skipping null entries.
    /// </summary>
    private static string ListToString(List<String> list, int start, int count)
    {
      String res = "";
      for (int i = start; (i < start + count) && (i < list.Count); i++)
      {
        if (list[i] != null)
        {
          res += list[i];
        }
      }
      return res;
    }
  }


  /// <summary>
  /// Inner node of the tree: an operator with a left operand, built from the tokens before the
  /// operator, and a right operand, built from the tokens after it.
  /// </summary>
  internal class OperationExpression : Expression
  {
    private readonly ExpressionOperator m_operator;
    private readonly Expression m_expressionA;
    private readonly Expression m_expressionB;

    public ExpressionOperator Operator
    {
      get { return m_operator; }
    }

    public Expression ExpressionA
    {
      get { return m_expressionA; }
    }

    public Expression ExpressionB
    {
      get { return m_expressionB; }
    }

    public OperationExpression(Expression a, ExpressionOperator op, Expression b)
    {
      m_operator = op;
      m_expressionA = a;
      m_expressionB = b;
    }

    /// <summary>
    /// Evaluates both operands with the same variables and applies float arithmetic, so division by
    /// zero gives infinity or NaN rather than an exception; Pow is computed in double and narrowed
    /// to float.
    /// </summary>
    public override float Evaluate(params KeyValuePair<string, float>[] variables)
    {
      switch (m_operator)
      {
        case ExpressionOperator.Add:
          return m_expressionA.Evaluate(variables) + m_expressionB.Evaluate(variables);
        case ExpressionOperator.Sub:
          return m_expressionA.Evaluate(variables) - m_expressionB.Evaluate(variables);
        case ExpressionOperator.Mul:
          return m_expressionA.Evaluate(variables) * m_expressionB.Evaluate(variables);
        case ExpressionOperator.Div:
          return m_expressionA.Evaluate(variables) / m_expressionB.Evaluate(variables);
        case ExpressionOperator.Pow:
          return (float)Math.Pow(m_expressionA.Evaluate(variables), m_expressionB.Evaluate(variables));
        default:
          throw new NotImplementedException(CxLocalizedStringsLantaria.msgOperatorNotYetImplemented);
      }
    }

    /// <summary>
    /// True if this node or any node below it uses op.
    /// </summary>
    public override bool Contains(ExpressionOperator op)
    {
      return m_operator == op || m_expressionA.Contains(op) || m_expressionB.Contains(op);
    }
  }


  /// <summary>
  /// Leaf for a numeric literal or for the constants pi and e; it ignores variables.
  /// </summary>
  internal class SingleExpression : Expression
  {
    private readonly float m_value;

    public float Value
    {
      get { return m_value; }
    }

    public SingleExpression(float value)
    {
      m_value = value;
    }

    public override float Evaluate(params KeyValuePair<string, float>[] variables)
    {
      return m_value;
    }

    public override bool Contains(ExpressionOperator op)
    {
      return false;
    }
  }

  /// <summary>
  /// Leaf for a name; its value comes from the variables passed to Evaluate.
  /// </summary>
  internal class StringExpression : Expression
  {
    private readonly string m_value;

    public string Value
    {
      get { return m_value; }
    }

    public StringExpression(string value)
    {
      m_value = value;
    }

    public override float Evaluate(params KeyValuePair<string, float>[] variables)
    {
      // Linear search: the first pair whose key equals the name wins, and a name with no matching
      // pair throws KeyNotFoundException.
      foreach (KeyValuePair<string, float> variable in variables)
      {
        if (variable.Key == m_value)
        {
          return variable.Value;
        }
      }
      throw new KeyNotFoundException();
    }

    public override bool Contains(ExpressionOperator op)
    {
      return false;
    }
  }
}
