// Stand-in for System.Data.SqlClient's SqlConnection and SqlTransaction (SQL Server's client):
// each wraps an Npgsql object and hands every call on to Npgsql/PostgreSQL.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace System.Data.SqlClient
{
	public sealed class SqlConnection : DbConnection
	{
		public SqlConnection(string connectionString)
		{
			InnerConnection = new NpgsqlConnection(connectionString);
		}

		/// <summary>The Npgsql connection every call is handed on to.</summary>
		public NpgsqlConnection InnerConnection { get; }

		public override string ConnectionString
		{
			get { return InnerConnection.ConnectionString; }
			set { InnerConnection.ConnectionString = value; }
		}

		public override string Database
		{
			get { return InnerConnection.Database; }
		}

		public override string DataSource
		{
			get { return InnerConnection.DataSource; }
		}

		public override string ServerVersion
		{
			get { return InnerConnection.ServerVersion; }
		}

		public override ConnectionState State
		{
			get { return InnerConnection.State; }
		}

		public override void ChangeDatabase(string databaseName)
		{
			InnerConnection.ChangeDatabase(databaseName);
		}

		public override void Open()
		{
			InnerConnection.Open();
		}

		public override void Close()
		{
			InnerConnection.Close();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return new SqlTransaction(this, InnerConnection.BeginTransaction(isolationLevel));
		}

		protected override DbCommand CreateDbCommand()
		{
			// Commands come back as Npgsql's own NpgsqlCommand, where SqlClient's connection gives
			// a SqlCommand, so a cast to SqlCommand fails on them.
			return InnerConnection.CreateCommand();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				InnerConnection.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public sealed class SqlTransaction : DbTransaction
	{
		readonly SqlConnection _connection;

		internal SqlTransaction(SqlConnection connection, NpgsqlTransaction innerTransaction)
		{
			_connection = connection;
			InnerTransaction = innerTransaction;
		}

		/// <summary>The Npgsql transaction every call is handed on to.</summary>
		public NpgsqlTransaction InnerTransaction { get; }

		/// <summary>The connection that began this transaction.</summary>
		public new SqlConnection Connection
		{
			get { return _connection; }
		}

		protected override DbConnection DbConnection
		{
			get { return Connection; }
		}

		public override IsolationLevel IsolationLevel
		{
			get { return InnerTransaction.IsolationLevel; }
		}

		public override void Commit()
		{
			InnerTransaction.Commit();
		}

		public override void Rollback()
		{
			InnerTransaction.Rollback();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				InnerTransaction.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
