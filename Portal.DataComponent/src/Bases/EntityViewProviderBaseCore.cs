using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Xml.Serialization;

using Portal.BusinessComponent.Entities;

namespace Portal.DataComponent.Bases
{	
	///<summary>
	/// This class is the base class for any <see cref="EntityViewProviderBase"/> implementation.
	/// It exposes custom methods and overloads of available methods in the base class.
	///</summary>
	[Serializable]
	[System.CLSCompliant(true)]
	public abstract class EntityViewProviderBaseCore<Entity> : IEntityViewProvider<Entity> where Entity : new()
	{
		///<exclude/>
		public abstract Portal.BusinessComponent.Entities.VList<Entity> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count);
		
		///<exclude/>
		public abstract Portal.BusinessComponent.Entities.VList<Entity> Get(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count);

		#region Query Methods
		
		/// <summary>
		/// Gets all records from the data source.
		/// </summary>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetAll()
		{
			// int.MaxValue as page length returns every row starting at row 0.
			return GetAll(0, int.MaxValue);
		}
			
		/// <summary>
		/// Gets all records from the data source.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetAll(int start, int pageLength)
		{
			// A null transaction manager is passed on to the abstract GetAll through the
			// three-argument overload.
			return GetAll(null, start, pageLength);
		}
	
		/// <summary>
		/// Gets all records from the data source.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetAll(int start, int pageLength, out int count)
		{
			return GetAll(null, start, pageLength, out count);
		}
			
		/// <summary>
		/// Gets all records from the data source.
		/// </summary>
		/// <param name="transactionManager">A TransactionManager object.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetAll(TransactionManager transactionManager)
		{
			// Start 0 and int.MaxValue return the whole view in one page.
			return GetAll(transactionManager, 0, int.MaxValue );
		}
		
		/// <summary>
		/// Gets all records from the data source.
		/// </summary>
		/// <param name="transactionManager">A TransactionManager object.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetAll(TransactionManager transactionManager, int start, int pageLength)
		{
			// The count is discarded; -1 is only a placeholder.
			int count = -1;
			return GetAll(transactionManager, start, pageLength, out count);
		}

		#endregion
		
		
		#region Find Methods
	
		#region Get
		/// <summary>
		/// Returns all rows from the data source.
		/// </summary>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get()
		{
			// Null where and order-by clauses mean no filter and no explicit ordering, as far as
			// the abstract Get handles null.
			return Get(null, null, null, 0, int.MaxValue);
		}

		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(TransactionManager transactionManager)
		{
			return Get(transactionManager, null, null, 0, int.MaxValue);
		}
		
		/// <summary>
		/// Returns all rows from the data source.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(int start, int pageLength)
		{
			return Get(null, null, null, start, pageLength);
		}
		
