// Stand-in for Enterprise Library's data access block (Microsoft.Practices.EnterpriseLibrary.Data):
// builds Npgsql commands and hands every call on to Npgsql/PostgreSQL.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using Npgsql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
	public abstract class Database
	{
		protected Database(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; }

		/// <summary>A new, closed connection.</summary>
		public abstract DbConnection CreateConnection();

		public DbCommand GetStoredProcCommand(string storedProcedureName)
		{
			// Always an Npgsql command, whatever the database class; Enterprise Library builds
			// commands through the database's provider factory, so SqlDatabase would give a
			// SqlCommand.
			return new NpgsqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
		}

		public DbCommand GetSqlStringCommand(string query)
		{
			return new NpgsqlCommand(query) { CommandType = CommandType.Text };
		}

		public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
		{
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.Direction = ParameterDirection.Input;
			// Npgsql sends DbType.Xml as xml and DbType.Guid as uuid.
			parameter.DbType = dbType;
			// The value is first converted to the DbType's .NET type; Enterprise Library stores
			// the value as given.
			parameter.Value = ToParameterType(value, dbType);
			command.Parameters.Add(parameter);
		}

		public void SetParameterValue(DbCommand command, string parameterName, object value)
		{
			DbParameter parameter = FindParameter(command, parameterName);
			// Finds the parameter ignoring case and a leading @ or :, then converts the value to
			// its type; Enterprise Library looks the name up directly and does no conversion.
			parameter.Value = ToParameterType(value, parameter.DbType);
		}

		public IDataReader ExecuteReader(DbCommand command)
		{
			DbConnection connection = CreateConnection();
			try
			{
				connection.Open();
				command.Connection = Inner(connection);
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}

		public IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
		{
			Bind(command, transaction);
			return command.ExecuteReader();
		}

		public int ExecuteNonQuery(DbCommand command)
		{
			using (DbConnection connection = CreateConnection())
			{
				connection.Open();
				command.Connection = Inner(connection);
				return command.ExecuteNonQuery();
			}
		}

		public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
		{
			Bind(command, transaction);
			return command.ExecuteNonQuery();
		}

		static DbConnection Inner(DbConnection connection)
		{
			SqlConnection sqlConnection = connection as SqlConnection;
			return sqlConnection == null ? connection : sqlConnection.InnerConnection;
		}

		static void Bind(DbCommand command, DbTransaction transaction)
		{
			SqlTransaction sqlTransaction = transaction as SqlTransaction;
			DbTransaction inner = sqlTransaction == null ? transaction : sqlTransaction.InnerTransaction;
			command.Connection = inner.Connection;
			command.Transaction = inner;
		}

		static DbParameter FindParameter(DbCommand command, string parameterName)
		{
			string wanted = parameterName.TrimStart('@', ':');
			foreach (DbParameter parameter in command.Parameters)
			{
				if (string.Equals(parameter.ParameterName.TrimStart('@', ':'), wanted, StringComparison.OrdinalIgnoreCase))
					return parameter;
			}
			throw new ArgumentException("The command has no parameter named '" + parameterName + "'.", nameof(parameterName));
		}

		/// <summary>Turns a value into the .NET type of the DbType, as the real client does before sending it.</summary>
		static object ToParameterType(object value, DbType dbType)
		{
			if (value == null || value is DBNull)
				return DBNull.Value;
			switch (dbType)
			{
				case DbType.Int32:
					return Convert.ToInt32(value, CultureInfo.InvariantCulture);
				case DbType.Boolean:
					return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
				case DbType.String:
				case DbType.Xml:
					return Convert.ToString(value, CultureInfo.InvariantCulture);
				default:
					return value;
			}
		}
	}
}
