/*
 * Exposes create, read, update, delete, save, deep-load and deep-save operations on
 * PortalBusinessObjectsStore records by wrapping calls to the PortalBusinessObjectsStoreProvider
 * found on ConnectionScope.Current.DataProvider. The methods that reach the provider first call
 * SecurityContext.IsAuthorized with their operation name and then obtain a TransactionManager from
 * ConnectionScope. The shorter overloads only fill in defaults and forward to them. Write
 * operations note whether a transaction already existed and commit only when none did, so a
 * caller's surrounding transaction is left for the caller to finish. On any exception an open
 * transaction is rolled back and DomainUtil.HandleException, given the layerExceptionPolicy name,
 * decides whether to rethrow; if it does not, the method returns its default result, such as null,
 * false or the collection it was given.
 */
#region Using Directives
using System;
using System.Data;
using System.ComponentModel;
using System.Security;

using Portal.DataComponent;
using Portal.DataComponent.Bases;
using Portal.BusinessComponent.Entities;

using Microsoft.Practices.EnterpriseLibrary.Security;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
#endregion

namespace Portal.EntityServices
{		
	///<summary>
	/// The <c>PortalBusinessObjectsStoreServiceBase</c> class provides business related Services and Operations on the <see cref="PortalBusinessObjectsStore"/> entity.
	///</summary>
	[CLSCompliant(true), DataObject]
	public class PortalBusinessObjectsStoreServiceBase : ServiceBase<PortalBusinessObjectsStore, PortalBusinessObjectsStoreKey>
	{
		#region Constructors

		/// <summary>
		/// Parameterless constructor that only runs the ServiceBase constructor; every shared
		/// setting lives in the static fields at the end of the class.
		/// </summary>
		public PortalBusinessObjectsStoreServiceBase() : base()
		{		
		}
		#endregion Constructors
		
		#region Factory methods

		///<summary>
		/// Creates a new <see cref="PortalBusinessObjectsStore"/> instance
		///<summary>
		public static Portal.BusinessComponent.Entities.PortalBusinessObjectsStore CreatePortalBusinessObjectsStore(System.Guid businessObjectId, System.String businessObjectSerializedData, System.Int32 businessObjectType)
		{
			// Builds an in-memory entity from the three values without validating or persisting
			// it; it is stored only once a caller passes it to Insert, Save or DeepSave.
			Portal.BusinessComponent.Entities.PortalBusinessObjectsStore item = new Portal.BusinessComponent.Entities.PortalBusinessObjectsStore();
			item.BusinessObjectId = businessObjectId;
			item.BusinessObjectSerializedData = businessObjectSerializedData;

			item.BusinessObjectType = businessObjectType;

			return item;
		}		
		#endregion Factory methods	
	
		#region Properties	
		
		///<summary>
		/// Gets the Context object for this business service.
		///<summary>	
		public static SecurityContext<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> SecurityContext
		{
			get
			{	
				// Returns the one static securityContext instance, so every instance of this
				// service shares the same context object.
				return securityContext;
			}
		}
		
		#endregion

		#region Get By Methods

		#region IndexFromKey

		/// <summary>
		/// Key-based lookup required by ServiceBase; it reads only BusinessObjectId from the key
		/// and forwards, so the authorization name actually checked is "GetByBusinessObjectId".
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public override Portal.BusinessComponent.Entities.PortalBusinessObjectsStore Get(PortalBusinessObjectsStoreKey key)
		{	
			return GetByBusinessObjectId(key.BusinessObjectId);
		}

		#endregion IndexFromKey

		#region GetByBusinessObjectId

		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(System.Guid businessObjectId)
		{
			// The count is discarded; the call asks the paged overload for start 0 and pageLength
			// defaultMaxRecords (10000) and returns the entity it produces.
			int count = -1;
			return GetByBusinessObjectId(businessObjectId, 0, defaultMaxRecords, out count);
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(System.Guid businessObjectId, int start, int pageLength, out int totalCount)
		{
			// Called with the operation name before any connection or transaction work; its return
			// value is not inspected here.
			SecurityContext.IsAuthorized("GetByBusinessObjectId");

			// Preset to -1 so that, if the provider throws and the policy swallows the exception,
			// the caller gets -1 unless the provider had already written the out value.
			totalCount = -1;
			Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity = null;
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				// Read operations pass noTranByDefault (false) to ValidateOrCreateTransaction,
				// unlike the write methods that use the parameterless overload, and they never
				// call Commit.
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);

				// The provider is looked up on each call rather than cached, so it follows
				// whatever scope ConnectionScope.Current reports at the time of the call.
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
				entity = DataProvider.PortalBusinessObjectsStoreProvider.GetByBusinessObjectId(transaction, businessObjectId, start, pageLength, out totalCount);
			}
			catch (Exception ex)
			{
				// Rolls back only if a transaction was obtained and is still open; if
				// ValidateOrCreateTransaction itself threw, transaction is still null and this
				// step is skipped.
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				// When HandleException returns true, the bare throw rethrows the original
				// exception with its stack trace; otherwise the exception is swallowed and entity
				// stays null.
				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			return entity;		
		}

