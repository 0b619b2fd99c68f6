// Stand-in for LINQ to SQL (System.Data.Linq), which talks only to SQL Server: the context and its
// tables hand queries and changes on to linq2db against PostgreSQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.DataProvider.PostgreSQL;

namespace System.Data.Linq
{
	public class DataContext
	{
		// linq2db's DataContext, like LINQ to SQL's, holds a connection only while a query or a
		// transaction runs.
		private readonly LinqToDB.DataContext _connection;
		internal readonly List<Action<IDataContext>> Deletes = new List<Action<IDataContext>>();
		internal readonly List<Action<IDataContext>> Inserts = new List<Action<IDataContext>>();

		public DataContext(string connectionString)
		{
			// Names go out unquoted, so PostgreSQL folds them to the lower case of the schema's.
			_connection = new LinqToDB.DataContext(new DataOptions().UsePostgreSQL(connectionString,
				options => options with { IdentifierQuoteMode = PostgreSQLIdentifierQuoteMode.None }));
		}

		public Table<TEntity> GetTable<TEntity>() where TEntity : class
		{
			return new Table<TEntity>(this, _connection.GetTable<TEntity>());
		}

		/// <summary>
		/// Sends the queued deletes, then the queued inserts, in one transaction: the ambient
		/// TransactionScope's when there is one, else one of its own. When it fails nothing is kept
		/// in the database and the queues stay as they were.
		/// </summary>
		public void SubmitChanges()
		{
			using (DataContextTransaction transaction = Transactions.Transaction.Current == null ? _connection.BeginTransaction() : null)
			{
				foreach (Action<IDataContext> change in Deletes.Concat(Inserts))
					change(_connection);
				if (transaction != null)
					transaction.CommitTransaction();
			}
			Deletes.Clear();
			Inserts.Clear();
		}
	}

	public sealed class Table<TEntity> : IQueryable<TEntity> where TEntity : class
	{
		private readonly DataContext _context;
		private readonly IQueryable<TEntity> _source;

		internal Table(DataContext context, IQueryable<TEntity> source)
		{
			_context = context;
			_source = source;
		}

		public Type ElementType
		{
			get { return _source.ElementType; }
		}

		public Expression Expression
		{
			get { return _source.Expression; }
		}

		public IQueryProvider Provider
		{
			get { return _source.Provider; }
		}

		public void InsertOnSubmit(TEntity entity)
		{
			_context.Inserts.Add(connection => connection.Insert(entity));
		}

		public void DeleteOnSubmit(TEntity entity)
		{
			_context.Deletes.Add(connection => connection.Delete(entity));
		}

		public void DeleteAllOnSubmit(IEnumerable<TEntity> entities)
		{
			foreach (TEntity entity in entities)
				DeleteOnSubmit(entity);
		}

		public IEnumerator<TEntity> GetEnumerator()
		{
			return _source.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
