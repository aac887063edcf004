/*
 * Renders an equality test between a column and a typed value as SQL text. The object overload
 * picks a typed overload by the value's runtime type. Each typed overload returns null for a null
 * value. Otherwise it puts the table prefix in front of the text that Database.ToSqlEqualCondition
 * builds from the column name and value.
 */
using System;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class EqualColumn : Column
  {
    public String Prefix
    {
      get
      {
        // Null when TableName is empty or whitespace; concatenating null adds nothing, so the
        // column stays unqualified.
        return !String.IsNullOrWhiteSpace(TableName) ? TableName + "." : null;
      }
    }

    /// <summary>
    /// The table alias is fixed to "x", so every rendered test starts with "x." followed by the
    /// Database condition text.
    /// </summary>
    public EqualColumn(String columnName) : base(columnName, "x")
    {
    }

    /// <summary>
    /// Only String, Boolean, Int32, Decimal, DateTime and Guid are handled; any other runtime type,
    /// such as Int64 or Double, falls through to null, as does a null value.
    /// </summary>
    public String ToString(Object value)
    {
      if (value != null)
      {
        if (value is String stringValue)
        {
          return ToString(stringValue);
        }
        else if (value is Boolean booleanValue)
        {
          return ToString(booleanValue);
        }
        else if (value is Int32 int32Value)
        {
          return ToString(int32Value);
        }
        else if (value is Decimal decimalValue)
        {
          return ToString(decimalValue);
        }
        else if (value is DateTime dateTimeValue)
        {
          return ToString(dateTimeValue);
        }
        else if (value is Guid guidValue)
        {
          return ToString(guidValue);
        }
      }

      return null;
    }

    public String ToString(String value)
    {
      if (value != null)
      {
        // ColumnName is passed rather than base.ToString(), so the bracketed "Table.[Column]" form
        // is not used here and qualification comes from Prefix alone.
        return Prefix + Database.ToSqlEqualCondition(ColumnName, value);
      }
      else
      {
        return null;
      }
    }

    public String ToString(Boolean? value)
    {
      if (value != null)
      {
        return Prefix + Database.ToSqlEqualCondition(ColumnName, value);
      }
      else
      {
        return null;
      }
    }

    public String ToString(Int32? value)
    {
      if (value != null)
      {
        return Prefix + Database.ToSqlEqualCondition(ColumnName, value);
      }
      else
      {
        return null;
      }
    }

    public String ToString(Decimal? value)
    {
      if (value != null)
      {
        return Prefix + Database.ToSqlEqualCondition(ColumnName, value);
      }
      else
      {
        return null;
      }
    }

    public String ToString(DateTime? value)
    {
      if (value != null)
      {
        return Prefix + Database.ToSqlEqualCondition(ColumnName, value);
      }
      else
      {
        return null;
      }
    }

    public String ToString(Guid? value)
    {
      if (value != null)
      {
        return Prefix + Database.ToSqlEqualCondition(ColumnName, value);
      }
      else
      {
        return null;
      }
    }
  }
}