		#endregion GetByBusinessObjectId
				
		#region GetAll
        
		/// <summary>
		/// Asks for start 0 and pageLength 10000 and drops the total count; callers that need the
		/// count or later pages must use the three-argument overload.
		/// </summary>
		public override Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> GetAll()
		{
			int count = -1;
			return GetAll(0, defaultMaxRecords, out count);
		}

		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> GetAll(int start, int pageLength, out int totalCount)
		{
			// Same pattern as GetByBusinessObjectId: authorize, obtain a transaction with
			// noTranByDefault, call the provider, and on failure roll back and consult the
			// exception policy.
			SecurityContext.IsAuthorized("GetAll");
			
			Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityList = null;
			totalCount = -1;
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);

				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
				entityList = DataProvider.PortalBusinessObjectsStoreProvider.GetAll(transaction, start, pageLength, out totalCount);
			}
			catch(Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// entityList stays null if an exception was swallowed, so callers should check for
			// null before enumerating.
			return entityList;
		}

		#endregion GetAll
		
		#region GetPaged
		
		/// <summary>
		/// Passes null for both whereClause and orderBy and requests start 0 with pageLength 10000;
		/// unlike GetAll(), this overload hands the total count back.
		/// </summary>
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> GetPaged(out int totalCount)
		{
			return GetPaged(null, null, 0, defaultMaxRecords, out totalCount);
		}

		/// <summary>
		/// Paging without filter or ordering: for example, start 20 and pageLength 10 forward as
		/// GetPaged(null, null, 20, 10, out totalCount).
		/// </summary>
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> GetPaged(int start, int pageLength, out int totalCount)
		{
			return GetPaged(null, null, start, pageLength, out totalCount);
		}

