// Stand-in for System.Data.SqlClient's SqlBulkCopy (SQL Server's bulk insert): hands the rows on
// to Npgsql, which writes them to PostgreSQL through a binary COPY ... FROM STDIN.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Npgsql;
using Npgsql.Schema;

namespace System.Data.SqlClient
{
	/// <summary>
	/// Options of the real client. PostgreSQL's COPY always checks constraints, so the flag changes
	/// nothing here.
	/// </summary>
	public enum SqlBulkCopyOptions
	{
		CheckConstraints = 2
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

	public sealed class SqlBulkCopy
	{
		readonly SqlConnection _connection;
		readonly SqlTransaction _transaction;
		readonly bool _ownConnection;

		/// <summary>Opens a connection of its own at the first write and holds it until Close.</summary>
		public SqlBulkCopy(string connectionString, SqlBulkCopyOptions copyOptions)
		{
			_connection = new SqlConnection(connectionString);
			_ownConnection = true;
		}

		/// <summary>Writes on the given connection, inside the given transaction when there is one.</summary>
		public SqlBulkCopy(SqlConnection connection, SqlBulkCopyOptions copyOptions, SqlTransaction externalTransaction)
		{
			_connection = connection;
			_transaction = externalTransaction;
		}

		/// <summary>Seconds.</summary>
		public int BulkCopyTimeout { get; set; }

		public string DestinationTableName { get; set; }

		public SqlBulkCopyColumnMappingCollection ColumnMappings { get; } = new SqlBulkCopyColumnMappingCollection();

		public void WriteToServer(DataTable table)
		{
			List<DataColumn> sources = new List<DataColumn>();
			List<string> destinations = new List<string>();
			foreach (SqlBulkCopyColumnMapping mapping in ColumnMappings.Items)
			{
				sources.Add(table.Columns[mapping.SourceColumn]);
				destinations.Add(mapping.DestinationColumn);
			}
			string columnList = string.Join(", ", destinations);

			if (_ownConnection && _connection.State != ConnectionState.Open)
				_connection.Open();
			NpgsqlConnection connection = _connection.InnerConnection;
			ReadOnlyCollection<NpgsqlDbColumn> columnTypes = ReadColumnTypes(connection, columnList);
			string copy = "COPY " + DestinationTableName + " (" + columnList + ") FROM STDIN (FORMAT BINARY)";
			using (NpgsqlBinaryImporter importer = connection.BeginBinaryImport(copy))
			{
				importer.Timeout = TimeSpan.FromSeconds(BulkCopyTimeout);
				foreach (DataRow row in table.Rows)
				{
					importer.StartRow();
					for (int i = 0; i < sources.Count; i++)
						importer.Write(row[sources[i]], columnTypes[i].NpgsqlDbType.Value);
				}
				importer.Complete();
			}
		}

		/// <summary>Closes the connection the copy opened itself; a caller's connection stays open.</summary>
		public void Close()
		{
			if (_ownConnection)
				_connection.Dispose();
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
	}
}
