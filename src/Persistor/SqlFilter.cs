namespace SytaNor.Sms.Persistor
{
	using System.Diagnostics;

	// OperatorEnum and IFilter below repeat, under other member names, the ones of IFilter.cs
	// that this project builds; they stay out of the build, SqlFilter uses IFilter.cs's.
#if false
	/// <summary>
	/// Unárne a binárne operátory
	/// </summary>
	public enum OperatorEnum
	{
		GT,//operátor >
		LT,//operátor <
		EQ,//operátor =
		NE,//operátor != nie je rovné sa
		LEQ,//operátor <=
		GEQ,//operátor =>
		IsNull,//podmienka IS NULL
		IsNotNull,//podmienka IS NOT NULL
		Like,//pasuje textu
		NotLike,//nepasuje textu
		IsTrue,//podmienka IS TRUE
		IsFalse,//podmienka IS FALSE
	}
	/// <summary>
	/// Toto rozhranie používaj Magickutilita.SQLExpression a Magickutilita.QueryBase
	/// </summary>
	public interface IFilter
	{
		/// <summary>
		/// Psaný column
		/// </summary>
		string ColumnName { get; set; }
		/// <summary>
		/// Operator
		/// </summary>
		OperatorEnum Operator { get; set; }
		/// <summary>
		/// Hodnon sloupce
		/// </summary>
		object ColumnValue { get; set; }
		/// <summary>
		/// Oder value is null
		/// </summary>
		bool OrValueIsNull { get; set; }
	}
#endif

	/// <summary>
	/// Konkrétní implementace IFiltru, která provádí filtrování přímo pomocí SQL
	/// </summary>
	[DebuggerDisplay("ColumnName={ColumnName},Operator={Operator},ColumnValue={ColumnValue},OrValueIsNull={OrValueIsNull}")]
	internal class SqlFilter : IFilter
	{
		/// <summary>
		/// Only the public constructors may be used, and they default OrValueIsNull to false.
		/// </summary>
		private SqlFilter()
		{
			OrValueIsNull = false;
		}

		/// <summary>
		/// For unary operators only; a binary operator throws NotImplementedException, an empty
		/// column throws ArgumentNullException.
		/// </summary>
		public SqlFilter(string columnName, OperatorEnum op)
			: this()
		{
			if (string.IsNullOrEmpty(columnName))
			{
				throw new System.ArgumentNullException("columnName");
			}
			if (!OperatorIsUnary(op))
			{
				throw new System.NotImplementedException("Týmto konštruktorom sa dajú zostrojiť len unárne podmienky IS NULL, IS NOT NULL, IS TRUE, IS NOT TRUE");
			}
			ColumnName = columnName;
			Operator = op;
		}

		/// <summary>
		/// Does not check the operator is binary, so a unary operator can be given a value here.
		/// </summary>
		public SqlFilter(string columnName, OperatorEnum op, object columnValue)
			: this()
		{
			if (string.IsNullOrEmpty(columnName))
			{
				throw new System.ArgumentNullException("columnName");
			}

			ColumnName = columnName;
			Operator = op;

			// Like and NotLike wrap the value for a contains match: "abc" becomes "%abc%". A null
			// value gives "%%".
			if (Operator == OperatorEnum.Like || Operator == OperatorEnum.NotLike)
			{
				ColumnValue = "%" + columnValue + "%";
			}
			else
			{
				ColumnValue = columnValue;
			}
		}

		public SqlFilter(string columnName, OperatorEnum op, object columnValue, bool orValueIsNull)
			: this(columnName, op, columnValue)
		{
			if (orValueIsNull)
			{
				// An extra null alternative is refused with IsNull or IsNotNull.
				if (op == OperatorEnum.IsNull || op == OperatorEnum.IsNotNull)
				{
					throw new System.InvalidOperationException(string.Format("Nepovolená kombinácia orValueIsNull a {0}", op.ToString()));
				}
			}
			OrValueIsNull = orValueIsNull;
		}

		/// <summary>
		/// Psaný column
		/// </summary>
		public string ColumnName { get; set; }
		/// <summary>
		/// Enumerace operátorů
		/// </summary>
		public OperatorEnum Operator { get; set; }
		/// <summary>
		/// Hodnota sloupce
		/// </summary>
		public object ColumnValue { get; set; }

		public bool OrValueIsNull { get; set; }

		/// <summary>
		/// Vrátí true, pokud je daný operátor unární
		/// </summary>
		public static bool OperatorIsUnary(OperatorEnum op)
		{
			return
				(op == OperatorEnum.IsTrue || op == OperatorEnum.IsFalse || op == OperatorEnum.IsNull || op == OperatorEnum.IsNotNull);
		}
	}
}