		/// <summary>
		/// Returns all rows from the data source.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(int start, int pageLength, out int count)
		{
			return Get(null, null, null, start, pageLength, out count);
		}

		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(TransactionManager transactionManager, int start, int pageLength)
		{
			return Get(transactionManager, null, null, start, pageLength);
		}

		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			return Get(transactionManager, null, null, start, pageLength, out count);
		}
		
		/// <summary>
		/// Returns all rows from the data source.
		/// </summary>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(string whereClause, string orderBy)
		{
			// The empty transaction manager is filled in by the paged overload this call reaches.
			return Get(whereClause, orderBy, 0, int.MaxValue);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="transactionManager">The transaction manager.</param>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(TransactionManager transactionManager, string whereClause, string orderBy)
		{
			return Get(transactionManager, whereClause, orderBy, 0, int.MaxValue);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(string whereClause, string orderBy, int start, int pageLength)
		{
			return Get(null, whereClause, orderBy, start, pageLength);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			return Get(null, whereClause, orderBy, start, pageLength, out count);
		}

		/// <summary>
		/// Gets rows from the datasource based on the specified WHERE clause.
		/// </summary>
		/// <param name="transactionManager">The TransactionManager object</param>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Get(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength)
		{
			int count = -1;
			// Every Get overload ends in the abstract six-argument Get, which alone sets count.
			return Get(transactionManager, whereClause, orderBy, start, pageLength, out count);
		}
		#endregion
		
		#region GetPaged
		
		/// <summary>
		/// Gets a page of rows from the datasource.
		/// </summary>
		/// <param name="count">output parameter to return total item count.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetPaged(out int count)
		{
			return GetPaged(null, out count);
		}
		
		/// <summary>
		/// Gets a page of rows from the datasource.
		/// </summary>
		/// <param name="mgr">The TransactionManager object</param>
		/// <param name="count">output parameter to return total item count.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetPaged(TransactionManager mgr, out int count)
		{
			// Empty strings, not null, stand for no filter and no ordering; start 0 and
			// int.MaxValue ask for every row.
			return GetPaged(mgr, String.Empty, String.Empty, 0, int.MaxValue, out count);
		}


		
		/// <summary>
		/// Gets a page of rows from the datasource.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">output parameter to return total item count.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetPaged(int start, int pageLength, out int count)
		{
			return GetPaged(null, start, pageLength, out count);
		}

			
			
		/// <summary>
		/// Gets a page of rows from the datasource.
		/// </summary>
		/// <param name="mgr">The TransactionManager object</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">output parameter to return total item count.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetPaged(TransactionManager mgr, int start, int pageLength, out int count)
		{
			return GetPaged(mgr, String.Empty, String.Empty, start, pageLength, out count);
		}
			
		/// <summary>
		/// Gets a page of rows from the datasource.
		/// </summary>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="count">output parameter to return total item count.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>	
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetPaged(string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			return GetPaged(null, whereClause, orderBy, start, pageLength, out count);
		}
		
		/// <summary>
		/// Gets a page of rows from the datasource.
		/// </summary>
		/// <param name="mgr">The TransactionManager object</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="count">output parameter to return total item count.</param>
		/// <returns>Returns a VList&lt;Entity&gt; instance.</returns>		
		public virtual Portal.BusinessComponent.Entities.VList<Entity> GetPaged(TransactionManager mgr, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			// GetPaged adds nothing to Get; both reach the same abstract query with the same
			// arguments.
			return Get(mgr, whereClause, orderBy, start, pageLength, out count);
		}


		#endregion

		#region GetTotal Items
		/// <summary>
		/// Gets the count of a potential query
		/// </summary>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="count">output parameter to return total item count.</param>
		public virtual int GetTotalItems(string whereClause, out int count)
		{
			return GetTotalItems(null, whereClause, out count);
		}
			
		/// <summary>
		/// Gets the count of a potential query
		/// </summary>
		/// <param name="mgr">The TransactionManager object</param>
		/// <param name="whereClause">Filter of columns. Internally uses a Dynamic SQL statement.</param>
		/// <param name="count">output parameter to return total item count.</param>
		public virtual int GetTotalItems(TransactionManager mgr, string whereClause, out int count)
		{
			// Page length 0 is asked for so that count is filled while the rows returned are
			// thrown away; the result is only as cheap as the abstract Get makes a zero-length
			// page.
			GetPaged(mgr, whereClause, String.Empty, 0, 0, out count);
			// The same value is both returned and given back through count.
			return count;
		}
		#endregion

		#endregion
		
			#region Find By Parameters

		#region Find

		/// <summary>
		/// Gets rows from the datasource based on the parameter filter.
		/// </summary>
		/// <remarks>Operators are defined in the <see cref="FilterParameter"/> class.</remarks>
		/// <param name="parameters">Collection of IFilterParameter objects.</param>
		/// <returns>A VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Find(IFilterParameterCollection parameters)
		{
			return Find(null, parameters);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the parameter filter.
		/// </summary>
		/// <param name="transactionManager">A TransactionManager object.</param>
		/// <param name="parameters">Collection of IFilterParameter objects.</param>
		/// <returns>A VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Find(TransactionManager transactionManager, IFilterParameterCollection parameters)
		{
			// A null order-by leaves the ordering to the overload that runs the query.
			return Find(transactionManager, parameters, null);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the parameter filter.
		/// </summary>
		/// <remarks>Operators are defined in the <see cref="FilterParameter"/> class.</remarks>
		/// <param name="parameters">Collection of IFilterParameter objects.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <returns>A VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Find(IFilterParameterCollection parameters, string orderBy)
		{
			return Find(null, parameters, orderBy);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the parameter filter.
		/// </summary>
		/// <param name="transactionManager">A TransactionManager object.</param>
		/// <param name="parameters">Collection of IFilterParameter objects.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <returns>A VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy)
		{
			// The count is discarded; this overload asks for all rows from row 0.
			int count = 0;
			return Find(transactionManager, parameters, orderBy, 0, int.MaxValue, out count);
		}

		
		/// <summary>
		/// Gets rows from the datasource based on the parameter filter.
		/// </summary>
		/// <remarks>Operators are defined in the <see cref="FilterParameter"/> class.</remarks>
		/// <param name="parameters">Collection of IFilterParameter objects.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">output parameter to get total records for query</param>
		/// <returns>A VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Find(IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			return Find(null, parameters, orderBy, start, pageLength, out count);
		}
		
		/// <summary>
		/// Gets rows from the datasource based on the parameter filter.
		/// </summary>
		/// <param name="transactionManager">A TransactionManager object.</param>
		/// <param name="parameters">Collection of IFilterParameter objects.</param>
		/// <param name="orderBy">Bame-value pair for the OrderBy Transact-SQL clause.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">output parameter to get total records for query</param>
		/// <returns>A VList&lt;Entity&gt; instance.</returns>
		public virtual Portal.BusinessComponent.Entities.VList<Entity> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			// This base version never queries: it always returns null with count 0, so callers of
			// Find on a provider that does not override it must handle a null list.
			count = 0;
			return null;
		}
		

		#endregion Find
		#endregion
    }
    
	#region EntityViewProviderBase

	/// <summary>
	/// This class is the base class for any <see cref="EntityViewProviderBase"/> implementation.
	/// It exposes custom methods and overloads of available methods in the base class.
	///</summary>
	[Serializable]
	[System.CLSCompliant(true)]
	public abstract class EntityViewProviderBase<Entity>: EntityViewProviderBaseCore<Entity> where Entity: new()
	{
	} // end class
	#endregion				
} // end namespace
