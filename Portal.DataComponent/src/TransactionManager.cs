using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Portal.DataComponent
{
	/// <summary>
	/// One database transaction on its own connection, shared by the commands run through it.
	/// </summary>
	public class TransactionManager
	{
		private readonly Database _database;
		private DbConnection _connection;
		private DbTransaction _transaction;

		public TransactionManager(Database database)
		{
			_database = database;
		}

		public Database Database
		{
			get { return _database; }
		}

		public DbTransaction TransactionObject
		{
			get { return _transaction; }
		}

		public bool IsOpen
		{
			get { return _transaction != null; }
		}

		/// <summary>
		/// Opens a connection and starts the transaction on it.
		/// </summary>
		public void BeginTransaction()
		{
			_connection = _database.CreateConnection();
			_connection.Open();
			_transaction = _connection.BeginTransaction();
		}

		public void Commit()
		{
			End(true);
		}

		public void Rollback()
		{
			End(false);
		}

		private void End(bool commit)
		{
			try
			{
				if (commit)
					_transaction.Commit();
				else
					_transaction.Rollback();
			}
			finally
			{
				_transaction.Dispose();
				_transaction = null;
				_connection.Dispose();
				_connection = null;
			}
		}
	}

	/// <summary>
	/// Runs a command inside a transaction, or on the database's own connection.
	/// </summary>
	public static class Utility
	{
		public static IDataReader ExecuteReader(TransactionManager transactionManager, DbCommand command)
		{
			return transactionManager.Database.ExecuteReader(command, transactionManager.TransactionObject);
		}

		public static IDataReader ExecuteReader(Database database, DbCommand command)
		{
			return database.ExecuteReader(command);
		}

		public static int ExecuteNonQuery(TransactionManager transactionManager, DbCommand command)
		{
			return transactionManager.Database.ExecuteNonQuery(command, transactionManager.TransactionObject);
		}

		public static int ExecuteNonQuery(Database database, DbCommand command)
		{
			return database.ExecuteNonQuery(command);
		}
	}
}
