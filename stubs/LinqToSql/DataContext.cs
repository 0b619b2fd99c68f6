// Stand-in for LINQ to SQL (System.Data.Linq), which talks only to SQL Server: the context and its
// tables hand queries and changes on to linq2db against PostgreSQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.DataProvider.PostgreSQL;

namespace System.Data.Linq
{
	public class DataContext
	{
		private readonly DataConnection _connection;
		internal readonly List<Action<DataConnection>> Deletes = new List<Action<DataConnection>>();
		internal readonly List<Action<DataConnection>> Inserts = new List<Action<DataConnection>>();

		public DataContext(string connectionString)
		{
			// Names go out unquoted, so PostgreSQL folds them to the lower case of the schema's.
			_connection = new DataConnection(new DataOptions().UsePostgreSQL(connectionString,
				options => options with { IdentifierQuoteMode = PostgreSQLIdentifierQuoteMode.None }));
		}

		public Table<TEntity> GetTable<TEntity>() where TEntity : class
		{
			return new Table<TEntity>(this, _connection.GetTable<TEntity>());
		}

		/// <summary>
		/// Sends the queued deletes, then the queued inserts, in one transaction; when it fails
		/// nothing is kept in the database and the queues stay as they were.
		/// </summary>
		public void SubmitChanges()
		{
			using (DataConnectionTransaction transaction = _connection.BeginTransaction())
			{
				foreach (Action<DataConnection> change in Deletes.Concat(Inserts))
					change(_connection);
				transaction.Commit();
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
