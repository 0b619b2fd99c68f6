#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Sql;
using System.Data;

using Portal.DataComponent;
using Portal.DataComponent.Bases;
using Microsoft.Practices.EnterpriseLibrary.Security;
using Portal.BusinessComponent.Entities;

#endregion

namespace Portal.EntityServices
{
	///<summary>
	/// This class is the base class for any <see cref="PortalBusinessObjectDetailsServiceBase"/> implementation.
	/// It exposes methods that maps to StoredProcedures and Views defined in the database as well as ForeignKeys and IndexKeys already defined in <see cref="PortalBusinessObjectDetails"/> and its related Entities.
	/// All methods in this class handles <see cref="PortalBusinessObjectDetails"/> <c>DeepLoad and DeepSave</c> properly.
	///	<para>All Security framework hooks are also exposed here through the multiple SecurityContext references available across methods.</para>
	/// </summary>
	[CLSCompliant(true)]
	[DataObject]
	public class PortalBusinessObjectDetailsServiceBase : ServiceBase<PortalBusinessObjectDetails, PortalBusinessObjectDetailsKey>
	{
		#region Properties
		
		///<summary>
		/// .ctor
		///</summary>
		public PortalBusinessObjectDetailsServiceBase(){}
		
		///<summary>
		/// Constructs a Transient instance of <see cref="PortalBusinessObjectDetails"/> with the minimum fields required
		/// to save a new record (similar to a constructor)
		///</summary>
		public static PortalBusinessObjectDetails CreatePortalBusinessObjectDetails(System.Guid businessObjectId, System.String businessObjectPropertyName, System.String businessObjectPropertyValue, System.Int32 businessObjectType)
		{
			// Only the four required fields are set here. The record is not written to the
			// database until it is passed to Insert or Save.
			PortalBusinessObjectDetails entity = new PortalBusinessObjectDetails();
				entity.BusinessObjectId = businessObjectId;
				entity.BusinessObjectPropertyName = businessObjectPropertyName;
				entity.BusinessObjectPropertyValue = businessObjectPropertyValue;
				entity.BusinessObjectType = businessObjectType;
			return entity;
		}
		
		#endregion
		
		#region Security context
		
		///<summary>
		/// SecurityContext instance that allows access to the current user operation rights as well as the Read-Only AuthenticationToken
		///</summary>
		public static SecurityContext<PortalBusinessObjectDetails> SecurityContext
		{
			// Static, so every caller sees the one shared context.
			get{ return securityContext;}
		}
		
		#endregion
				
		#region GetByBusinessObjectId

		/// <summary>
		///		<para>Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with the property 'businessObjectId'
		/// <para> Records will be not limited in this version. It will returns 'defaultMaxRecords' = 10,000 rows maximum. </para>
		/// </para>
		/// </summary>
		/// <param name="businessObjectId"></param>
		/// <returns>Returns a list of related PortalBusinessObjectDetails</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual TList<PortalBusinessObjectDetails> GetByBusinessObjectId(System.Guid businessObjectId)
		{
			// The count is discarded. The -1 is only a starting value for the out argument.
			int count = -1;
			// With start 0 and defaultMaxRecords, only the first 10,000 rows are requested. An
			// owner with more detail rows than that needs the paged overload to read the rest.
			return GetByBusinessObjectId(businessObjectId, 0, defaultMaxRecords, out count);
		}