		public override Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> GetPaged(string whereClause, string orderBy, int start, int pageLength, out int totalCount)
		{
			// whereClause and orderBy reach the provider exactly as given; this layer does not
			// inspect or alter them.
			SecurityContext.IsAuthorized("GetPaged");

			Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityList = null;
			totalCount = -1;
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);

				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
				entityList = DataProvider.PortalBusinessObjectsStoreProvider.GetPaged(transaction, whereClause, orderBy, start, pageLength, out totalCount);
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			return entityList;
		}
		
		/// <summary>
		/// Runs a full GetPaged with the filter and no ordering only for its effect on totalCount,
		/// discarding the list of up to 10000 entities it loads. The same number is both written to
		/// the out parameter and returned, and after a swallowed failure both are -1 unless the
		/// provider had already set the count.
		/// </summary>
		public int GetTotalItems(string whereClause, out int totalCount)
		{				
			GetPaged(whereClause, null, 0, defaultMaxRecords, out totalCount);
			return totalCount;
		}
		
		#endregion GetPaged
		
		#region Find

		/// <summary>
		/// Filter-string search that asks for start 0 and pageLength 10000 and discards the total.
		/// </summary>
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Find(string whereClause)
		{
			int count = -1;
			return Find(whereClause, 0, defaultMaxRecords, out count);
		}

		/// <summary>
		///	Returns <see cref="TList&lt;PortalBusinessObjectsStore&gt;"/> class.
		/// </summary>
		/// <returns><see cref="TList&lt;PortalBusinessObjectsStore&gt;"/> class.</returns>
		public override Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Find(string whereClause, int start, int pageLength, out int totalCount)
		{
			// Both Find overloads that reach the provider pass the same operation name, "Find", to
			// IsAuthorized.
			SecurityContext.IsAuthorized("Find");
			
			Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityList = null;
			totalCount = -1;
			Portal.DataComponent.TransactionManager transaction = null;

			try
			{
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);

				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
				entityList = DataProvider.PortalBusinessObjectsStoreProvider.Find(transaction, whereClause, start, pageLength, out totalCount);
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			return entityList;
		}
		
		
		/// <summary>
		/// Forwards with orderBy null; the chain continues to the five-argument overload with start
		/// 0 and pageLength 10000.
		/// </summary>
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Find(Portal.DataComponent.IFilterParameterCollection parameters)
		{
			return Find(parameters, null);
		}
	
		/// <summary>
		///	Returns a typed collection of <c>PortalBusinessObjectsStore</c> instances based on a dynamic filter
		/// </summary>
		/// <returns>Returns a typed collection of <c>PortalBusinessObjectsStore</c> instances.</returns>
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Find(Portal.DataComponent.IFilterParameterCollection parameters, string orderBy)
		{
			// Starts at 0 here but is overwritten: the five-argument overload sets it to -1 first
			// and then lets the provider write the count.
			int count = 0;
			return Find(parameters, orderBy, 0, defaultMaxRecords, out count);
		}

		/// <summary>
		///	Returns a typed collection of <c>PortalBusinessObjectsStore</c> instances based on a dynamic filter
		/// </summary>
		/// <param name="orderBy"></param>
		/// <param name="pageLength"></param>
		/// <param name="count"></param>
		/// <param name="start"></param>
		/// <returns>Returns a typed collection of <c>PortalBusinessObjectsStore</c> instances.</returns>
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Find(Portal.DataComponent.IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			// The filter collection and orderBy go to the provider unchanged, together with the
			// paging values.
			SecurityContext.IsAuthorized("Find");
			
			Portal.DataComponent.TransactionManager transaction = null;
			Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityList = null;
			count = -1;

			try
			{
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);

				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
				entityList = DataProvider.PortalBusinessObjectsStoreProvider.Find(transaction, parameters, orderBy, start, pageLength, out count);
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			return entityList;
		}

		#endregion Find

		#endregion

		#region Insert

		///<summary>
		/// The Insert Method will insert a new <c>PortalBusinessObjectsStore</c>.
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public override bool Insert(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity)
		{
			// Authorization runs first, then validation. An invalid entity throws
			// EntityNotValidException carrying entity.Error outside the try block, so no
			// transaction is obtained, nothing is rolled back and the exception policy is not
			// consulted.
			SecurityContext.IsAuthorized("Insert");
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Insert", entity.Error);
			
			Portal.DataComponent.TransactionManager transaction = null;
			bool results = false;
			try
			{
				// hasTx must be read before ValidateOrCreateTransaction, which may start a
				// transaction; read afterwards, it could report the transaction just created. When
				// hasTx is false, this method commits below; when it is true, committing is left
				// to the outer caller.
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				// Insert the entity into the datasource
				results = DataProvider.PortalBusinessObjectsStoreProvider.Insert(transaction, entity);
				
				// Save the entity to make sure changed get persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				// The rollback is not conditioned on hasTx, so whatever transaction
				// ValidateOrCreateTransaction returned is rolled back if still open.
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// false both when the provider returns false and when an exception was swallowed, so
			// the return value alone does not tell the two apart.
			return results;
			
		}

		///<summary>
		/// The Insert Method will insert a new <c>PortalBusinessObjectsStoreList</c>.
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Insert(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection)
		{
			SecurityContext.IsAuthorized("Insert");

			// If the collection's IsValid is false, nothing reaches the provider, and the errors
			// gathered by DomainUtil.GetErrorsFromList go into the exception.
			if (!entityCollection.IsValid)
			{
				throw new EntityNotValidException(entityCollection, "Insert", DomainUtil.GetErrorsFromList(entityCollection));
			}

			Portal.DataComponent.TransactionManager transaction = null;
			
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				// Same ownership rule as the single-entity Insert: hasTx is captured first, and
				// commit happens only when no transaction existed before.
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				// The provider's return value is ignored here.
				DataProvider.PortalBusinessObjectsStoreProvider.Insert(transaction, entityCollection);

				//Save the collection to make sure changed are persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// Returns the very collection that was passed in, in every outcome including a
			// swallowed exception, so the return value does not signal success.
			return entityCollection;
		}
		
			
		#endregion Insert

		#region Update

		///<summary>
		/// The Update Method will update a <c>PortalBusinessObjectsStore</c>. 
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override bool Update(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity)
		{			
			SecurityContext.IsAuthorized("Update");

			// Same order as Insert: authorize, then reject an invalid entity outside the try so
			// that no transaction is obtained.
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Update", entity.Error);

			Portal.DataComponent.TransactionManager transaction = null;
			bool results = false;
			try
			{
				// Captured before ValidateOrCreateTransaction so that the commit below runs only
				// when this call started the transaction.
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				// update the entity in the datasource
				results = DataProvider.PortalBusinessObjectsStoreProvider.Update(transaction, entity);

				//Save the entity to make sure changed get persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// false when the provider returns false or when the policy swallowed an exception.
			return results;
		}

		///<summary>
		/// The Update Method will update a <c>PortalBusinessObjectsStore</c> collection. 
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Update(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection)
		{
			SecurityContext.IsAuthorized("Update");

			// An invalid collection is rejected before any transaction work, with the errors
			// collected by DomainUtil.GetErrorsFromList.
			if (!entityCollection.IsValid)
			{
				throw new EntityNotValidException(entityCollection, "Update", DomainUtil.GetErrorsFromList(entityCollection));
			}

			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				DataProvider.PortalBusinessObjectsStoreProvider.Update(transaction, entityCollection);
				
				//Save the collection to make sure changed are persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// Same instance as the input, whatever the outcome.
			return entityCollection;
		}

		#endregion Update
		
		#region Save
		/// <summary>
		/// The Save Method will perform an Update if the <c>PortalBusinessObjectsStore</c> already exists, otherwise it will call an Insert.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override Portal.BusinessComponent.Entities.PortalBusinessObjectsStore Save(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity)
		{
			// The choice between inserting and updating is made inside the provider's Save; this
			// layer authorizes under "Save", validates and manages the transaction.
			SecurityContext.IsAuthorized("Save");

			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Save", entity.Error);
			
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				// Save the entity to the datasource
				DataProvider.PortalBusinessObjectsStoreProvider.Save(transaction, entity);
				
				//Save the entity to make sure changed get persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// Returns the same reference that was passed in; no reload from the data source
			// happens here.
			return entity;
		}

		///<summary>
		/// The Save Method will perform an Update if the <c>PortalBusinessObjectsStoreList</c> already exists, otherwise it will call an Insert.
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Save(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection)
		{
			SecurityContext.IsAuthorized("Save");

			// Validation covers the whole collection before any of it reaches the provider.
			if (!entityCollection.IsValid)
			{
				throw new EntityNotValidException(entityCollection, "Save", DomainUtil.GetErrorsFromList(entityCollection));
			}

			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				// The provider's return value is not used; the method reports through the returned
				// collection and exceptions only.
				DataProvider.PortalBusinessObjectsStoreProvider.Save(transaction, entityCollection);
				
				//Save the collection to make sure changed are persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// The input collection is returned even if the save failed and the exception was
			// swallowed.
			return entityCollection;
		}
		#endregion Save

		#region Delete

		///<summary>
		/// The Delete Method will delete a <c>PortalBusinessObjectsStore</c> entity.
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public override bool Delete(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity)
		{
			SecurityContext.IsAuthorized("Delete");

			// Delete by entity also requires IsValid, so an entity that fails validation cannot be
			// deleted through this overload; the Guid overload has no such check.
			if (!entity.IsValid)
				throw new EntityNotValidException(entity, "Delete", entity.Error);
			
			
			Portal.DataComponent.TransactionManager transaction = null;
			bool results = false;
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				// Delete the entity in the datasource
				results = DataProvider.PortalBusinessObjectsStoreProvider.Delete(transaction, entity);

				//Save the entity to make sure changed are persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// true only when the provider returned true; false also covers a swallowed exception.
			return results;
		}

		///<summary>
		/// The Delete Method will delete a <c>PortalBusinessObjectsStoreList</c> entity.
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public virtual Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> Delete(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection)
		{
			SecurityContext.IsAuthorized("Delete");

			if (!entityCollection.IsValid)
			{
				// An invalid collection is rejected before any transaction work; nothing in it is
				// deleted.
				throw new EntityNotValidException(entityCollection, "Delete", DomainUtil.GetErrorsFromList(entityCollection));
			}

			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();

				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				DataProvider.PortalBusinessObjectsStoreProvider.Delete(transaction, entityCollection);
				
				//Save the collection to make sure changed are persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// Returns the input collection unchanged in reference, whatever the provider did.
			return entityCollection;
		}
		
		/// <summary>
		/// Takes BusinessObjectId from the key and forwards to the Guid overload, which performs
		/// the authorization and transaction handling.
		/// </summary>
		public bool Delete(PortalBusinessObjectsStoreKey key)
		{
			return Delete(key.BusinessObjectId);
		}
    
		///<summary>
		/// Deletes a row from the DataSource.
		///<summary>
		/// <param name="businessObjectId"></param>
		/// <returns>Returns true if operation suceeded.</returns>
		/// <remarks>
		/// Deletes based on primary key(s).
		/// </remarks>     
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public virtual bool Delete(System.Guid businessObjectId)
		{
			// No entity validation here: only the Guid is needed, so any key value goes straight
			// to the provider.
			SecurityContext.IsAuthorized("Delete");

			bool results = false;
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();
				
				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
				// Delete the entity in the datasource
				results = DataProvider.PortalBusinessObjectsStoreProvider.Delete(transaction, businessObjectId);
				
				//Save the entity to make sure changed are persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// true only when the provider returned true; a swallowed exception yields false.
			return results;
		}
		#endregion Delete

		#region DeepLoad
		
		[DataObjectMethod(DataObjectMethodType.Select)]	
		public virtual Portal.BusinessComponent.Entities.PortalBusinessObjectsStore DeepLoadByBusinessObjectId(System.Guid businessObjectId, bool deep, DeepLoadType deepLoadType, params System.Type[] childTypes)
		{
			// Three authorization checks run on this path: "DeepLoadByBusinessObjectId" here,
			// "GetByBusinessObjectId" inside the lookup, and "DeepLoad" inside DeepLoad.
			SecurityContext.IsAuthorized("DeepLoadByBusinessObjectId");
	
			bool hasTx = ConnectionScope.Current.HasTransaction;
			
			Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity = null;
			// The fetch and the deep load are separate calls, and each one obtains its own
			// transaction from ConnectionScope.
			entity = GetByBusinessObjectId(businessObjectId);
			
			// When the lookup returns null, the deep load is skipped and null is returned.
			if ( entity != null )
				this.DeepLoad(entity, deep, deepLoadType, childTypes);
			return entity;
		}
		
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity)
		{
			// Defaults: deep false, DeepLoadType.IncludeChildren and an empty child-type list;
			// what these select is decided by the provider's DeepLoad.
			this.DeepLoad(entity, false, DeepLoadType.IncludeChildren, System.Type.EmptyTypes);
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity, bool deep)
		{
			// Same defaults as the one-argument overload, but the caller chooses deep.
			this.DeepLoad(entity, deep, DeepLoadType.IncludeChildren, System.Type.EmptyTypes);
		}
		
		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity, bool deep, DeepLoadType deepLoadType, params System.Type[] childTypes)
		{
			// Like the Get methods, this uses noTranByDefault and never commits. The entity is
			// filled in place and nothing is returned, so the caller receives no signal when the
			// policy swallows a failure.
			SecurityContext.IsAuthorized("DeepLoad");

			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				DataProvider.PortalBusinessObjectsStoreProvider.DeepLoad(transaction, entity, deep, deepLoadType, childTypes);
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection)
		{
			// Calls ServiceBase's DeepLoad through base, which in C# binds to the base
			// implementation and not to the override declared below. This path therefore does not
			// run that override's "DeepLoad" authorization or provider call.
			base.DeepLoad(entityCollection, false, DeepLoadType.IncludeChildren, System.Type.EmptyTypes);
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public virtual void DeepLoad(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection, bool deep)
		{
			// Same as the one-argument collection overload, but the caller chooses deep; it also
			// goes to the base implementation.
			base.DeepLoad(entityCollection, deep, DeepLoadType.IncludeChildren, System.Type.EmptyTypes);
		}

		/// <summary>
		/// Explicitly marked as not the default Select method for data-source designers; the
		/// single-argument attribute form used elsewhere also leaves IsDefault false.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public override void DeepLoad(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection, bool deep, DeepLoadType deepLoadType, params System.Type[] childTypes)
		{
			SecurityContext.IsAuthorized("DeepLoad");

			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				// Read-style transaction with noTranByDefault, as in the single-entity DeepLoad;
				// nothing is committed.
				transaction = ConnectionScope.ValidateOrCreateTransaction(noTranByDefault);
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;

				DataProvider.PortalBusinessObjectsStoreProvider.DeepLoad(transaction, entityCollection, deep, deepLoadType, childTypes);
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
		}	
		#endregion
		
		#region DeepSave
		/// <summary>
		/// Deep Save <see cref="PortalBusinessObjectsStore"/> instance
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override bool DeepSave(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity)
		{
			// Forwards with DeepSaveType.IncludeChildren and no child types.
			return DeepSave(entity, DeepSaveType.IncludeChildren, System.Type.EmptyTypes);
		}
	  
		/// <summary>
		/// Deep Save <see cref="PortalBusinessObjectsStore"/> instance.
		/// </summary>
		/// <exception cref="EntityNotValidException"> thrown if the current instance <see cref="PortalBusinessObjectsStore"/> is not valid.</exception>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override bool DeepSave(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity, DeepSaveType deepSaveType, params System.Type[] childTypes)
		{			
			SecurityContext.IsAuthorized("DeepSave");
	
			if (!entity.IsValid)
			{
				// Unlike the other single-entity checks, this one throws without passing
				// entity.Error.
				throw new EntityNotValidException(entity, "DeepSave");
			}
			
			bool results = false;
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				// Same ownership rule as Insert: the commit below runs only when no transaction
				// existed before this call.
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();
				
				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
			
				// Save the entity and it's children to the datasource.
				results = DataProvider.PortalBusinessObjectsStoreProvider.DeepSave(transaction, entity, deepSaveType, childTypes);
				
				//Save the entity to make sure changed get persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			// false when the provider returns false or when an exception was swallowed.
			return results;
		}
				
		///<summary>
		/// Deep Save for <see cref="PortalBusinessObjectsStoreList"/> instance
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public virtual bool DeepSave(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection)
		{
			// Forwards with DeepSaveType.IncludeChildren and no child types.
			return DeepSave(entityCollection, DeepSaveType.IncludeChildren, System.Type.EmptyTypes);
		}
	  
		///<summary>
		/// Deep Save Method for <see cref="PortalBusinessObjectsStoreList"/> instance
		///<summary>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public override bool DeepSave(Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> entityCollection, DeepSaveType deepSaveType, params System.Type[] childTypes)
		{	
			SecurityContext.IsAuthorized("DeepSave");

			if (!entityCollection.IsValid)
			{
				// Throws without the error list that the other collection methods gather through
				// DomainUtil.GetErrorsFromList.
				throw new EntityNotValidException(entityCollection, "DeepSave");
			}
			
			bool results = false;
			Portal.DataComponent.TransactionManager transaction = null;
			try
			{
				// Captured first so that an outer caller's transaction is not committed here.
				bool hasTx = ConnectionScope.Current.HasTransaction;
				transaction = ConnectionScope.ValidateOrCreateTransaction();
				
				// get a reference to the appropriate provider
				Portal.DataComponent.Bases.NetTiersProvider DataProvider = ConnectionScope.Current.DataProvider;
			
				// Save the entity and it's children to the datasource.
				results = DataProvider.PortalBusinessObjectsStoreProvider.DeepSave(transaction, entityCollection, deepSaveType, childTypes);
				
				//Save the entity to make sure changed get persisted
				if (!hasTx && transaction != null && transaction.IsOpen)
					transaction.Commit();
			}
			catch (Exception ex)
			{
				if (transaction != null && transaction.IsOpen)
					transaction.Rollback();

				if (DomainUtil.HandleException(ex, layerExceptionPolicy)) 
					throw;
			}
			
			return results;
		}
		#endregion
		
		/// <summary>
		/// Policy name handed to DomainUtil.HandleException in every catch block; its rethrow
		/// decision determines whether failures reach callers or become default return values.
		/// </summary>
		private static readonly string layerExceptionPolicy = "NoneExceptionPolicy";
		/// <summary>
		/// false is passed to ValidateOrCreateTransaction by the read and deep-load methods; the
		/// write methods use the parameterless overload instead.
		/// </summary>
		private static readonly bool noTranByDefault = false;
		/// <summary>
		/// Page length used by each convenience overload that does not take one; for example,
		/// GetAll() asks for start 0 with pageLength 10000.
		/// </summary>
		private static readonly int defaultMaxRecords = 10000;
		
		/// <summary>
		/// Initialized once for this class and shared by all instances; exposed read-only through
		/// the SecurityContext property.
		/// </summary>
		private static SecurityContext<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore> securityContext = new SecurityContext<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore>();
	}	
}
