// Stand-in for System.Data.SqlClient's SqlBulkCopy (SQL Server's bulk insert): hands the rows on
// to Npgsql, which writes them to PostgreSQL through a binary COPY ... FROM STDIN.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using Npgsql;
using Npgsql.Schema;

namespace System.Data.SqlClient
{
	/// <summary>
	/// Options of the real client. PostgreSQL's COPY always checks constraints and fires triggers,
	/// and one COPY is atomic, so the flags change nothing here.
	/// </summary>
	[Flags]
	public enum SqlBulkCopyOptions
	{
		Default = 0,
		KeepIdentity = 1,
		CheckConstraints = 2,
		TableLock = 4,
		KeepNulls = 8,
		FireTriggers = 16,
		UseInternalTransaction = 32
	}

	public sealed class SqlBulkCopyColumnMapping
	{
		public SqlBulkCopyColumnMapping(string sourceColumn, string destinationColumn)
		{
			SourceColumn = sourceColumn;
			DestinationColumn = destinationColumn;
		}

		public string SourceColumn { get; }

		public string DestinationColumn { get; }
	}

	public sealed class SqlBulkCopyColumnMappingCollection
	{
		readonly List<SqlBulkCopyColumnMapping> _items = new List<SqlBulkCopyColumnMapping>();

		internal SqlBulkCopyColumnMappingCollection()
		{
		}

		internal IList<SqlBulkCopyColumnMapping> Items
		{
			get { return _items; }
		}

		public SqlBulkCopyColumnMapping Add(string sourceColumn, string destinationColumn)
		{
			SqlBulkCopyColumnMapping mapping = new SqlBulkCopyColumnMapping(sourceColumn, destinationColumn);
			_items.Add(mapping);
			return mapping;
		}
	}

	public sealed class SqlBulkCopy : IDisposable
	{
		readonly string _connectionString;
		readonly SqlConnection _connection;
		readonly SqlTransaction _transaction;

		/// <summary>Opens its own connection for each write.</summary>
		public SqlBulkCopy(string connectionString, SqlBulkCopyOptions copyOptions)
		{
			if (connectionString == null)
				throw new ArgumentNullException(nameof(connectionString));
			_connectionString = connectionString;
		}

		/// <summary>Writes on the given connection, inside the given transaction when there is one.</summary>
		public SqlBulkCopy(SqlConnection connection, SqlBulkCopyOptions copyOptions, SqlTransaction externalTransaction)
		{
			if (connection == null)
				throw new ArgumentNullException(nameof(connection));
			_connection = connection;
			_transaction = externalTransaction;
		}

		/// <summary>Seconds; 0 means no limit.</summary>
		public int BulkCopyTimeout { get; set; } = 30;

		public string DestinationTableName { get; set; }

		public SqlBulkCopyColumnMappingCollection ColumnMappings { get; } = new SqlBulkCopyColumnMappingCollection();

		public void WriteToServer(DataTable table)
		{
			if (table == null)
				throw new ArgumentNullException(nameof(table));
			if (string.IsNullOrEmpty(DestinationTableName))
				throw new InvalidOperationException("DestinationTableName is not set.");
			if (BulkCopyTimeout < 0)
				throw new InvalidOperationException("BulkCopyTimeout must not be negative.");

			List<DataColumn> sources = new List<DataColumn>();
			List<string> destinations = new List<string>();
			if (ColumnMappings.Items.Count == 0)
			{
				foreach (DataColumn column in table.Columns)
				{
					sources.Add(column);
					destinations.Add(column.ColumnName);
				}
			}
			else
			{
				foreach (SqlBulkCopyColumnMapping mapping in ColumnMappings.Items)
				{
					DataColumn column = table.Columns[mapping.SourceColumn];
					if (column == null)
						throw new InvalidOperationException("The source column '" + mapping.SourceColumn + "' is not in the DataTable.");
					sources.Add(column);
					destinations.Add(mapping.DestinationColumn);
				}
			}
			string columnList = string.Join(", ", destinations);

			NpgsqlConnection connection;
			bool ownConnection = _connection == null;
			bool closeAfter = false;
			if (ownConnection)
			{
				connection = new NpgsqlConnection(_connectionString);
				connection.Open();
			}
			else
			{
				connection = _connection.InnerConnection;
				if (connection.State != ConnectionState.Open)
				{
					connection.Open();
					closeAfter = true;
				}
			}
			try
			{
				ReadOnlyCollection<NpgsqlDbColumn> columnTypes = ReadColumnTypes(connection, columnList);
				string copy = "COPY " + DestinationTableName + " (" + columnList + ") FROM STDIN (FORMAT BINARY)";
				using (NpgsqlBinaryImporter importer = connection.BeginBinaryImport(copy))
				{
					importer.Timeout = BulkCopyTimeout == 0 ? Threading.Timeout.InfiniteTimeSpan : TimeSpan.FromSeconds(BulkCopyTimeout);
					foreach (DataRow row in table.Rows)
					{
						if (row.RowState == DataRowState.Deleted)
							continue;
						importer.StartRow();
						for (int i = 0; i < sources.Count; i++)
						{
							object value = row[sources[i]];
							if (value == null || value is DBNull)
							{
								importer.WriteNull();
								continue;
							}
							NpgsqlDbColumn destination = columnTypes[i];
							value = ToColumnType(value, destination.DataType);
							if (destination.NpgsqlDbType.HasValue)
								importer.Write(value, destination.NpgsqlDbType.Value);
							else
								importer.Write(value, destination.PostgresType.FullName);
						}
					}
					importer.Complete();
				}
			}
			finally
			{
				if (ownConnection)
					connection.Dispose();
				else if (closeAfter)
					connection.Close();
			}
		}

		public void Dispose()
		{
			// A connection of its own lives only for the length of one write; nothing is held.
		}

		ReadOnlyCollection<NpgsqlDbColumn> ReadColumnTypes(NpgsqlConnection connection, string columnList)
		{
			using (NpgsqlCommand command = new NpgsqlCommand("SELECT " + columnList + " FROM " + DestinationTableName + " LIMIT 0", connection))
			{
				if (_transaction != null)
					command.Transaction = _transaction.InnerTransaction;
				using (NpgsqlDataReader reader = command.ExecuteReader())
				{
					return reader.GetColumnSchema();
				}
			}
		}

		static object ToColumnType(object value, Type type)
		{
			if (type == null || type.IsInstanceOfType(value))
				return value;
			if (type == typeof(Guid) && value is string)
				return Guid.Parse((string)value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			return value;
		}
	}
}