        /// <summary>
        /// Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with the property 'businessObjectId'
		/// <br/>Current TransactionManager (if any) or no transaction is used to execute the query against the database.
        /// </summary>
        /// <param name="businessObjectId"></param>
        /// <param name="start">Row number at which to start reading (1 based)</param>
        /// <param name="pageLength">number of rows to return</param>
        /// <param name="totalCount">(Recordsets only) The total number of records in the recordset</param>
        /// <returns>Returns a TList of related PortalBusinessObjectDetails</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual TList<PortalBusinessObjectDetails> GetByBusinessObjectId(System.Guid businessObjectId, int start, int pageLength, out int totalCount)
		{
			// The operation name is checked before any transaction is opened, so a refused call
			// does no database work.
			SecurityContext.IsAuthorized("GetByBusinessObjectId");
			TList<PortalBusinessObjectDetails> returnList = null;
			// totalCount is set before the try block, so a failure swallowed by the policy leaves
			// it at -1, unless the provider had already assigned it before failing. Callers can
			// read -1 as "no count available".
			totalCount = -1;	
			
			TransactionManager transactionManager = null;
			try
			{
				// Reads pass noTranByDefault and never commit. The summary says the current
				// transaction is used if there is one and no transaction otherwise, so the manager
				// may be null here. That is why the rollback below checks for null.
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The provider's result is copied into a new TList here. GetAll, GetPaged and Find
				// return the provider's list as it comes.
				returnList = new TList<PortalBusinessObjectDetails>(currentProvider.PortalBusinessObjectDetailsProvider.GetByBusinessObjectId(transactionManager, businessObjectId, start, pageLength, out totalCount));
			}
			catch (Exception err)
			{
			    // A failed read still rolls back an open manager, and that manager may belong to
			    // an enclosing scope, since the rollback is not limited to transactions opened
			    // here.
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				// When the policy swallows the error, returnList stays null. A null result
				// therefore means a handled failure, not an empty match.
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
		
			return returnList;
		}
		#endregion
		
		#region Get By Index Functions

		/// <summary>
		/// 	Gets a <see cref="PortalBusinessObjectDetails"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with the PK property 'businessObjectsDetailsId'
		/// </summary>
		/// <param name="key">PrimaryKey</param>
		/// <returns>Returns an instance of <see cref="PortalBusinessObjectDetails"/></returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public override PortalBusinessObjectDetails Get(PortalBusinessObjectDetailsKey key)
		{
			// A null key throws a NullReferenceException on this line, before any authorization
			// check and outside the exception policy.
			return GetByBusinessObjectsDetailsId(key.BusinessObjectsDetailsId);
		}


		/// <summary>
		/// 	Gets a <see cref="PortalBusinessObjectDetails"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with the property 'businessObjectsDetailsId'
		///  <para> Records will be not limited in this version. It will returns 'defaultMaxRecords' = 10,000 rows maximum. </para>
		/// </summary>
		/// <param name="businessObjectsDetailsId">Primary Key</param>
		/// <returns>Returns an instance of PortalBusinessObjectDetails</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(System.Int32 businessObjectsDetailsId)
		{
			int count = -1;
			// The paging arguments are passed on even for a primary-key lookup. The return type is
			// a single entity, so at most one comes back.
			return GetByBusinessObjectsDetailsId(businessObjectsDetailsId, 0, defaultMaxRecords, out count);
		}

        /// <summary>
        /// 	Gets PortalBusinessObjectDetails instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with the property 'businessObjectsDetailsId'
		/// <br/>Current TransactionManager (if any) or no transaction is used to execute the query against the database.
        /// </summary>
        /// <param name="businessObjectsDetailsId">Primary Key</param>
        /// <param name="start">Row number at which to start reading (1 based)</param>
        /// <param name="pageLength">number of rows to return</param>
        /// <param name="totalCount">(Recordsets only) The total number of records in the recordset</param>
        /// <returns>Returns an instance of PortalBusinessObjectDetails</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(System.Int32 businessObjectsDetailsId, int start, int pageLength, out int totalCount)
		{
			// This check also runs when the method is reached through Get(key) or
			// DeepLoadByBusinessObjectsDetailsId, because both call into this overload.
			SecurityContext.IsAuthorized("GetByBusinessObjectsDetailsId");
			totalCount = -1;	
			PortalBusinessObjectDetails returnEntity = null;
			
			TransactionManager transactionManager = null;
			try
			{
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// returnEntity stays null if the policy swallows an error, so the caller cannot
				// tell a handled failure from a key that matches no row.
				returnEntity = currentProvider.PortalBusinessObjectDetailsProvider.GetByBusinessObjectsDetailsId(transactionManager,businessObjectsDetailsId,start,pageLength,out totalCount);
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
		
			return returnEntity;
		}
		#endregion
		
		
		#region Get Functions
		/// <summary>
		///		<para>Gets All <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items</para>
		/// </summary>
		/// <returns>Returns a typed collection of PortalBusinessObjectDetails objects.</returns>
		public override TList<PortalBusinessObjectDetails> GetAll()
		{
			int count = -1;
			// Like the other convenience overloads, this caps GetAll at 10,000 rows from start 0.
			// Larger tables have to be read page by page.
			return GetAll(0, defaultMaxRecords, out count);
		}
			
		///<summary>
		/// 	Gets All <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items
		/// <br/>Current TransactionManager (if any) or no transaction is used to execute the query against the database.
		///</summary>
		/// <param name="start">Row number at which to start reading (1 based)</param>
		/// <param name="pageLength">number of rows to return</param>
		/// <param name="totalCount">(Recordsets only) The total number of records in the recordset</param>
		/// <returns>Returns a typed collection of PortalBusinessObjectDetails objects.</returns>
		public virtual TList<PortalBusinessObjectDetails> GetAll(int start, int pageLength, out int totalCount)
		{
			SecurityContext.IsAuthorized("GetAll");
			TList<PortalBusinessObjectDetails> returnList = null;
			totalCount = -1;
			
			TransactionManager transactionManager = null;
			try
			{
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The provider's list is returned as is. It is null only when an error was
				// swallowed.
				returnList = currentProvider.PortalBusinessObjectDetailsProvider.GetAll(transactionManager, start , pageLength , out totalCount);			
            }
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
		
			return returnList;
		}
		#endregion		
		
		#region GetPaged Functions			

		/// <summary>
		/// Gets a <see cref="IDataReader"/> instance wrapping a paged list of <see cref="PortalBusinessObjectDetails"/> instances.
		/// <br />Current TransactionManager (if any) or no transaction is used to execute the query against the database.
		/// </summary>
		/// <param name="totalCount">(Recordsets only) The total number of PortalBusinessObjectDetails records in the recordset</param>
		/// <returns>Returns A <see cref="TList{PortalBusinessObjectDetails}"/> class that wraps data source wrapping the data specified in the WHERE and ORDER BY clauses.</returns>
		public virtual TList<PortalBusinessObjectDetails> GetPaged(out int totalCount)
		{
			// Null where and order-by clauses mean no filter and no explicit ordering, and the
			// same 10,000-row cap applies.
			return GetPaged(null, null, 0, defaultMaxRecords, out totalCount);
		}
		
		/// <summary>
		/// Gets a <see cref="IDataReader"/> instance wrapping a paged list of <see cref="PortalBusinessObjectDetails"/> instances.
		/// <br />Current TransactionManager (if any) or no transaction is used to execute the query against the database.
		/// </summary>		
		/// <param name="start">Row number at which to start reading (1 based)</param>
		/// <param name="pageLength">number of rows to return</param>
		/// <param name="totalCount">(Recordsets only) The total number of PortalBusinessObjectDetails records in the recordset</param>
		/// <returns>Returns A <see cref="TList{PortalBusinessObjectDetails}"/> class that wraps data source wrapping the data specified in the WHERE and ORDER BY clauses.</returns>
		public virtual TList<PortalBusinessObjectDetails> GetPaged(int start, int pageLength, out int totalCount)
		{
			// Passes null clauses, so this is an unfiltered page of the given size.
			return GetPaged(null, null, start, pageLength, out totalCount);
		}		
		
		/// <summary>
		/// Get overload for PortalBusinessObjectDetails to grab additional rows from a paged resultset.
		/// <br/> Current TransactionManager (if any) or no transaction is used to execute the query against the database.
		/// <br/> Supports Server wide in memory page caching when enabled in web.config.
		/// </summary>
		/// <param name="whereClause">Specifies the condition for the page</param>
		/// <param name="start">Row number at which to start reading (1 based)</param>
		/// <param name="pageLength">number of rows to return</param>
		/// <param name="orderBy">Specifies the field to sort on and the direction</param>
		/// <param name="totalCount">(Recordsets only) The total number of PortalBusinessObjectDetails records in the recordset</param>
		/// <returns>Returns a <see cref="TList{PortalBusinessObjectDetails}"/> class that wraps data source wrapping the data specified in the WHERE and ORDER BY clauses.</returns>
		public override TList<PortalBusinessObjectDetails> GetPaged(string whereClause, string orderBy, int start, int pageLength, out int totalCount)
		{
			// All GetPaged overloads end here, so this is the only authorization check on the
			// paged path.
			SecurityContext.IsAuthorized("GetPaged");
			totalCount = -1;
			TList<PortalBusinessObjectDetails> returnList = null;
					
			TransactionManager transactionManager = null;
			try
			{
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// whereClause and orderBy go to the provider exactly as given, with nothing
				// changed in this layer.
				returnList = currentProvider.PortalBusinessObjectDetailsProvider.GetPaged(transactionManager, whereClause, orderBy, start, pageLength, out totalCount);
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
		
			return returnList;
		}
		
        ///<summary>
        /// Gets the total items count contained in this collection.
        ///</summary>
        /// <param name="totalCount">out parameter that will collect the total items in the collection</param>        
        /// <param name="whereClause">WHERE Clause to filter the fetching </param>
        /// <returns>Returns the total items number of the correponding collection, -1 if errors occured</returns>
        public int GetTotalItems(string whereClause, out int totalCount)
        {
			// The count is obtained by fetching up to 10,000 rows and discarding them. The return
			// value and totalCount always hold the same number, which is -1 when a handled error
			// was swallowed before the provider assigned it.
			GetPaged(whereClause, null, 0, defaultMaxRecords, out totalCount);
			return totalCount;
        }
		#endregion
			
		#region Find By query Functions
		/// <summary>
		/// 	<para>Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items that matches the given WHERE clause.</para>
		/// </summary>
		/// <remarks>
		/// 	<para>Examples of valid WHERE Clause include : </para>
		/// 	<code>
		/// 	AccountId > 50
		/// 	IsActive = 1
		/// 	FirstName like 'Paul%'
		/// 	FirstName like 'Anna%' or State='Italy'
		/// 	(ActivationDate - CreationDate) > 365
		/// 	(CreationDate + 15.5) < Getdate()
		/// 	CategoryId IN ( 1, 2, 3, 34 )
		/// 	Len(Description) < 100
		/// 	SUBSTRING(Title,1,1) IN ( 'T', 'C', 'S' )
		/// 	abs(AccountId) > 55</code>
		/// </remarks>
		/// <remarks>
		/// 	<para>Our Find clause supports following symbols</para>
		/// 	<list type="bullet">
		/// 		<listheader>
		/// 			<term>Symbol</term>
		/// 			<description>Description</description>
		/// 		</listheader>
		/// 		<item>
		/// 			<term>=</term>
		/// 			<description>Equal</description>
		/// 		</item>
		/// 		<item>
		/// 			<term><></term>
		/// 			<description>Not equal To</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>></term>
		/// 			<description>Greater than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>>=</term>
		/// 			<description>Greater than Equal To</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>!></term>
		/// 			<description>Not Greater than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term><</term>
		/// 			<description>Less than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term><=</term>
		/// 			<description>Less Than Equal To</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>!<</term>
		/// 			<description>Not Less than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>%</term>
		/// 			<description>Wild card, for like expression</description>
		/// 			<term>Example usage :</term>
		/// 			<term> "AccountTitle like 'Henry%'"</term>
		/// 			<term> "AccountTitle = 'Henry'"</term>
		/// 		</item>
		/// 		<item>
		/// 			<term>AND</term>
		/// 			<description>Logical AND</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>OR</term>
		/// 			<description>Logical OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>()</term>
		/// 			<description>Logical Group</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>+</term>
		/// 			<description>Add</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>-</term>
		/// 			<description>Substract</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>*</term>
		/// 			<description>Multiply</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>/</term>
		/// 			<description>Divide</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>'</term>
		/// 			<description>String work delimiter</description>
		/// 			<example>
		/// AccountTitle = 'for example, "Henry's Pub"'
		/// 			</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>~</term>
		/// 			<description>Bitwise NOT</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>&</term>
		/// 			<description>Bitwise AND</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>|</term>
		/// 			<description>Bitwise OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>^</term>
		/// 			<description>Bitwise EXCLUSTIVE OR</description>
		/// 		</item>
		/// 	</list>
		/// </remarks>
		/// <param name="whereClause">Specifies the condition for the rows returned by a query.</param>
		/// <returns>Returns a strongly typed collection of PortalBusinessObjectDetails objects.</returns>
		public virtual TList<PortalBusinessObjectDetails> Find(string whereClause)
		{
			int count = -1;
			// This passes the clause through with start 0 and the 10,000-row cap. The count is
			// discarded.
			return Find(whereClause, 0, defaultMaxRecords, out count);
		}
		
		/// <summary>
		/// 	<para>Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items that matches the given WHERE clause.</para>
		///		<para>Examples of valid WHERE Clause include : </para>
		/// 	<code>
		/// 	AccountId > 50
		/// 	AccountId BETWEEN 50 AND 100
		/// 	IsActive = 1
		/// 	FirstName LIKE 'Paul%'
		/// 	FirstName LIKE 'Anna%' OR State='Italy'
		/// 	(ActivationDate - CreationDate) > 365
		/// 	(CreationDate + 15.5) < Getdate()
		/// 	CategoryId IN ( 1, 2, 3, 34 )
		/// 	Len(Description) < 100
		/// 	SUBSTRING(Title,1,1) IN ( 'T', 'C', 'S' )
		/// 	abs(AccountId) > 55
		/// 	</code>
		/// </summary>
		/// <remarks>
		/// 	<para>Our Find clause supports following symbols</para>
		/// 	<list type="number">
		/// 		<listheader><term>Symbol</term><description>Description</description></listheader>
		/// 		<item><term>=</term><description>Equal</description></item>
		/// 		<item><term><></term><description>Not equal To</description></item>
		/// 		<item><term>></term><description>Greater than</description></item>
		/// 		<item><term>>=</term><description>Greater than Equal To</description></item>
		/// 		<item><term>!></term><description>Not Greater than</description></item>
		/// 		<item><term><</term><description>Less than</description></item>
		/// 		<item><term><=</term><description>Less Than Equal To</description></item>
		/// 		<item><term>!<</term><description>Not Less than</description></item>
		/// 		<item><term>%</term><description>Wild card, for like expression <para>Example usage :</para> <para> "AccountTitle like 'Henry%'"</para> <para> "AccountTitle = 'Henry'"</para></description></item>
		/// 		<item><term>AND</term><description>Logical AND</description></item>
		/// 		<item><term>OR</term><description>Logical OR</description></item>
		/// 		<item><term>()</term><description>Logical Group</description></item>
		/// 		<item><term>+</term><description>Add</description></item>
		/// 		<item><term>-</term><description>Substract</description></item>
		/// 		<item><term>*</term><description>Multiply</description></item>
		/// 		<item><term>/</term><description>Divide</description></item>
		/// 		<item><term>'</term><description>String work delimiter</description><example> AccountTitle = 'for example, "Henry's Pub"'</example></item>
		/// 		<item><term>~</term><description>Bitwise NOT</description></item>
		/// 		<item><term>&</term><description>Bitwise AND</description></item>
		/// 		<item><term>|</term><description>Bitwise OR</description></item>
		/// 		<item><term>^</term><description>Bitwise EXCLUSTIVE OR</description></item>
		/// 	</list>
		/// </remarks>
		/// <param name="whereClause">Specifies the condition for the rows returned by a query.</param>
		/// <param name="start">Row number at which to start reading (1 based)</param>
		/// <param name="pageLength">number of rows to return</param>
		///  <param name="totalCount">(Recordsets only) The total number of records in the recordset</param>
		///<returns>Returns a strongly typed collection of PortalBusinessObjectDetails objects.</returns>
		public override TList<PortalBusinessObjectDetails> Find(string whereClause, int start, int pageLength, out int totalCount)
		{
			// Both Find overloads that hit the provider check the same operation name "Find",
			// whether given a string clause or filter parameters.
			SecurityContext.IsAuthorized("Find");
			totalCount = -1;	
			TList<PortalBusinessObjectDetails> returnList = null;

			TransactionManager transactionManager = null;
			try
			{
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// whereClause is handed to the provider unchanged. Any reference to a column must
				// match what the provider accepts.
				returnList = currentProvider.PortalBusinessObjectDetailsProvider.Find(transactionManager, whereClause, start, pageLength, out totalCount);
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
		
			return returnList;
		}
		

		/// <summary>
		///	Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with a list of filters.
		/// <para> If parameters is empty, all the object's records are returned. We can then define our paging parameters.  </para>
		/// </summary>
		/// <remarks>
		/// 	<para>Our Find method supports following filters</para>
		/// 	<para>For simple filter parameter construct, see <see cref="ParameterAdv"/> for a more powerful, but slower to run derived class.</para>
		/// 	<list type="bullet">
		/// 		<listheader>
		/// 			<term>Name</term>
		/// 			<description>Description</description>
		/// 		</listheader>
		/// 		<item>
		/// 			<term>OrderBy</term>
		/// 			<description>To order a column</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>Top</term>
		/// 			<description>To return top rows only eg. Top 5</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>GroupBy</term>
		/// 			<description>To Group the result eg. 'Title'</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>Distinct</term>
		/// 			<description>To return only distinct result eg. 'Title'</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>=</term>
		/// 			<description>Equal</description>
		/// 			<example> AccountTitle = 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term><></term>
		/// 			<description>Not equal To</description>
		/// 			<example> JobName <> 'Tester' </example>
		/// 		</item>
		/// 		<item>
		/// 			<term>></term>
		/// 			<description>Greater than</description>
		/// 			<example> TotalOrder > 322</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>>=</term>
		/// 			<description>Greater than Equal To</description>
		/// 			<example> TotalOrder >= 322</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>!></term>
		/// 			<description>Not Greater than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term><</term>
		/// 			<description>Less than</description>
		/// 			<example> JobName <> 'Tester' </example>
		/// 		</item>
		/// 		<item>
		/// 			<term><=</term>
		/// 			<description>Less Than Equal To</description>
		/// 			<example> TotalOrder <= 123123</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>!<</term>
		/// 			<description>Not Less than</description>
		/// 			<example> TotalOrder !< 100</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>%</term>
		/// 			<description>Wild card 
		/// 				<para>Example usage</para>
		/// 				<para> "AccountTitle like 'Henry%'"</para>
		/// 				<para> "AccountTitle = 'Henry'"</para>
		/// 			</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>and</term>
		/// 			<description>And</description>
		/// 			<example> TotalOrder >= 322 and Title <> 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>or</term>
		/// 			<description>Or</description>
		/// 			<example> TotalOrder >= 322 or Title <> 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>()</term>
		/// 			<description>Grouping symbol</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>+</term>
		/// 			<description>Add</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>-</term>
		/// 			<description>Substract</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>*</term>
		/// 			<description>Multiply</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>/</term>
		/// 			<description>Divide</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>'</term>
		/// 			<description>String work delimiter <example> AccountTitle = 'for example, "Henry's Pub"'</example></description>
		/// 		</item>
		/// 		<item>
		/// 			<term>~</term>
		/// 			<description>Bitwise NOT</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>&</term>
		/// 			<description>Bitwise AND</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>|</term>
		/// 			<description>Bitwise OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>^</term>
		/// 			<description>Bitwise EXCLUSTIVE OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>FilterParameters</term>
		/// 			<description>
		/// 				Encapsulate a collection (FilterParameterCollection) of parameters to pass to a query.
		/// 				Each FilterParameter supports filter string with the following format :
		/// 				<para>ColumnName</para>
		/// 				<para>Operator</para>
		/// 				<para>ValueName</para>
		/// 				Consider the following example: 
		/// 				<example>
		/// 				<para>For simple filter construct </para>
		/// 				<para>Column.StartsWith(value)</para>
		/// 				<para>Column.EndsWith(value)</para>
		/// 				<para>Column.Contains(value)</para>
		/// 				<para>FilterParameterCollection filters = new FilterParameterCollection();</para>
		/// 				<para>filters.Add(new SqlFilterParameter(ColumnsBase.FirstName, MatchType.StartsWith, "z"));</para>
		/// 				<para>TList&lt;PortalBusinessObjectDetails&gt; PortalBusinessObjectDetailss = DataRepository.PortalBusinessObjectDetailsProvider.Find(filters);</para>
		/// 				Filter strings are also supported. 
		/// 				<para>An example of creating the string based filter is:</para>
		/// 				<para>FilterParameterCollection filters = new FilterParameterCollection();</para>
		/// 				<para>filters.Add(new SqlFilterParameter("FirstName", "@FirstName", "%z%", "like"));</para>
		/// 				<para>TList&lt;PortalBusinessObjectDetails&gt; PortalBusinessObjectDetailss = DataRepository.PortalBusinessObjectDetailsProvider.Find(filters);</para>
		/// 				</example>
		/// 			</description>
		/// 		</item>
		/// 	</list>
		/// </remarks>
		/// <param name="parameters">A <see cref="FilterParameterCollection"/> containing a collection of <see cref="IFilterParameter"/> objects representing a filter to apply to the request. May be null to represent no filter is required.</param>
		/// <returns>Returns a strongly typed collection of <see cref="PortalBusinessObjectDetails"/> objects.</returns>
		public virtual TList<PortalBusinessObjectDetails> Find(IFilterParameterCollection parameters)
		{
			// A null orderBy leaves ordering to the provider. The summary allows parameters to be
			// null for no filter.
			return Find(parameters, null);
		}
		
		/// <summary>
		///	Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with a list of filters and a custom OrderBy clause.
		/// <para> If parameters is empty, all the object's records are returned ordered by the orderBy Clause. We can then define our paging parameters.  </para>
		/// </summary>
		/// <remarks>
		/// 	<para>Our Find method supports following filters</para>
		/// 	<para>For simple filter parameter construct, see <see cref="ParameterAdv"/> for a more powerful, but slower to run derived class.</para>
		/// 	<list type="bullet">
		/// 		<listheader>
		/// 			<term>Name</term>
		/// 			<description>Description</description>
		/// 		</listheader>
		/// 		<item>
		/// 			<term>OrderBy</term>
		/// 			<description>To order a column</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>Top</term>
		/// 			<description>To return top rows only eg. Top 5</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>GroupBy</term>
		/// 			<description>To Group the result eg. 'Title'</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>Distinct</term>
		/// 			<description>To return only distinct result eg. 'Title'</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>=</term>
		/// 			<description>Equal</description>
		/// 			<example> AccountTitle = 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term><></term>
		/// 			<description>Not equal To</description>
		/// 			<example> JobName <> 'Tester' </example>
		/// 		</item>
		/// 		<item>
		/// 			<term>></term>
		/// 			<description>Greater than</description>
		/// 			<example> TotalOrder > 322</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>>=</term>
		/// 			<description>Greater than Equal To</description>
		/// 			<example> TotalOrder >= 322</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>!></term>
		/// 			<description>Not Greater than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term><</term>
		/// 			<description>Less than</description>
		/// 			<example> JobName <> 'Tester' </example>
		/// 		</item>
		/// 		<item>
		/// 			<term><=</term>
		/// 			<description>Less Than Equal To</description>
		/// 			<example> TotalOrder <= 123123</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>!<</term>
		/// 			<description>Not Less than</description>
		/// 			<example> TotalOrder !< 100</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>%</term>
		/// 			<description>Wild card 
		/// 				<para>Example usage</para>
		/// 				<para> "AccountTitle like 'Henry%'"</para>
		/// 				<para> "AccountTitle = 'Henry'"</para>
		/// 			</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>and</term>
		/// 			<description>And</description>
		/// 			<example> TotalOrder >= 322 and Title <> 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>or</term>
		/// 			<description>Or</description>
		/// 			<example> TotalOrder >= 322 or Title <> 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>()</term>
		/// 			<description>Grouping symbol</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>+</term>
		/// 			<description>Add</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>-</term>
		/// 			<description>Substract</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>*</term>
		/// 			<description>Multiply</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>/</term>
		/// 			<description>Divide</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>'</term>
		/// 			<description>String work delimiter <example> AccountTitle = 'for example, "Henry's Pub"'</example></description>
		/// 		</item>
		/// 		<item>
		/// 			<term>~</term>
		/// 			<description>Bitwise NOT</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>&</term>
		/// 			<description>Bitwise AND</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>|</term>
		/// 			<description>Bitwise OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>^</term>
		/// 			<description>Bitwise EXCLUSTIVE OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>FilterParameters</term>
		/// 			<description>
		/// 				Encapsulate a collection (FilterParameterCollection) of parameters to pass to a query.
		/// 				Each FilterParameter supports filter string with the following format :
		/// 				<para>ColumnName</para>
		/// 				<para>Operator</para>
		/// 				<para>ValueName</para>
		/// 				Consider the following example: 
		/// 				<example>
		/// 				<para>For simple filter construct </para>
		/// 				<para>Column.StartsWith(value)</para>
		/// 				<para>Column.EndsWith(value)</para>
		/// 				<para>Column.Contains(value)</para>
		/// 				<para>FilterParameterCollection filters = new FilterParameterCollection();</para>
		/// 				<para>filters.Add(new SqlFilterParameter(ColumnsBase.FirstName, MatchType.StartsWith, "z"));</para>
		/// 				<para>TList&lt;PortalBusinessObjectDetails&gt; PortalBusinessObjectDetailss = DataRepository.PortalBusinessObjectDetailsProvider.Find(filters);</para>
		/// 				Filter strings are also supported. 
		/// 				<para>An example of creating the string based filter is:</para>
		/// 				<para>FilterParameterCollection filters = new FilterParameterCollection();</para>
		/// 				<para>filters.Add(new SqlFilterParameter("FirstName", "@FirstName", "%z%", "like"));</para>
		/// 				<para>TList&lt;PortalBusinessObjectDetails&gt; PortalBusinessObjectDetailss = DataRepository.PortalBusinessObjectDetailsProvider.Find(filters);</para>
		/// 				</example>
		/// 			</description>
		/// 		</item>
		/// 	</list>
		/// </remarks>
		/// <param name="parameters">A <see cref="FilterParameterCollection"/> containing a collection of <see cref="IFilterParameter"/> objects representing a filter to apply to the request. May be null to represent no filter is required.</param>
		/// <param name="orderBy">A <see cref="string"/> that represents the <see cref="IBaseEntity"/> field and order of how to sort the results. May be null.</param>
		/// <returns>Returns a strongly typed collection of <see cref="PortalBusinessObjectDetails"/> objects.</returns>		
		public virtual TList<PortalBusinessObjectDetails> Find(IFilterParameterCollection parameters, string orderBy)
		{
			int count = 0;
			// count starts at 0 here and at -1 elsewhere. Either way it is only the starting value
			// of an out argument and is discarded.
			return Find(parameters, orderBy, 0, defaultMaxRecords, out count);
		}
		
		/// <summary>
		///	Gets a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping <see cref="PortalBusinessObjectDetails"/> items loaded with a list of filters, a custom OrderBy clause and a specified pagesize and pagenumber.
		/// <para> If parameters is empty, all the object's records are returned ordered by the orderBy Clause using paging. </para>
		/// </summary>
		/// <remarks>
		/// 	<para>Our Find method supports following filters</para>
		/// 	<para>For simple filter parameter construct, see <see cref="ParameterAdv"/> for a more powerful, but slower to run derivate class. </para>
		/// 	<list type="bullet">
		/// 		<listheader>
		/// 			<term>Name</term>
		/// 			<description>Description</description>
		/// 		</listheader>
		/// 		<item>
		/// 			<term>OrderBy</term>
		/// 			<description>To order a column</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>Top</term>
		/// 			<description>To return top rows only eg. Top 5</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>GroupBy</term>
		/// 			<description>To Group the result eg. 'Title'</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>Distinct</term>
		/// 			<description>To return only distinct result eg. 'Title'</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>=</term>
		/// 			<description>Equal</description>
		/// 			<example> AccountTitle = 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term><></term>
		/// 			<description>Not equal To</description>
		/// 			<example> JobName <> 'Tester' </example>
		/// 		</item>
		/// 		<item>
		/// 			<term>></term>
		/// 			<description>Greater than</description>
		/// 			<example> TotalOrder > 322</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>>=</term>
		/// 			<description>Greater than Equal To</description>
		/// 			<example> TotalOrder >= 322</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>!></term>
		/// 			<description>Not Greater than</description>
		/// 		</item>
		/// 		<item>
		/// 			<term><</term>
		/// 			<description>Less than</description>
		/// 			<example> JobName <> 'Tester' </example>
		/// 		</item>
		/// 		<item>
		/// 			<term><=</term>
		/// 			<description>Less Than Equal To</description>
		/// 			<example> TotalOrder <= 123123</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>!<</term>
		/// 			<description>Not Less than</description>
		/// 			<example> TotalOrder !< 100</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>%</term>
		/// 			<description>Wild card 
		/// 				<para>Example usage</para>
		/// 				<para> "AccountTitle like 'Henry%'"</para>
		/// 				<para> "AccountTitle = 'Henry'"</para>
		/// 			</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>and</term>
		/// 			<description>And</description>
		/// 			<example> TotalOrder >= 322 and Title <> 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>or</term>
		/// 			<description>Or</description>
		/// 			<example> TotalOrder >= 322 or Title <> 'Siva'</example>
		/// 		</item>
		/// 		<item>
		/// 			<term>()</term>
		/// 			<description>Grouping symbol</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>+</term>
		/// 			<description>Add</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>-</term>
		/// 			<description>Substract</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>*</term>
		/// 			<description>Multiply</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>/</term>
		/// 			<description>Divide</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>'</term>
		/// 			<description>String work delimiter <example> AccountTitle = 'for example, "Henry's Pub"'</example></description>
		/// 		</item>
		/// 		<item>
		/// 			<term>~</term>
		/// 			<description>Bitwise NOT</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>&</term>
		/// 			<description>Bitwise AND</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>|</term>
		/// 			<description>Bitwise OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>^</term>
		/// 			<description>Bitwise EXCLUSTIVE OR</description>
		/// 		</item>
		/// 		<item>
		/// 			<term>FilterParameters</term>
		/// 			<description>
		/// 				Encapsulate a collection (FilterParameterCollection) of parameters to pass to a query.
		/// 				Each FilterParameter supports filter string with the following format :
		/// 				<para>ColumnName</para>
		/// 				<para>Operator</para>
		/// 				<para>ValueName</para>
		/// 				Consider the following example: 
		/// 				<example>
		/// 				<para>For simple filter construct </para>
		/// 				<para>Column.StartsWith(value)</para>
		/// 				<para>Column.EndsWith(value)</para>
		/// 				<para>Column.Contains(value)</para>
		/// 				<para>FilterParameterCollection filters = new FilterParameterCollection();</para>
		/// 				<para>filters.Add(new SqlFilterParameter(ColumnsBase.FirstName, MatchType.StartsWith, "z"));</para>
		/// 				<para>TList&lt;PortalBusinessObjectDetails&gt; PortalBusinessObjectDetailss = DataRepository.PortalBusinessObjectDetailsProvider.Find(filters);</para>
		/// 				Filter strings are also supported. 
		/// 				<para>An example of creating the string based filter is:</para>
		/// 				<para>FilterParameterCollection filters = new FilterParameterCollection();</para>
		/// 				<para>filters.Add(new SqlFilterParameter("FirstName", "@FirstName", "%z%", "like"));</para>
		/// 				<para>TList&lt;PortalBusinessObjectDetails&gt; PortalBusinessObjectDetailss = DataRepository.PortalBusinessObjectDetailsProvider.Find(filters);</para>
		/// 				</example>
		/// 			</description>
		/// 		</item>
		/// 	</list>
		/// </remarks>
		/// <param name="parameters">A <see cref="FilterParameterCollection"/> containing a collection of <see cref="IFilterParameter"/> objects representing a filter to apply to the request. May be null to represent no filter is required.</param>
		/// <param name="orderBy">A <see cref="string"/> that represents the <see cref="IBaseEntity"/> field and order of how to sort the results. May be null.</param>
		/// <param name="start">The number of the first row to return from the potential resultset. This value should be 0 based (zero-relative position) to facilitate caching</param>
		/// <param name="pageLength">Represents the count of rows to return.</param>
		/// <param name="count">(Recordsets only) The total number of records in the recordset</param>
		/// <returns>Returns a <see cref="TList{PortalBusinessObjectDetails}"/> instance wrapping the data returned from the datasource.</returns>
		public virtual TList<PortalBusinessObjectDetails> Find(IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SecurityContext.IsAuthorized("Find");
			TransactionManager transactionManager = null;
			TList<PortalBusinessObjectDetails> returnList = null;
			// count is set before the try block, so it stays -1 when the provider fails before
			// assigning it and the policy swallows the error.
			count = -1;
						
			try
			{
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The filter collection and orderBy are passed through unchanged. This layer
				// applies no paging or filtering of its own.
				returnList = currentProvider.PortalBusinessObjectDetailsProvider.Find(transactionManager, parameters, orderBy, start, pageLength, out count);		
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
		
			return returnList;
		}
		#endregion
		
		#region Insert Methods
		
		///<summary>
		/// Inserts a <see cref="PortalBusinessObjectDetails"/> instance into the database.
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entity">Inserts an entity</param>
		/// <remarks>This method overload doesn't take a transaction.</remarks>
		/// <returns>True if operation suceeded, False if not</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public override bool Insert(PortalBusinessObjectDetails entity)
		{
			SecurityContext.IsAuthorized("Insert");
			// Validation runs before the try block. An invalid entity throws
			// EntityNotValidException straight to the caller without passing through the exception
			// policy, and no transaction is opened. A null entity fails on this line with a
			// NullReferenceException, also outside the policy.
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Insert", entity.Error);
				
			TransactionManager transactionManager = null;
			bool retval = false;
			try
			{
				// HasTransaction has to be read before ValidateOrCreateTransaction is called. Read
				// afterwards, it would report the transaction this call had just opened, and the
				// commit below would never run. The flag records whether an enclosing scope
				// already owned a transaction when the call began.
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();

				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				retval = currentProvider.PortalBusinessObjectDetailsProvider.Insert(transactionManager, entity);		
				// This commits only a transaction that this call opened itself. When the caller
				// already had one, nothing is committed here: the insert stays pending until the
				// caller commits or rolls back its own transaction.
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    // The rollback does not check HasTransaction. If the manager belongs to an
			    // enclosing scope, that outer transaction is rolled back too, including work the
			    // caller did before this call.
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				// HandleException's return value decides whether the error is rethrown, and throw;
				// keeps the original stack trace. When it returns false the error is swallowed and
				// retval stays false. A false result therefore covers both a failed insert and a
				// swallowed exception.
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			return retval;
		}

		///<summary>
		/// Inserts a list of <see cref="PortalBusinessObjectDetails"/> instances into the database.
		/// <br/>All instances will be inserted within the same transaction.
		/// <br/>If No transaction is present then a transaction will be internally created.
		/// <br/>TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entityCollection">PortalBusinessObjectDetails List to insert.</param>
		/// <remarks>This method overload does take a transaction.</remarks>
		/// <returns>A TList of the inserted records</returns>
		[DataObjectMethod(DataObjectMethodType.Insert, false)]
		public virtual TList<PortalBusinessObjectDetails> Insert(TList<PortalBusinessObjectDetails> entityCollection)
		{
			SecurityContext.IsAuthorized("Insert");
			// The whole list is validated before any transaction is opened. One invalid item
			// rejects the entire call, and no row is written.
			if (!entityCollection.IsValid)
			{
				// The errors from every item in the list are gathered into one exception, which is
				// thrown outside the exception policy.
				throw new EntityNotValidException(entityCollection, "Insert", DomainUtil.GetErrorsFromList<PortalBusinessObjectDetails>(entityCollection));
			}
			TransactionManager transactionManager = null;

			try
			{
				// As with the single insert, this flag must be read before a transaction might be
				// created, so that only a transaction opened by this call is committed here.
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();

				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
                // All rows go through one manager, so they share one transaction. A failure on any
                // row rolls back all of them, together with any enclosing transaction.
                currentProvider.PortalBusinessObjectDetailsProvider.Insert(transactionManager, entityCollection);	
				// This commits only when this call opened the transaction. Inside a caller's
				// transaction, the inserted rows stay pending until the caller commits.
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			// The same collection is returned whatever the outcome, including when a swallowed
			// error meant nothing was inserted. The return value is not a success signal.
			return entityCollection;
		}
		#endregion
		
		#region Update Methods
		
		///<summary>
		/// Updates a <see cref="PortalBusinessObjectDetails"/> instance in the database.		
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entity">Updates an entity</param>
		/// <remarks>This method overload does not take a transaction.</remarks>
		/// <returns>True if operation suceeded, False if not</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override bool Update(PortalBusinessObjectDetails entity)
		{
			SecurityContext.IsAuthorized("Update");
			// An invalid entity throws outside the try block, bypassing the exception policy, and
			// no transaction is opened.
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Update", entity.Error);
			TransactionManager transactionManager = null;
			bool retval = false;

			try
			{
				// Read before ValidateOrCreateTransaction so that the commit below applies only to
				// a transaction this call created.
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				
				// retval is the provider's result. It stays false when an error was swallowed, so
				// false covers both cases.
				retval = currentProvider.PortalBusinessObjectDetailsProvider.Update(transactionManager, entity);		
				// A caller that already holds a transaction has to commit it itself. This update
				// is not committed here.
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    // The rollback is not limited to transactions created here. A failure undoes an
			    // enclosing transaction's earlier work as well.
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			return retval;			
		}
		
		///<summary>
		/// Persists a list of <see cref="PortalBusinessObjectDetails"/> instances into the database.
		/// <br/>All instances will be saved within the same transaction.
		/// <br/>If No transaction is present then a transaction will be internally created.
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entityCollection">TList&lt;PortalBusinessObjectDetails&gt; List to update.</param>
		/// <remarks>This method overload does take a transaction.</remarks>
		/// <returns>A TList of the updated records</returns>
		[DataObjectMethod(DataObjectMethodType.Update, false)]
		public virtual TList<PortalBusinessObjectDetails> Update(TList<PortalBusinessObjectDetails> entityCollection)
		{
			SecurityContext.IsAuthorized("Update");
			// One invalid item rejects the whole update before anything is written.
			if (!entityCollection.IsValid)
			{
				throw new EntityNotValidException(entityCollection, "Update", DomainUtil.GetErrorsFromList<PortalBusinessObjectDetails>(entityCollection));
			}
			TransactionManager transactionManager = null;

			try
			{
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// Every item is updated under the same manager, so the batch commits or rolls back
				// as a unit.
				currentProvider.PortalBusinessObjectDetailsProvider.Update(transactionManager, entityCollection);
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			// The input collection is returned whether or not the update succeeded.
			return entityCollection;
		}
		#endregion
		
		#region Save Methods
		
		///<summary>
		/// Persists a <see cref="PortalBusinessObjectDetails"/> instance into the database.
		/// <remarks>If the autoincrement key of the entity is less than 1, the <see cref="Insert(PortalBusinessObjectDetails)"/> method will be called, otherwise the <see cref="Update(PortalBusinessObjectDetails)"/> method will be called</remarks>
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entity">Insert or Update an entity</param>
		/// <remarks>This method does not take a transaction.</remarks>
		/// <returns>returns the saved entity; null if the entity could not be saved</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override PortalBusinessObjectDetails Save(PortalBusinessObjectDetails entity)
		{
			SecurityContext.IsAuthorized("Save");
			// An invalid entity is rejected before the save, outside the exception policy.
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Save", entity.Error);
			TransactionManager transactionManager = null;

			try
			{
				// Read before the transaction might be created, so that the commit below is
				// limited to a transaction opened by this call.
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();

				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The provider's return value is ignored. The provider chooses between insert and
				// update.
				currentProvider.PortalBusinessObjectDetailsProvider.Save(transactionManager, entity);		
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			// The same instance passed in is returned in every case, including when a swallowed
			// error meant nothing was saved. A non-null result does not prove the save happened.
			return entity;
		}
		
		///<summary>
		/// Persists a list of <see cref="PortalBusinessObjectDetails"/> instances into the database.
		/// <br/>All instances will be saved within the same transaction.
		/// <br/>If No transaction is present then a transaction will be internally created.
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entityCollection">TList&lt;PortalBusinessObjectDetails&gt; List to update.</param>
		/// <remarks>This method does not take a transaction.</remarks>
		/// <returns>A TList of the saved records</returns>
		[DataObjectMethod(DataObjectMethodType.Update, false)]
		public virtual TList<PortalBusinessObjectDetails> Save(TList<PortalBusinessObjectDetails> entityCollection)
		{
			SecurityContext.IsAuthorized("Save");
			// One invalid item rejects the whole save before anything is written.
			if (!entityCollection.IsValid)
			{
				throw new EntityNotValidException(entityCollection, "Save", DomainUtil.GetErrorsFromList<PortalBusinessObjectDetails>(entityCollection));
			}
			TransactionManager transactionManager = null;
			try
			{
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;

				// All items are saved under one manager, so they commit or roll back together.
				currentProvider.PortalBusinessObjectDetailsProvider.Save(transactionManager, entityCollection);
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			// The input collection is returned whatever the outcome.
			return entityCollection;
		}
		#endregion

		#region Delete Methods

		///<summary>
		/// Deletes a <see cref="PortalBusinessObjectDetails"/> instance from the database using the entity key.
		/// If the entity is using concurrency, the concurrency check will occur against the <c>EntityBaseCore.Timestamp</c>
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entity">PortalBusinessObjectDetails to delete</param>
		/// <remarks>This method overload does not take a transaction.</remarks>
		/// <returns>True if operation suceeded, False if not</returns>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public override bool Delete(PortalBusinessObjectDetails entity)
		{
			SecurityContext.IsAuthorized("Delete");
			// Deleting by entity requires the entity to pass validation. Deleting by key does not
			// validate anything.
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Delete", entity.Error);
				
			TransactionManager transactionManager = null;
			bool retval = false;

			try
			{
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// retval stays false when an error was swallowed, so false does not distinguish a
				// failed delete from a handled exception.
				retval = currentProvider.PortalBusinessObjectDetailsProvider.Delete(transactionManager, entity);
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			return retval;
		}
		
		///<summary>
		/// Deletes a list of <see cref="PortalBusinessObjectDetails"/> instances from the database.
		/// If multiple entities are using concurrency, the concurrency check will occur against the <c>EntityBaseCore.Timestamp</c>
		/// <br/>All instances will be inserted within the same transaction.
		/// <br/>If No transaction is present then a transaction will be internally created.
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="entityCollection">TList&lt;PortalBusinessObjectDetails&gt; to delete.</param>
		/// <remarks>This method overload does not take a transaction.</remarks>
		/// <returns>True if operation suceeded, False if not</returns>
		[DataObjectMethod(DataObjectMethodType.Delete, false)]
		public virtual TList<PortalBusinessObjectDetails> Delete(TList<PortalBusinessObjectDetails> entityCollection)
		{
			SecurityContext.IsAuthorized("Delete");
			// One invalid item rejects the whole delete, and no row is removed.
			if (!entityCollection.IsValid)
			{
				throw new EntityNotValidException(entityCollection, "Delete", DomainUtil.GetErrorsFromList<PortalBusinessObjectDetails>(entityCollection));
			}
			TransactionManager transactionManager = null;

			try
			{
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// All deletions run under one manager, so a failure on any row rolls back the
				// rest, together with any enclosing transaction.
				currentProvider.PortalBusinessObjectDetailsProvider.Delete(transactionManager, entityCollection);
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			// The input collection is returned whether or not any row was deleted.
			return entityCollection;
		}
		
		///<summary>Deletes a <see cref="PortalBusinessObjectDetails"/> instance from the database using the entity key.<para>If the entity is using concurrency, the concurrency check will occur against the <c>EntityBaseCore.Timestamp</c></para>
		/// <remarks>
		/// 	<para>By using this method the entity will internally create a transaction.</para>
		/// </remarks>
		/// <seealso cref="Delete(PortalBusinessObjectDetails)"/>
		/// <param name="key">The unique, primary key of the requested entity.</param>
		/// <returns>True if operation succeeded, False if not</returns>
		public bool Delete(PortalBusinessObjectDetailsKey key)
		{
			// A null key throws a NullReferenceException on this line, before the authorization
			// check in the overload it forwards to.
			return Delete(key.BusinessObjectsDetailsId);
		}

		///<summary>
		/// Deletes an instance of type PortalBusinessObjectDetails from the database that matches the given parameter values.
		/// If no entity was found matching the key/s, no records are deleted and a False value is returned.
		/// <br />TransactionManager will be creater by Services Layer if not provided
		///</summary>
		///<param name="businessObjectsDetailsId">. Primary Key.</param>
		/// <remarks>This method overload does not take a transaction.</remarks>
		/// <returns>True if operation suceeded, False if not</returns>
		[DataObjectMethod(DataObjectMethodType.Delete, false)]
		public virtual bool Delete(System.Int32 businessObjectsDetailsId)
		{
			// Only the authorization check guards this overload. There is no entity to validate,
			// so any Int32 key reaches the provider.
			SecurityContext.IsAuthorized("Delete");
			bool retval = false;
			TransactionManager transactionManager = null;

			try
			{
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The summary says a key that matches no row deletes nothing and returns false. A
				// swallowed error also leaves false.
				retval = currentProvider.PortalBusinessObjectDetailsProvider.Delete(transactionManager, businessObjectsDetailsId);
				// Commits only a transaction opened by this call. The caller commits its own.
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			return retval;
		}
		
		#endregion		
		
		#region DeepLoad By Index Methods
		///<summary>
		/// Wraps the <see cref="GetByBusinessObjectsDetailsId(System.Int32)">GetByBusinessObjectsDetailsId</see> Method allowing you to specifying the DeepLoadType.
		/// See DeepLoad(object, bool, DeepLoadType, Type[]) for more details.
		///</summary>
		///<param name="businessObjectsDetailsId">Primary Key.</param>
		///<param name="deep">A boolean that specifies whether to load all first level child properties of the parent object.<br/>When this parameter is set to 'False', deep=false (1 level of entity graph only eg. Product.ProductAttribute)</param>
		///<param name="deepLoadType">A <see cref="DeepLoadType"/> enum instance specifying the way child properties are loaded.</param>
		/// <param name="childTypes">Types of children to load from the loaded entity's properties</param>
		/// <returns>An instance of <see cref="PortalBusinessObjectDetails"/> class.</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual PortalBusinessObjectDetails DeepLoadByBusinessObjectsDetailsId(int businessObjectsDetailsId, bool deep, DeepLoadType deepLoadType, params Type[] childTypes)
		{
			// This is one of three authorization checks made by a single call.
			// GetByBusinessObjectsDetailsId checks its own operation name, and DeepLoad checks
			// "DeepLoad", so the caller goes through all three names in that order.
			SecurityContext.IsAuthorized("DeepLoadByBusinessObjectsDetailsId");
			bool HasTransaction = ConnectionScope.Current.HasTransaction;

			// The lookup has its own try block and exception policy. A lookup error that the
			// policy swallows comes back as null, which looks the same as a missing row.
			PortalBusinessObjectDetails tmpEntity = GetByBusinessObjectsDetailsId(businessObjectsDetailsId);

			// When no entity is found, null is returned and DeepLoad is never called, so its
			// authorization check does not run either.
			if (tmpEntity != null)
				DeepLoad(tmpEntity, deep, deepLoadType, childTypes);

			return tmpEntity;
		}
		#endregion		
		
		#region DeepLoad Methods

		///<summary>
		/// Deep Loads the <see cref="PortalBusinessObjectDetails"/> object and its first level child properties.
		///</summary>
		///<param name="entity">.</param>
		///<remarks>
		/// By using this method the entity will internally create a transaction.
		/// This method should only be called in very specific conditions. DeepLoad will only loads first level properties (properties that maps to a field in corresponding table)
		/// and Collection where the key(s) is a member of the current entity Type. For example, for a 'Product' Entity, 
		///				<code>
		///				DeepLoad(product, false, (DeepLoadType.IncludeChildren), typeof(Product)) 
		///				</code> will load not only the Product Entity Collection but also the Collection of 'Order' from OrderItem. The use of this method is encouraged under specific use cases.
		///				<para>
		///				Children and children properties of the loaded collection(s) will not be loaded unless explicitly stated in Types collections.
		///				</para>
		///				<para>
		///				Using typeof(PortalBusinessObjectDetails) to load children or childproperties not associated with Product (through OrderItem Collection) will cause an exception to be raised.
		///				</para>
		///</remarks>
		///<remarks>You should only call this method if you really need it (eg. entity/entities needs to be cached) because these methods come with extra performance penalty.</remarks>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(PortalBusinessObjectDetails entity)
		{
			// Loads with deep false, IncludeChildren and no child types, through the virtual
			// four-argument overload.
			DeepLoad(entity, false, DeepLoadType.IncludeChildren, Type.EmptyTypes);
		}
		///<summary>
		/// Deep Loads the <see cref="PortalBusinessObjectDetails"/> object and its first level child properties.
		///</summary>
		///<param name="entity">.</param>
		///<param name="deep">A boolean that specifies whether to load all first level child properties of the parent object.<br/>When this parameter is set to 'False', deep=false (1 level of entity graph only eg. Product.ProductAttribute)</param>
		///<remarks>
		/// By using this method the entity will internally create a transaction.
		/// This method should only be called in very specific conditions. DeepLoad will only loads first level properties (properties that maps to a field in corresponding table)
		/// and Collection where the key(s) is a member of the current entity Type. For example, for a 'Product' Entity, 
		///				<code>
		///				DeepLoad(product, false) 
		///				</code> will load not only the Product Entity Collection but also the Collection of 'Order' from OrderItem. The use of this method is encouraged under specific use cases.
		///				<para>
		///				Children and children properties of the loaded collection(s) will not be loaded unless explicitly stated in Types collections.
		///				</para>
		///				<para>
		///				Using typeof(PortalBusinessObjectDetails) to load children or childproperties not associated with Product (through OrderItem Collection) will cause an exception to be raised.
		///				</para>
		///</remarks>
		///<remarks>You should only call this method if you really need it (eg. entity/entities needs to be cached) because these methods come with extra performance penalty.</remarks>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(PortalBusinessObjectDetails entity, bool deep)
		{
			// Passes the caller's deep flag with IncludeChildren and no child types, through the
			// virtual overload.
			DeepLoad(entity, deep, DeepLoadType.IncludeChildren, Type.EmptyTypes);
		}
		
			
		///<summary>
		///	Deep Loads the <see cref="PortalBusinessObjectDetails"/> object based on the deepLoadType and its first level child properties.
		///</summary>
		///<param name="entity">entity.</param>
		///<param name="deepLoadType">A <see cref="DeepLoadType"/> enum instance specifying the way child properties are loaded.</param>
		/// <param name="childTypes">Types of children to load from the loaded entity's properties</param>
		///<param name="deep">A boolean that specifies whether to load all first level child properties of the parent object.<br/>When this parameter is set to 'False', deep=false (1 level of entity graph only eg. Product.ProductAttribute)</param>
		///<remarks>
		/// By using this method the entity will internally create a transaction.		///
		/// <para>When custom DeepLoad is choosen, use the type collection. For example, for Product Entity,
		/// </para>
		///
		///	1. If we want to include Collection of ProductCategory,
		///				<code>
		///				DeepLoad(Property, false, DeepLoadType.IncludeChildren, typeof(ProductCategory))
		///				</code>
		///	 <para>
		///	 will do. Calling this function will load the children the Property Entity has, however children of ProductCategory will not be loaded. 
		/// 	</para>
		///
		///	Similarly, calling
		///
		///		<code>
		///		DeepLoad(Property, false, DeepLoadType.IncludeChildren, typeof(ProductCategory),typeof(TList&lt;Category&gt;))
		///		</code>
		///	<para>
		///	will load Property, Collection of ProductCategory and Collection of Categories
		///	</para>
		///	2. If we want to include Collection of ProductCategory and nested children of ProductCategory, but not Category Collection
		///				<code>
		///					DeepLoad(Property, false, DeepLoadType.IncludeChildren, typeof(ProductCategory), typeof(Category))
		///				</code>
		///	 will load Property with Collection of ProductCategory and child of ProductCategory which is Category Properties only (not the Collection).
		///	3. If we want to exclude Collection of ProductCategory only but not on the lower level hierarchies
		///				<code>
		///				DeepLoad(Property, false, DeepLoadType.ExcludeChildren, typeof(ProductCategory))
		///				</code>
		///	will load the first level Properties of Product only. Collection of ProductCategoryProperties will not be loaded.
		///	<para>
		///	If deep is set to be true then all levels of hierarchies will be loaded except ProductCategory and its child. To refresh current object with only  first level properties, use Load() method.
		///	</para>
		///	Similarly, by calling
		///	
		///		<code>
		///		DeepLoad(Property, false, DeepLoadType.ExcludeChildren, typeof(ProductCategory),typeof(Category))
		///		</code>
		///				<para>
		///				will load all first level properties only of Product (not Collection Properties)
		///				</para>
		/// <remarks>
		/// 			<para>Children and children properties of the loaded collection(s) will not be loaded unless explicitly stated in Types collections.</para>
		/// 			<para>Using typeof(PortalBusinessObjectDetails) to load children or childproperties not associated with Product (through ProductCategory Collection) will cause an exception to be raised</para>
		/// </remarks>
		///</remarks>
		///<remarks>You should only call this method if you really need it (eg. entity/entities needs to be cached) because these methods come with extra performance penalty.</remarks>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(PortalBusinessObjectDetails entity, bool deep, DeepLoadType deepLoadType, params Type[] childTypes)
		{
			// DeepLoad on a single entity and on a list both check the same operation name
			// "DeepLoad".
			SecurityContext.IsAuthorized("DeepLoad");
			TransactionManager transactionManager = null;
			try
			{
				// DeepLoad is handled like a read: it passes noTranByDefault and never commits,
				// even when it created the manager.
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// entity is filled in place. The method returns nothing, so the passed reference
				// is the only result.
				currentProvider.PortalBusinessObjectDetailsProvider.DeepLoad(transactionManager, entity, deep, deepLoadType, childTypes);		
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				// If the policy swallows the error, the method returns normally, and the caller
				// gets no sign that loading failed.
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}			
		}
		
		///<summary>
		/// Deep Loads the <see cref="TList{PortalBusinessObjectDetails}"/> object and its first level child properties.
		///</summary>
		///<param name="entityCollection">A <see cref="TList{PortalBusinessObjectDetails}"/> instance.</param>
		///<remarks>
		/// By using this method the entity will internally create a transaction.
		/// This method should only be called in very specific conditions. DeepLoad will only loads first level properties (properties that maps to a field in corresponding table)
		/// and Collection where the key(s) is a member of the current entity Type. For example, for a 'Product' Entity, 
		///				<code>
		///				DeepLoad(productCollection, false, (DeepLoadType.IncludeChildren), typeof(Product)) 
		///				</code> will load not only the Product Entity Collection but also the Collection of 'Order' from OrderItem. The use of this method is encouraged under specific use cases.
		///				<para>
		///				Children and children properties of the loaded collection(s) will not be loaded unless explicitly stated in Types collections.
		///				</para>
		///				<para>
		///				Using typeof(PortalBusinessObjectDetails) to load children or childproperties not associated with Product (through OrderItem Collection) will cause an exception to be raised.
		///				</para>
		///</remarks>
		///<remarks>You should only call this method if you really need it (eg. entity/entities needs to be cached) because these methods come with extra performance penalty.</remarks>
		 [DataObjectMethod(DataObjectMethodType.Select, false)]
		 public virtual void DeepLoad(TList<PortalBusinessObjectDetails> entityCollection)
		 {
			// A call through base. binds to the ServiceBase implementation, not to the
			// four-argument override further down in this class. A subclass override of that
			// method is not reached from this overload directly. The single-entity overloads call
			// DeepLoad without base. and so do reach overrides.
			base.DeepLoad(entityCollection, false, DeepLoadType.IncludeChildren, Type.EmptyTypes);
		 }
		///<summary>
		/// Deep Loads the <see cref="TList{PortalBusinessObjectDetails}"/> object and its first level child properties.
		///</summary>
		///<param name="entityCollection">A <see cref="TList{PortalBusinessObjectDetails}"/> instance.</param>
		///<param name="deep">A boolean that specifies whether to load all first level child properties of the parent object.<br/>When this parameter is set to 'False', deep=false (1 level of entity graph only eg. Product.ProductAttribute)</param>
		///<remarks>
		/// By using this method the entity will internally create a transaction.
		/// This method should only be called in very specific conditions. DeepLoad will only loads first level properties (properties that maps to a field in corresponding table)
		/// and Collection where the key(s) is a member of the current entity Type. For example, for a 'Product' Entity, 
		///				<code>
		///				DeepLoad(productCollection, false) 
		///				</code> will load not only the Product Entity Collection but also the Collection of 'Order' from OrderItem. The use of this method is encouraged under specific use cases.
		///				<para>
		///				Children and children properties of the loaded collection(s) will not be loaded unless explicitly stated in Types collections.
		///				</para>
		///				<para>
		///				Using typeof(PortalBusinessObjectDetails) to load children or childproperties not associated with Product (through OrderItem Collection) will cause an exception to be raised.
		///				</para>
		///</remarks>
		///<remarks>You should only call this method if you really need it (eg. entity/entities needs to be cached) because these methods come with extra performance penalty.</remarks>
		 [DataObjectMethod(DataObjectMethodType.Select, false)]
		 public virtual void DeepLoad(TList<PortalBusinessObjectDetails> entityCollection, bool deep)
		 {
			// As in the one-argument overload, base. binds to the ServiceBase version rather than
			// the override in this class. Only the deep flag differs between the two.
			base.DeepLoad(entityCollection, deep, DeepLoadType.IncludeChildren, Type.EmptyTypes);
		 }
		///<summary>
		///	Deep Loads the <see cref="TList{PortalBusinessObjectDetails}"/> object based on the deepLoadType and its first level child properties.
		///</summary>
		///<param name="entityCollection">A <see cref="TList{PortalBusinessObjectDetails}"/> instance.</param>
		///<param name="deepLoadType">A <see cref="DeepLoadType"/> enum instance specifying the way child properties are loaded.</param>
		/// <param name="childTypes">Types of children to load from the loaded entity's properties</param>
		///<param name="deep">A boolean that specifies whether to load all first level child properties of the parent object.<br/>When this parameter is set to 'False', deep=false (1 level of entity graph only eg. Product.ProductAttribute)</param>
		///<remarks>
		/// By using this method the entity will internally create a transaction.		///
		/// <para>When custom DeepLoad is choosen, use the type collection. For example, for Product Entity,
		/// </para>
		///
		///	1. If we want to include Collection of ProductCategory,
		///				<code>
		///				DeepLoad(propertyCollection, false, DeepLoadType.IncludeChildren, typeof(ProductCategory))
		///				</code>
		///	 <para>
		///	 will do. Calling this function will load the children the Property Entity has, however children of ProductCategory will not be loaded. 
		/// 	</para>
		///
		///	Similarly, calling
		///
		///		<code>
		///		DeepLoad(propertyCollection, false, DeepLoadType.IncludeChildren, typeof(ProductCategory),typeof(TList&lt;Category&gt;))
		///		</code>
		///	<para>
		///	will load Property, Collection of ProductCategory and Collection of Categories
		///	</para>
		///	2. If we want to include Collection of ProductCategory and nested children of ProductCategory, but not Category Collection
		///				<code>
		///					DeepLoad(propertyCollection, false, DeepLoadType.IncludeChildren, typeof(ProductCategory), typeof(Category))
		///				</code>
		///	 will load Property with Collection of ProductCategory and child of ProductCategory which is Category Properties only (not the Collection).
		///	3. If we want to exclude Collection of ProductCategory only but not on the lower level hierarchies
		///				<code>
		///				DeepLoad(propertyCollection, false, DeepLoadType.ExcludeChildren, typeof(ProductCategory))
		///				</code>
		///	will load the first level Properties of Product only. Collection of ProductCategoryProperties will not be loaded.
		///	<para>
		///	If deep is set to be true then all levels of hierarchies will be loaded except ProductCategory and its child. To refresh current object with only  first level properties, use Load() method.
		///	</para>
		///	Similarly, by calling
		///	
		///		<code>
		///		DeepLoad(propertyCollection, false, DeepLoadType.ExcludeChildren, typeof(ProductCategory),typeof(Category))
		///		</code>
		///				<para>
		///				will load all first level properties only of Product (not Collection Properties)
		///				</para>
		/// <remarks>
		/// 			<para>Children and children properties of the loaded collection(s) will not be loaded unless explicitly stated in Types collections.</para>
		/// 			<para>Using typeof(PortalBusinessObjectDetails) to load children or childproperties not associated with Product (through ProductCategory Collection) will cause an exception to be raised</para>
		/// </remarks>
		///</remarks>
		///<remarks>You should only call this method if you really need it (eg. entity/entities needs to be cached) because these methods come with extra performance penalty.</remarks>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public override void DeepLoad(TList<PortalBusinessObjectDetails> entityCollection, bool deep, DeepLoadType deepLoadType, params Type[] childTypes)
		{
			// This is the override that the base. calls in the shorter list overloads bypass, so
			// its check runs only when it is called directly or through ServiceBase.
			SecurityContext.IsAuthorized("DeepLoad");
			TransactionManager transactionManager = null;
			try
			{
				transactionManager = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The collection's entities are loaded in place under one manager. Nothing is
				// committed.
				currentProvider.PortalBusinessObjectDetailsProvider.DeepLoad(transactionManager, entityCollection, deep, deepLoadType, childTypes);		
			}
			catch (Exception err)
			{
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				// A swallowed error ends the method normally, and the collection may hold only
				// what was loaded before the failure.
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}			
		}
		
		#endregion
		
		#region DeepSave Methods

		///<summary>
		/// Deep Save the entire object graph of the <see cref="PortalBusinessObjectDetails"/> object with <see cref="DeepSaveType.IncludeChildren"/>.
		/// All child, grandchild and external reference objects that has been modified in the graph will be saved.
		///</summary>
		///<remarks>By using this method the entity will internally create a transaction.</remarks>
		///<param name="entity">A <see cref="PortalBusinessObjectDetails"/> instance.</param>
		/// <returns>Returns the saved entity.</returns>
		[DataObjectMethod(DataObjectMethodType.Update, false)]
		public override bool DeepSave(PortalBusinessObjectDetails entity)
		{
			// Uses IncludeChildren with an empty childTypes array, through the virtual overload.
			return DeepSave(entity, DeepSaveType.IncludeChildren, Type.EmptyTypes);
		}

		///<summary>
		/// Deep Save the entire object graph of the PortalBusinessObjectDetails object.
		/// All child, grandchild and external reference objects that has been modified in the graph will be saved.
		///</summary>
		///<remarks>By using this method the entity will internally create a transaction.</remarks>
		/// <returns>Returns the saved entity.</returns>
		/// <param name="entity">A <see cref="PortalBusinessObjectDetails"/> instance.</param>
		/// <param name="deepSaveType">A <see cref="DeepSaveType"/> instance indicating the type used to fetch children and child properties.</param>
		/// <param name="childTypes">Types of children to fetch from the entity's properties.</param>
		[DataObjectMethod(DataObjectMethodType.Update, false)]
		public override bool DeepSave(PortalBusinessObjectDetails entity, DeepSaveType deepSaveType, params Type[] childTypes)
		{
			SecurityContext.IsAuthorized("DeepSave");
			// Validation runs outside the try block, so an invalid entity never reaches the
			// policy.
			if(!entity.IsValid)
			{
				// Unlike Insert, Update, Save and Delete, this exception is created without the
				// entity's error text.
				throw new EntityNotValidException(entity, "DeepSave");
			}
			
			bool retVal = false;
			TransactionManager transactionManager = null;

			try
			{
				// Read before the transaction might be created, so that only a transaction opened
				// by this call is committed below.
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// The provider's bool is returned. It stays false when an error was swallowed.
				retVal = currentProvider.PortalBusinessObjectDetailsProvider.DeepSave(transactionManager, entity, deepSaveType, childTypes);
				// The whole graph is committed here only when this call opened the transaction.
				// Otherwise it waits for the caller.
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
			    // A failure anywhere in the graph rolls back the manager, and that manager may
			    // belong to an enclosing scope.
			    if(transactionManager != null && transactionManager.IsOpen)
			        transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			
			return retVal;
		}

		///<summary>
		/// Deep Saves the entire object graph of all PortalBusinessObjectDetails objects in the collection with <see cref="DeepSaveType.IncludeChildren"/>
		///</summary>
		///<remarks>By using this method the entity will internally create a transaction.</remarks>
		///<param name="entityCollection">A reference to the <see cref="TList{PortalBusinessObjectDetails}"/> instance.</param>
		/// <returns>Returns the saved EntityCollection.</returns>
		 [DataObjectMethod(DataObjectMethodType.Update, false)]
		 public virtual bool DeepSave(TList<PortalBusinessObjectDetails> entityCollection)
		 {
			 // Uses IncludeChildren with no child types, through the virtual overload.
			 return DeepSave(entityCollection, DeepSaveType.IncludeChildren, Type.EmptyTypes);
		 }

		///<summary>
		/// Deep Save the entire object graph of the PortalBusinessObjectDetails collection object with using a custom DeepSaveType.
		/// All child, grandchild and external reference objects that has been modified in the graph will be saved.
		///</summary>
		///<remarks>By using this method the entity will internally create a transaction.</remarks>
		///<returns>Returns the saved entity.</returns>
		/// <param name="entityCollection">A <see cref="TList{PortalBusinessObjectDetails}"/> instance.</param>
		/// <param name="deepSaveType">A <see cref="DeepSaveType"/> instance indicating the type used to fetch children and child properties.</param>
		/// <param name="childTypes">Types of children to fetch from the entity's properties.</param>
		[DataObjectMethod(DataObjectMethodType.Update, false)]
		public override bool DeepSave(TList<PortalBusinessObjectDetails> entityCollection, DeepSaveType deepSaveType, params Type[] childTypes)
		{
			SecurityContext.IsAuthorized("DeepSave");			
			// The whole collection must be valid before any part of any graph is saved.
			if (!entityCollection.IsValid)
			{
				// As with the single DeepSave, no error text is passed to the exception.
				throw new EntityNotValidException(entityCollection, "DeepSave");
			}
			bool retVal = false;
			TransactionManager transactionManager = null;

			try
			{
				bool HasTransaction = ConnectionScope.Current.HasTransaction;
			    transactionManager = ConnectionScope.ValidateOrCreateTransaction();
				NetTiersProvider currentProvider = ConnectionScope.Current.DataProvider;
				// Every graph in the collection is saved under the same manager, so they commit or
				// roll back together.
				retVal = currentProvider.PortalBusinessObjectDetailsProvider.DeepSave(transactionManager, entityCollection, deepSaveType, childTypes);
				if(!HasTransaction && transactionManager != null && transactionManager.IsOpen)
					transactionManager.Commit();
			}
			catch (Exception err)
			{
				if(transactionManager != null && transactionManager.IsOpen)
					transactionManager.Rollback();
				if(DomainUtil.HandleException(err, layerExceptionPolicy))
				    throw;
			}
			
			// false covers both a provider failure and a swallowed error.
			return retVal;
		}
		#endregion
		
		#region Data Members

		/// <summary>
		/// The field is static, so one SecurityContext is shared by every instance of this service
		/// and its subclasses, and it is the one exposed by the static SecurityContext property.
		/// </summary>
		private static SecurityContext<PortalBusinessObjectDetails> securityContext = new SecurityContext<PortalBusinessObjectDetails>();
		/// <summary>
		/// This is the name of the exception policy passed to DomainUtil.HandleException on every
		/// failure. The configured policy of that name decides whether errors are rethrown or
		/// swallowed.
		/// </summary>
		private static readonly string layerExceptionPolicy = "NoneExceptionPolicy";
		/// <summary>
		/// Only reads and DeepLoad pass this value. Inserts, updates, saves, deletes and deep saves
		/// call the no-argument ValidateOrCreateTransaction instead.
		/// </summary>
		private static readonly bool noTranByDefault = false;
		/// <summary>
		/// This is the row cap for every overload without a pageLength parameter, for example
		/// GetAll(), Find(string), GetPaged(out) and GetTotalItems.
		/// </summary>
		private static readonly int defaultMaxRecords = 10000;
		#endregion
	}
}
