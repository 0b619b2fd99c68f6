using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Portal.DataComponent.SqlClient
{
	/// <summary>
	/// Makes the command of each provider method: the stored procedure of that name, or the text of
	/// the embedded SQL resource of that name (PostgreSQL's dialect, values as @Name parameters).
	/// </summary>
	public static class StoredProcedureProvider
	{
		/// <summary>
		/// The command named <paramref name="commandName"/>: with <paramref name="useStoredProcedure"/>
		/// a call of that stored procedure, else the text of the embedded resource of that name.
		/// </summary>
		public static DbCommand GetCommandWrapper(Database database, string commandName, bool useStoredProcedure)
		{
			if (useStoredProcedure)
				return database.GetStoredProcCommand(commandName);
			return database.GetSqlStringCommand(GetCommandText(commandName));
		}

		/// <summary>
		/// A search built from a filter: the columns of <paramref name="columnEnum"/> (the column enum
		/// of entity X is named XColumn, its table X) where the filter expression holds, sorted by
		/// <paramref name="orderBy"/> (null or empty: no ordering), from row <paramref name="start"/>
		/// for <paramref name="pageLength"/> rows (0 or less: every row); then the number of rows
		/// matching the filter. The caller adds the filter's parameters.
		/// </summary>
		public static DbCommand GetCommandWrapper(Database database, string commandName, Type columnEnum, SqlFilterParameterCollection sqlParams, string orderBy, int start, int pageLength)
		{
			string table = columnEnum.Name.Substring(0, columnEnum.Name.Length - "Column".Length);
			string where = String.Empty;
			if (sqlParams != null && !String.IsNullOrEmpty(sqlParams.FilterExpression) && sqlParams.FilterExpression.Trim().Length > 0)
				where = " WHERE " + sqlParams.FilterExpression;

			StringBuilder query = new StringBuilder();
			query.Append("SELECT ").Append(String.Join(", ", Enum.GetNames(columnEnum)));
			query.Append(" FROM ").Append(table).Append(where);
			if (!String.IsNullOrEmpty(orderBy) && orderBy.Trim().Length > 0)
				query.Append(" ORDER BY ").Append(orderBy);
			// LIMIT NULL: every row.
			query.Append(" LIMIT @PageSize OFFSET @Start");
			query.Append(";\nSELECT count(*)::int FROM ").Append(table).Append(where);
			DbCommand command = database.GetSqlStringCommand(query.ToString());
			database.AddInParameter(command, "@PageSize", DbType.Int32, pageLength > 0 ? (object)pageLength : DBNull.Value);
			database.AddInParameter(command, "@Start", DbType.Int32, Math.Max(start, 0));
			return command;
		}

		/// <summary>
		/// The text of the embedded SQL resource named after the command.
		/// </summary>
		private static string GetCommandText(string commandName)
		{
			using (StreamReader reader = new StreamReader(typeof(StoredProcedureProvider).Assembly.GetManifestResourceStream(commandName)))
				return reader.ReadToEnd();
		}
	}

	/// <summary>
	/// Names shared by the SQL commands.
	/// </summary>
	public static class SqlUtil
	{
		/// <summary>
		/// The name, in a paged command's text, that each call gives a suffix of its own (SQL Server's
		/// temp table of the page). The PostgreSQL commands page in Portal_GetPaged and do not use it.
		/// </summary>
		public const string PAGE_INDEX = "#PageIndex";
	}
}
