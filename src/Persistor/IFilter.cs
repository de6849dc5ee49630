namespace SytaNor.Sms.Persistor
{
  using System;

  /// <summary>
  /// Rozhraní pro SQL filter
  /// </summary>
  public interface IFilter
  {
    /// <summary>
    /// Column name
    /// </summary>
    String ColumnName { get; set; }
    /// <summary>
    /// Operator
    /// </summary>
    OperatorEnum Operator { get; set; }
    /// <summary>
    /// Column value
    /// </summary>
    Object ColumnValue { get; set; }
    /// <summary>
    /// Příznak značící, že se má text v ColumnValue hledat i v položce s hodnotou NULL
    /// Využití:
    ///     - pro NULL podmínky --> [IS NULL]
    /// </summary>
    Boolean OrValueIsNull { get; set; }
  }

  /// <summary>
  /// Enum operátorů
  /// </summary>
  public enum OperatorEnum
  {
    /// <summary>
    /// operator - "="
    /// </summary>
    Equal,
    /// <summary>
    /// operator - "<>"
    /// </summary>
    NotEqual,
    /// <summary>
    /// operator - ">"
    /// </summary>
    Greater,
    /// <summary>
    /// operator - ">="
    /// </summary>
    GreaterEqual,
    /// <summary>
    /// operator - "<"
    /// </summary>
    Less,
    /// <summary>
    /// operator - "<="
    /// </summary>
    LessEqual,
    /// <summary>
    /// Operator - "Like" --> fulltext search
    /// </summary>
    Like,
    /// <summary>
    /// Operator - "not like" --> fulltext search
    /// </summary>
    NotLike,
    /// <summary>
    /// Operator - "IS NULL"
    /// </summary>
    IsNull,
    /// <summary>
    /// Operator - "IS NOT NULL"
    /// </summary>
    IsNotNull,
    /// <summary>
    /// Operator - "IS TRUE"
    /// </summary>
    IsTrue,
    /// <summary>
    /// Operator - "IS FALSE"
    /// </summary>
    IsFalse,
    /// <summary>
    /// Operator - "IN (...)"
    /// </summary>
    In
  }
}
