/*
 * Turns an array of IFilter conditions into a parameterised SQL condition fragment and the list of
 * parameters that goes with it. The constructor copies each filter into a private FilterCondition
 * and writes DateTime values as text. Each condition that SqlFilter.OperatorIsUnary does not
 * report as unary gets a parameter name that is unique within this instance. GetWhereClause writes
 * the SQL text from that list, and FillParameters fills two caller-owned queues in the same
 * condition order. Both must therefore be called on one instance, so that the placeholders in the
 * SQL match the enqueued names.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SytaNor.Sms.Persistor
{
    /// <summary>
    /// Класс для рабаты с фильтрами
    /// </summary>
    public class FilterHelper
    {
        #region private classes

        /// <summary>
        /// Вспомогательный класс - условие выборки
        /// </summary>
        private class FilterCondition : IFilter
        {
            public string ColumnName { get; set; }

            /// <summary>
            /// The name of the column of the DB table.
            /// </summary>
            public string DbColumnName { get; set; }

            /// <summary>
            /// Устанавливает или определяет оператор для условия выборки
            /// </summary>
            public OperatorEnum Operator { get; set; }

            /// <summary>
            /// Устанавливает или определяет значение
            /// для условия выборки по указанному столбцу
            /// </summary>
            public object ColumnValue { get; set; }


            public bool OrValueIsNull { get; set; }

            public string SqlCommandParameterName { get; set; }
        }

        #endregion

        #region private members

        /// <summary>
        /// Условия выборки
        /// </summary>
        private List<FilterCondition> _conditions;

        /// <summary>
        /// Ключевое слово для SQL-команды SELECT, если нету других фильтров
        /// </summary>
        private const string _WHERE = " WHERE ";
        /// <summary>
        /// Ключевое слово для SQL-команды SELECT, если есть другие фильтры
        /// </summary>
        private const string _AND = " AND ";
        /// <summary>
        /// Ключевое слово OR для условия с допуском значения NULL
        /// </summary>
        private const string _OR = " OR ";
        /// <summary>
        /// Ключевое слово NOT для условия IsFalse
        /// </summary>
        private const string _NOT = " NOT ";


        #endregion

        #region private methods

        /// <summary>
        /// Constructor, withour parameters.
        /// </summary>
        private FilterHelper() { }

        #endregion

        #region public interface

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filters">The array of filters to be converted to SQL-compatible</param>
        public FilterHelper(
            IFilter[] filters) : this()
        {
            // An empty array is allowed and yields no conditions, so GetWhereClause then returns
            // null.
            if (filters == null)
            {
                throw new ArgumentNullException("filters");
            }
            _conditions = new List<FilterCondition>();
            Array.ForEach<IFilter>(filters,
                delegate (IFilter F)
                {
                    // DbColumnName starts as a copy of the filter's ColumnName; it is both the
                    // text written into the SQL and the source of the parameter name.
                    FilterCondition _inActualConditions = new FilterCondition()
                    {
                        ColumnName = F.ColumnName,
                        Operator = F.Operator,
                        DbColumnName = F.ColumnName,
                        OrValueIsNull = F.OrValueIsNull
                    };


                    // DateTime values are stored as text in the pattern yyyy-MM-ddTHH:mm:ss, so
                    // FillParameters later tags them ":String".
                    if (F.ColumnValue is DateTime)
                        _inActualConditions.ColumnValue = string.Format("{0:yyyy-MM-ddTHH:mm:ss}", (DateTime)F.ColumnValue);
                    else
                        _inActualConditions.ColumnValue = F.ColumnValue;

                    if (!SqlFilter.OperatorIsUnary(F.Operator))
                    {
                        // The regex strips the characters [ ] . ( ) so that the name is usable as
                        // a placeholder; for example, "[t].[Code]" becomes "@tCode".
                        string _SqlCommandParameterName = "@" +
                        Regex.Replace((_inActualConditions).DbColumnName,
                            "[\\[.\\]\\(\\)]", string.Empty);

                        int _counter = 0;

                        // Compares case-insensitively with names already given to earlier
                        // conditions, and on each clash appends the counter to the current name.
                        // If "@Code" is taken the name becomes "@Code1", and if that is also
                        // taken, "@Code12". Conditions without a name are skipped in the check.
                        while (_conditions.Exists(
                            delegate (FilterCondition X)
                            {
                                return string.IsNullOrEmpty(X.SqlCommandParameterName) == false
                                && X.SqlCommandParameterName.Equals(_SqlCommandParameterName, StringComparison.CurrentCultureIgnoreCase);
                            }
                            ))
                        {
                            _counter++;
                            _SqlCommandParameterName = _SqlCommandParameterName + _counter.ToString();
                        }

                        (_inActualConditions).SqlCommandParameterName = _SqlCommandParameterName;
                    }
                    // Conditions keep the input order, which both GetWhereClause and
                    // FillParameters rely on.
                    _conditions.Add(_inActualConditions);
                }
            );
        }

        /// <summary>
        /// Geta where condition for SQL-command.
        /// </summary>
        /// <param name="includeWhere">If <code>true</code> the WHERE prex will be inlcuded
        /// into the clause.</param>
        /// <returns>The where condition to use for SQL commands including WHERE/AND clause .</returns>
        public string GetWhereClause(bool includeWhere)
        {
            StringBuilder sb = new StringBuilder();

            if (this._conditions != null && this._conditions.Count > 0)
            {
                string sqlStart = null;
                // With includeWhere false, the fragment begins with " AND " so that it can be
                // appended to a WHERE clause the caller already has.
                if (includeWhere)
                {
                    sqlStart = _WHERE;
                }
                else
                {
                    sqlStart = _AND;
                }
                this._conditions.ForEach(
                delegate (FilterCondition F)
                {
                    // Each condition starts on its own line, prefixed with WHERE for the first
                    // when requested and AND for every other.
                    sb.AppendLine();
                    sb.Append(sqlStart);

                    // после первого условия - дописываем AND
                    if (sqlStart == _WHERE)
                    {
                        sqlStart = _AND;
                    }
                    // In gets one placeholder per item, named with the item's index: "Code IN
                    // (@Code0,@Code1)". A string value is not treated as a list even though it is
                    // enumerable.
                    if (F.Operator == OperatorEnum.In)
                    {
                        sb.Append(F.DbColumnName);
                        sb.Append(" IN (");
                        int counter = 0;
                        IEnumerable arr = F.ColumnValue is string ? null : F.ColumnValue as IEnumerable;
                        if (arr != null)
                        {
                            foreach (object inItem in arr)
                            {
                                if (counter > 0)
                                {
                                    sb.Append(',');
                                }
                                sb.Append(F.SqlCommandParameterName);
                                sb.Append(counter.ToString());
                                counter++;
                            }
                        }
                        // An empty or non-enumerable value writes "IN (NULL)", which keeps the SQL
                        // valid and matches no rows.
                        if (counter == 0)
                        {
                            sb.Append("NULL");
                        }
                        sb.Append(")");

                        // This return leaves only this condition's delegate, so the ForEach goes
                        // on to the next condition; In conditions skip the OrValueIsNull wrapping.
                        return;
                    }

                    // For example, a Status condition with Equal and OrValueIsNull gives " AND
                    // (Status = @Status OR Status IS NULL)".
                    if (F.OrValueIsNull)
                        sb.Append("(");

                    // IsFalse is written as NOT before the column; GetSqlOperator adds no operator
                    // text for IsTrue or IsFalse.
                    if (F.Operator == OperatorEnum.IsFalse)
                        sb.Append(_NOT);

                    sb.Append(F.DbColumnName);
                    sb.Append(GetSqlOperator(F.Operator));
                    sb.Append(F.SqlCommandParameterName);

                    if (F.OrValueIsNull)
                    {
                        sb.Append(_OR);
                        sb.Append(F.DbColumnName);
                        sb.Append(" IS NULL");
                        sb.Append(")");
                    }
                }
            );
                return sb.ToString();
            }

            return null;
        }


        public void FillParameters(Queue<string> parNames, Queue<object> parValues)
        {
            if (this._conditions != null && this._conditions.Count > 0)
            {
                this._conditions.ForEach(
                    delegate (FilterCondition F)
                    {
                        if (F.Operator == OperatorEnum.In)
                        {
                            IEnumerable arr = F.ColumnValue is string ? null : F.ColumnValue as IEnumerable;
                            int counter = 0;
                            if (arr != null)
                            {
                                foreach (object inItem in arr)
                                {
                                    // The indexes count from 0 in enumeration order, just as in
                                    // GetWhereClause, giving for example "@Code0:Int32".
                                    parNames.Enqueue(F.SqlCommandParameterName + counter.ToString() + GetTypeAsString(inItem));
                                    parValues.Enqueue(inItem);
                                    counter++;
                                }
                            }
                            return;
                        }

                        // A non-In condition with a null value adds nothing, so the queues can
                        // hold fewer entries than there are conditions.
                        if (F.ColumnValue != null)
                        {
                            parNames.Enqueue(F.SqlCommandParameterName + GetTypeAsString(F.ColumnValue));
                            parValues.Enqueue(F.ColumnValue);
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Only string, Guid and int get a suffix. A null value throws ArgumentNullException, and
        /// any other type throws NotImplementedException carrying the type name. DateTime values
        /// are already strings by this point.
        /// </summary>
        private string GetTypeAsString(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (value is string)
            {
                return ":String";
            }

            if (value is Guid)
            {
                return ":Guid";
            }

            if (value is int)
            {
                return ":Int32";
            }
            throw new NotImplementedException(value.GetType().ToString());
        }

        /// <summary>
        /// Operators are returned padded with spaces so that they can sit directly between column
        /// and placeholder; any value not listed throws NotImplementedException.
        /// </summary>
        private static string GetSqlOperator(OperatorEnum o)
        {
            switch (o)
            {
                case OperatorEnum.Equal:
                    return " = ";
                case OperatorEnum.NotEqual:
                    return " != ";
                case OperatorEnum.Greater:
                    return " > ";
                case OperatorEnum.GreaterEqual:
                    return " >= ";
                case OperatorEnum.Less:
                    return " < ";
                case OperatorEnum.LessEqual:
                    return " <= ";
                case OperatorEnum.Like:
                    return " LIKE ";
                case OperatorEnum.NotLike:
                    return " NOT LIKE ";
                case OperatorEnum.IsNull:
                    return " IS NULL ";
                case OperatorEnum.IsNotNull:
                    return " IS NOT NULL ";
                case OperatorEnum.IsTrue:
                case OperatorEnum.IsFalse:
                    return string.Empty;
                default:
                    {
                        throw new NotImplementedException(o.ToString());
                    }
            }
        }
        #endregion
    }//FilterHelper
}
