using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;

namespace Portal.DataComponent
{
	/// <summary>
	/// A filter that a dynamic find runs with its values as parameters.
	/// </summary>
	public interface IFilterParameterCollection
	{
		SqlFilterParameterCollection GetParameters();
	}

	/// <summary>
	/// The parameters of a filter and the expression that names them.
	/// </summary>
	public class SqlFilterParameterCollection : List<SqlFilterParameter>
	{
		/// <summary>
		/// The where clause, without WHERE; empty for no filter.
		/// </summary>
		public string FilterExpression { get; set; }
	}

	public class SqlFilterParameter
	{
		private readonly string _value;

		public SqlFilterParameter(string name, DbType dbType, string value)
		{
			Name = name;
			DbType = dbType;
			_value = value;
		}

		public string Name { get; private set; }

		public DbType DbType { get; private set; }

		/// <summary>
		/// The value as the column's type.
		/// </summary>
		public object GetValue()
		{
			if (_value == null)
				return DBNull.Value;
			switch (DbType)
			{
				case DbType.Guid:
					return new Guid(_value);
				case DbType.Int32:
					return Int32.Parse(_value);
				default:
					return _value;
			}
		}
	}

	/// <summary>
	/// Builds a filter on the columns of one entity.
	/// </summary>
	public class SqlFilterBuilder<TColumn>
	{
		public SqlFilterBuilder() : this(false)
		{
		}

		public SqlFilterBuilder(bool ignoreCase) : this(ignoreCase, true)
		{
		}

		public SqlFilterBuilder(bool ignoreCase, bool useAnd)
		{
			IgnoreCase = ignoreCase;
			UseAnd = useAnd;
		}

		/// <summary>
		/// Whether text is compared case-blind.
		/// </summary>
		public bool IgnoreCase { get; private set; }

		/// <summary>
		/// Whether conditions are joined by AND (else OR).
		/// </summary>
		public bool UseAnd { get; private set; }
	}

	/// <summary>
	/// Builds a filter whose values are sent as parameters.
	/// </summary>
	public class ParameterizedSqlFilterBuilder<TColumn> : SqlFilterBuilder<TColumn>, IFilterParameterCollection
	{
		private readonly StringBuilder _filter = new StringBuilder();
		private readonly SqlFilterParameterCollection _parameters = new SqlFilterParameterCollection();

		public ParameterizedSqlFilterBuilder() : base()
		{
		}

		public ParameterizedSqlFilterBuilder(bool ignoreCase) : base(ignoreCase)
		{
		}

		public ParameterizedSqlFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd)
		{
		}

		/// <summary>
		/// Adds "Column = @ParamN" with the value as parameter N.
		/// </summary>
		public ParameterizedSqlFilterBuilder<TColumn> AppendEquals(TColumn column, string value)
		{
			string name = "@Param" + _parameters.Count;
			DbType dbType = GetDbType(column);
			if (_filter.Length > 0)
				_filter.Append(UseAnd ? " AND " : " OR ");
			if (IgnoreCase && dbType == DbType.String)
				_filter.AppendFormat("UPPER({0}) = UPPER({1})", column, name);
			else
				_filter.AppendFormat("{0} = {1}", column, name);
			_parameters.Add(new SqlFilterParameter(name, dbType, value));
			return this;
		}

		public SqlFilterParameterCollection GetParameters()
		{
			_parameters.FilterExpression = _filter.ToString();
			return _parameters;
		}

		/// <summary>
		/// The column's type, read from the entity property of the same name (the column enum of
		/// entity X is named XColumn).
		/// </summary>
		private static DbType GetDbType(TColumn column)
		{
			Type columnType = typeof(TColumn);
			Type entityType = columnType.Assembly.GetType(columnType.FullName.Substring(0, columnType.FullName.Length - "Column".Length), true);
			Type propertyType = entityType.GetProperty(column.ToString()).PropertyType;
			if (propertyType == typeof(Guid))
				return DbType.Guid;
			if (propertyType == typeof(Int32))
				return DbType.Int32;
			return DbType.String;
		}
	}
}
