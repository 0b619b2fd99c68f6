using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.Xml.Serialization;

using Portal.BusinessComponent.Entities;

namespace Portal.DataComponent.Bases
{		
	///<summary>
	/// This class is the base class for any <see cref="PortalBusinessObjectDetailsProviderBase"/> implementation.
	/// It exposes custom methods and overloads of available methods in the base class.
	///</summary>
	public abstract class PortalBusinessObjectDetailsProviderBaseCore : EntityProviderBase<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails, Portal.BusinessComponent.Entities.PortalBusinessObjectDetailsKey>
	{
		#region Delete Methods

		/// <summary>
		/// 	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to delete.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		public override bool Delete(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectDetailsKey key)
		{
			// Only the key's BusinessObjectsDetailsId is used, so a composite key object reduces
			// to this single integer; a null key throws here before any database call.
			return Delete(transactionManager, key.BusinessObjectsDetailsId);
		}
		
		/// <summary>
		/// 	Deletes a row from the DataSource.
		/// </summary>
		/// <param name="businessObjectsDetailsId">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation suceeded.</returns>
		public bool Delete(System.Int32 businessObjectsDetailsId)
		{
			// A null transaction manager makes the abstract overload run outside any caller
			// transaction; what that means in practice is decided by the concrete provider.
			return Delete(null, businessObjectsDetailsId);
		}

		///<summary>
		/// Deletes a row from the DataSource.
		///</summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectsDetailsId">. Primary Key.</param>
		/// <remarks>Deletes based on primary key(s).</remarks>
		/// <returns>Returns true if operation successful; otherwise, false.</returns>
		public abstract bool Delete(TransactionManager transactionManager, System.Int32 businessObjectsDetailsId);
		#endregion Delete Methods
	
		#region GetByBusinessObjectId
		
		///<summary>
		///	This method wrap the '_Portal_BusinessObjectDetailsGetByBusinessObjectId' stored procedure.
		///</summary>
		/// <param name="businessObjectId"> A <c>System.Guid</c> instance.</param>
		/// <returns>Returns a typed collection of Portal.BusinessComponent.Entities.PortalBusinessObjectDetails objects.</returns>
		public Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails> GetByBusinessObjectId(System.Guid businessObjectId)
		{
			// The count is discarded, so -1 is only a placeholder; the abstract overload assigns
			// it because it is an out parameter.
			int count = -1;
			// Start 0 with int.MaxValue as page length asks for every row, so an unpaged call is a
			// single page that covers the whole result.
			return GetByBusinessObjectId(businessObjectId, 0, int.MaxValue,out count);
		}
		
		///<summary>
		///	This method wrap the '_Portal_BusinessObjectDetailsGetByBusinessObjectId' stored procedure.
		///</summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectId"> A <c>System.Guid</c> instance.</param>
		/// <returns>Returns a typed collection of Portal.BusinessComponent.Entities.PortalBusinessObjectDetails objects.</returns>
		public Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails> GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId)
		{
			int count = -1;
			return GetByBusinessObjectId(transactionManager, businessObjectId, 0, int.MaxValue, out count);
		}
		
		///<summary>
		///	This method wrap the '_Portal_BusinessObjectDetailsGetByBusinessObjectId' stored procedure.
		///</summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectId"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a typed collection of Portal.BusinessComponent.Entities.PortalBusinessObjectDetails objects.</returns>
		public Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails> GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId, int start, int pageLength)
		{
			int count = -1;
			return GetByBusinessObjectId(transactionManager, businessObjectId, start, pageLength, out count);
		}
		
		///<summary>
		///	This method wrap the '_Portal_BusinessObjectDetailsGetByBusinessObjectId' stored procedure.
		///</summary>
		/// <param name="businessObjectId"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns a typed collection of Portal.BusinessComponent.Entities.PortalBusinessObjectDetails objects.</returns>
		public Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails> GetByBusinessObjectId(System.Guid businessObjectId, int start, int pageLength)
		{
			int count = -1;
			return GetByBusinessObjectId(null, businessObjectId, start, pageLength, out count);
		}
		
		///<summary>
		///	This method wrap the '_Portal_BusinessObjectDetailsGetByBusinessObjectId' stored procedure.
		///</summary>
		/// <param name="businessObjectId"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <returns>Returns a typed collection of Portal.BusinessComponent.Entities.PortalBusinessObjectDetails objects.</returns>
		public Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails> GetByBusinessObjectId(System.Guid businessObjectId, int start, int pageLength, out int count)
		{
			// Every overload without a transaction manager ends up in the abstract method with
			// null, so a subclass must accept a null manager.
			return GetByBusinessObjectId(null, businessObjectId, start, pageLength, out count);
		}
		
		/// <summary>
		///	This method wrap the 'Portal_BusinessObjectDetailsGetByBusinessObjectId' stored procedure.
		/// </summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectId"> A <c>System.Guid</c> instance.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">output parameter to return total record count.</param>
		/// <returns>Returns a typed collection of Portal.BusinessComponent.Entities.PortalBusinessObjectDetails objects.</returns>
		public abstract Portal.BusinessComponent.Entities.TList<Portal.BusinessComponent.Entities.PortalBusinessObjectDetails> GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId, int start, int pageLength, out int count);
		#endregion
		
		#region Get By Index Functions
		
		/// <summary>
		/// 	Gets a row from the DataSource based on its primary key.
		/// </summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="key">The unique identifier of the row to retrieve.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>Returns an instance of the Entity class.</returns>
		public override Portal.BusinessComponent.Entities.PortalBusinessObjectDetails Get(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectDetailsKey key, int start, int pageLength)
		{
			// The key lookup goes through the detail-id overload that returns one entity, so start
			// and pageLength are passed on even though a primary key matches at most one row.
			return GetByBusinessObjectsDetailsId(transactionManager, key.BusinessObjectsDetailsId, start, pageLength);
		}
		
		#region GetByBusinessObjectsDetailsId

		/// <summary>
		/// 	Gets rows from the datasource based on the Index: IX_PortalBusinessObjectsDetails index.
		/// </summary>
		/// <param name="businessObjectsDetailsId"></param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class.</returns>
		public Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(System.Int32 businessObjectsDetailsId)
		{
			int count = -1;
			// Paging arguments 0 and int.MaxValue read the whole result; the method still returns
			// a single entity, not a list.
			return GetByBusinessObjectsDetailsId(null, businessObjectsDetailsId, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the Index: IX_PortalBusinessObjectsDetails index.
		/// </summary>
		/// <param name="businessObjectsDetailsId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class.</returns>
		public Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(System.Int32 businessObjectsDetailsId, int start, int pageLength)
		{
			int count = -1;
			return GetByBusinessObjectsDetailsId(null, businessObjectsDetailsId, start, pageLength, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the Index: IX_PortalBusinessObjectsDetails index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectsDetailsId"></param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class.</returns>
		public Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(TransactionManager transactionManager, System.Int32 businessObjectsDetailsId)
		{
			int count = -1;
			return GetByBusinessObjectsDetailsId(transactionManager, businessObjectsDetailsId, 0, int.MaxValue, out count);
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the Index: IX_PortalBusinessObjectsDetails index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectsDetailsId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class.</returns>
		public Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(TransactionManager transactionManager, System.Int32 businessObjectsDetailsId, int start, int pageLength)
		{
			int count = -1;
			return GetByBusinessObjectsDetailsId(transactionManager, businessObjectsDetailsId, start, pageLength, out count);
		}
		/// <summary>
		/// 	Gets rows from the datasource based on the Index: IX_PortalBusinessObjectsDetails index.
		/// </summary>
		/// <param name="businessObjectsDetailsId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">out parameter to get total records for query</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class.</returns>
		public Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(System.Int32 businessObjectsDetailsId, int start, int pageLength, out int count)
		{
			// Null transaction manager; the abstract implementation decides how a query runs
			// without one.
			return GetByBusinessObjectsDetailsId(null, businessObjectsDetailsId, start, pageLength, out count);
		}

		/// <summary>
		/// 	Gets rows from the datasource based on the Index: IX_PortalBusinessObjectsDetails index.
		/// </summary>
		/// <param name="transactionManager">A <see cref="DataComponent.Bases.TransactionManager"/> object.</param>
		/// <param name="businessObjectsDetailsId"></param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">output parameter to return total record count.</param>
		/// <remarks></remarks>
		/// <returns>Returns an instance of <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class.</returns>
		public abstract Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(TransactionManager transactionManager, System.Int32 businessObjectsDetailsId, int start, int pageLength, out int count);
		#endregion

		#endregion
		
		#region Helper Functions
		
		#region Fill
		/// <summary>
		/// Fills a <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> from a SqlDataReader.
		/// </summary>
		/// <param name="reader">SqlDataReader object.</param>
		/// <param name="rows">The collection to be filled.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		///<exclude/>
		public new static Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> Fill(IDataReader reader, Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> rows, int start, int pageLength)
		{
			// currentRow counts only the rows added to this page, not the rows skipped, so the
			// loop stops after pageLength rows past start.
			int currentRow = 0;
			// start is copied so the caller's value stays unchanged while the skip loop counts it
			// down to zero.
			int pageStart = start;
			
			// skip the rows reader is not yet reading.
			while (pageStart > 0)
			{
				// Running out of rows while skipping returns the list unchanged; for example start
				// 50 on a 30-row result adds nothing. Rows already in the list are kept, because
				// the list is filled, not replaced.
				if (!reader.Read()) return rows;
				// Skipped rows are read and thrown away on the client, so a large start still
				// costs a read for every skipped row.
				pageStart--;
			}
			
			// read each row of the result set
			while (currentRow < pageLength)
			{
				// A short result ends the page early, so the list can hold fewer than pageLength
				// new rows; int.MaxValue as pageLength means read to the end.
				if (!reader.Read()) break;
				
				// key stays null for every row, so each filled entity gets a null
				// EntityTrackingKey.
				string key = null;

				// A new entity is created for each row, so the entity-state checks in the
				// condition below always see a freshly built object.
				PortalBusinessObjectDetails c = new Portal.BusinessComponent.Entities.PortalBusinessObjectDetails();
				
				// With tracking off, or for an entity in Added state, the row is always copied in;
				// with tracking on, the load policy decides whether Unchanged or Changed entities
				// take the database values. An entity that fails the test is still added to the
				// list without its columns set.
				if (!DataRepository.Provider.EnableEntityTracking || c.EntityState == EntityState.Added || (DataRepository.Provider.EnableEntityTracking && ((DataRepository.Provider.CurrentLoadPolicy == LoadPolicy.PreserveChanges && c.EntityState == EntityState.Unchanged) || (DataRepository.Provider.CurrentLoadPolicy == LoadPolicy.DiscardChanges && (c.EntityState == EntityState.Unchanged || c.EntityState == EntityState.Changed)))))
				{
					// suppress entity event firing to prevent entity from become dirty after setting properties 
					c.SuppressEntityEvents = true;
					{		
						// Direct casts throw InvalidCastException when a column holds DBNull, so
						// every one of these five columns must be non-null in the result set.
						c.BusinessObjectId = (System.Guid)reader["BusinessObjectId"];
						c.BusinessObjectPropertyName = (System.String)reader["BusinessObjectPropertyName"];
						c.BusinessObjectPropertyValue = (System.String)reader["BusinessObjectPropertyValue"];
						c.BusinessObjectType = (System.Int32)reader["BusinessObjectType"];
						c.BusinessObjectsDetailsId = (System.Int32)reader["BusinessObjectsDetailsId"];
					}
					// The tracking key is set while events are still suppressed, together with the
					// column values.
					c.EntityTrackingKey = key;
					// AcceptChanges marks the loaded values as the saved state, so an entity just
					// read does not look modified.
					c.AcceptChanges();
					// Events are turned back on only after AcceptChanges; turning them on earlier
					// would let the property sets mark the entity dirty.
					c.SuppressEntityEvents = false;
				}
			
				// The entity is added whether or not the load-policy test passed.
				rows.Add(c);
				currentRow++;
			}
			
			return rows;
		}
		#endregion
		
		#region RefreshEntity
		/// <summary>
		/// Refreshes the <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object from the <see cref="IDataReader"/>.
		/// </summary>
		/// <param name="reader">SqlDataReader object to read data from.</param>
		/// <param name="entity"><see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object to be refreshed.</param>
		///<exclude/>
		public new static void RefreshEntity(IDataReader reader, PortalBusinessObjectDetails entity)
		{
			// Only the next row is read; with no row left the entity is left as it was and
			// AcceptChanges is not called.
			if (!reader.Read()) return;
			
			// DBNull in any of these columns throws on the cast, leaving the entity partly
			// updated.
			entity.BusinessObjectId = (System.Guid)reader["BusinessObjectId"];
			entity.BusinessObjectPropertyName = (System.String)reader["BusinessObjectPropertyName"];
			entity.BusinessObjectPropertyValue = (System.String)reader["BusinessObjectPropertyValue"];
			entity.BusinessObjectType = (System.Int32)reader["BusinessObjectType"];
			entity.BusinessObjectsDetailsId = (System.Int32)reader["BusinessObjectsDetailsId"];

			// Marks the refreshed values as the saved state.
			entity.AcceptChanges();
		}
		#endregion
		
		#region RefreshEntity
		/// <summary>
		/// Refreshes the <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object from the <see cref="DataSet"/>.
		/// </summary>
		/// <param name="dataSet">The <see cref="System.Data.DataSet"/> object to read data from.</param>
		/// <param name="entity"><see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object to be refreshed.</param>
		///<exclude/>
		public new static void RefreshEntity(DataSet dataSet, PortalBusinessObjectDetails entity)
		{
			// Only the first row of the first table is used; an empty DataSet or table throws
			// IndexOutOfRangeException here.
			DataRow dataRow = dataSet.Tables[0].Rows[0];
			
			entity.BusinessObjectId = (System.Guid)dataRow["BusinessObjectId"];
			entity.BusinessObjectPropertyName = (System.String)dataRow["BusinessObjectPropertyName"];
			entity.BusinessObjectPropertyValue = (System.String)dataRow["BusinessObjectPropertyValue"];
			entity.BusinessObjectType = (System.Int32)dataRow["BusinessObjectType"];
			entity.BusinessObjectsDetailsId = (System.Int32)dataRow["BusinessObjectsDetailsId"];
			
			// Marks the refreshed values as the saved state so the entity is not seen as modified.
			entity.AcceptChanges();
		}
		#endregion

		#region DeepLoad Methods
		/// <summary>
		/// Deep Loads the <see cref="IEntity"/> object with criteria based of the child 
		/// property collections only N Levels deep based on the <see cref="DeepLoadType"/>.
		/// <remarks>
		/// Use this method to load the <see cref="IEntity"/> object and all of it's underlying child
		/// object hierarchy using the <see cref="DeepLoadType"/> enumeration. The <see cref="T:DeepLoadType.IncludeChildren"/>
		/// option will allow you to specify the types to include.
		/// <para>The <see cref="TransactionManager"/> object can be referenced from your <see cref="DataProvider"/> instance.</para>
		/// </remarks>
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="entity"><see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object.</param>
		/// <param name="deep">Boolean. True means DeepLoad, False to shallow load the object. </param>
		/// <param name="deepLoadType">DeepLoadType Enumeration value. This determines the behaviour of the deep load.</param>
		/// <param name="innerList">Collection of child types.</param> 
		///<exclude/> 
		internal override void DeepLoad(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectDetails entity, bool deep, DeepLoadType deepLoadType, Type[] childTypes, DeepSession innerList)
		{
		
			// A null entity is ignored so callers can pass an optional reference without checking
			// it first.
			if(entity == null) return;

			#region PortalBusinessObjectsStoreBusinessObjectIdSource
			// The related store record is loaded only when it is not already set, so a reference
			// the caller assigned is kept; the string names the relation that CanDeepLoad checks
			// against the load type and session.
			if (CanDeepLoad(entity, "PortalBusinessObjectsStore|BusinessObjectIdSource", deepLoadType, innerList) && entity.BusinessObjectIdSource == null) 
			{
				object[] pkItems = new object[1];
				pkItems[0] = entity.BusinessObjectId;
				// An instance already held by the entity manager under the same key is reused
				// before asking the database, so one store record maps to one object while
				// tracking is enabled.
				Portal.BusinessComponent.Entities.PortalBusinessObjectsStore tmpEntity = EntityManager.LocateEntity<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore>(EntityLocator.ConstructKeyFromPkItems(typeof(Portal.BusinessComponent.Entities.PortalBusinessObjectsStore), pkItems), DataRepository.Provider.EnableEntityTracking);
				if(tmpEntity != null)
					entity.BusinessObjectIdSource = tmpEntity;
				else
					entity.BusinessObjectIdSource = DataRepository.PortalBusinessObjectsStoreProvider.GetByBusinessObjectId(transactionManager, entity.BusinessObjectId);
				// A store record that could not be found, leaving the reference null, is not
				// loaded further.
				if (deep && entity.BusinessObjectIdSource != null)
				{
					// SkipChildren is set around the nested call so the store's own load does not
					// walk back into child collections; it is reset afterwards so later siblings
					// load normally. An exception in between leaves it set.
					innerList.SkipChildren = true;
					DataRepository.PortalBusinessObjectsStoreProvider.DeepLoad(transactionManager, entity.BusinessObjectIdSource, deep, deepLoadType, childTypes, innerList);
					innerList.SkipChildren = false;
				}
			}
			#endregion 

			// Deep load child collections
			Dictionary<string, KeyValuePair<Delegate, object>> deepHandles = new Dictionary<string, KeyValuePair<Delegate, object>>();
			
			// Fire all deep load handles
			foreach (KeyValuePair<Delegate, object> pair in deepHandles.Values)
			{
				// The dictionary is created empty just above, so no handle ever runs here for this
				// entity.
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
			deepHandles = null;
		}
		#endregion 
		
		#region DeepSave Methods

		/// <summary>
		/// Deep Save the entire object graph of the Portal.BusinessComponent.Entities.PortalBusinessObjectDetails object with criteria based of the child 
		/// property collections only N Levels deep based on the <see cref="DeepSaveType"/>.
		/// </summary>
		/// <remarks>
		/// 	Use this method to Save the <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object and all of it's underlying child
		/// 	object hierarchy using the <see cref="DeepSaveType"/> enumeration. The <see cref="T:DeepSaveType.IncludeChildren"/>
		/// 	option will allow you to specify the types to include.
		///		<para>
		///			The <see cref="TransactionManager"/> object can be referenced from your <see cref="DataProvider"/> instance.
		///		</para>
		/// </remarks>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="entity"><see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> instance</param>
		/// <param name="deepSaveType">Enumeration value. This determines the behaviour of the deep save.</param>
		/// <param name="childTypes">Collection of child types.</param>
		/// <param name="innerList">Internal list to prevent infinite recursion when saving the Entity object.</param>
		///<exclude/>
		internal override bool DeepSave(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectDetails entity, DeepSaveType deepSaveType, Type[] childTypes, DeepSession innerList)
		{
			// Returning false for a null entity is the only path that reports false; every other
			// path returns true.
			if (entity == null) 
				return false;
			
			#region PortalBusinessObjectsStoreBusinessObjectIdSource
			// The parent store record is saved first, because the detail row takes its
			// BusinessObjectId from it and must carry a valid key before it is saved.
			if (CanDeepSave(entity, "PortalBusinessObjectsStore|BusinessObjectIdSource", deepSaveType, innerList) && entity.BusinessObjectIdSource != null)
			{
				// After saving, the store's BusinessObjectId is copied back, so a key given to a
				// new store record reaches this detail row before its own save.
				DataRepository.PortalBusinessObjectsStoreProvider.Save(transactionManager, entity.BusinessObjectIdSource);
				entity.BusinessObjectId = entity.BusinessObjectIdSource.BusinessObjectId;
			}
			#endregion 

			// Save Data Source
			if (!entity.IsDeleted)
				Save(transactionManager, entity);
			
			// Save child collections
			Dictionary<Delegate, object> deepHandles = new Dictionary<Delegate, object>();
			
			// Fire all deep save handles
			foreach (KeyValuePair<Delegate, object> pair in deepHandles)
			{
				// deepHandles starts empty, so no child save runs here.
				pair.Key.DynamicInvoke((object[])pair.Value);
			}
			
			// Acecpt Changes
			if (entity.IsDeleted)
				Save(transactionManager, entity);
			
			deepHandles = null;
			
			return true;
		}
		#endregion

		#endregion		
	}
	
	#region PortalBusinessObjectDetailsFilterBuilder

	/// <summary>
	/// Class used to construct a Filter clause for SQL.
	/// </summary>
	[System.CLSCompliant(true)]
	public class PortalBusinessObjectDetailsFilterBuilder : SqlFilterBuilder<PortalBusinessObjectDetailsColumn>
	{
		#region Constructors
		/// <summary>
		///		Initialize a new instance of the <see cref="PortalBusinessObjectDetailsFilterBuilder"/> instance.
		/// </summary>
		public PortalBusinessObjectDetailsFilterBuilder() : base() { }
		
		/// <summary>
		///		Initialize a new instance of the <see cref="PortalBusinessObjectDetailsFilterBuilder"/> instance.
		/// </summary>
		public PortalBusinessObjectDetailsFilterBuilder(bool ignoreCase) : base(ignoreCase) { }
		/// <summary>
		///		Initialize a new instance of the <see cref="PortalBusinessObjectDetailsFilterBuilder"/> instance.
		/// </summary>
		public PortalBusinessObjectDetailsFilterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	} // end class
	#endregion
	
	#region PortalBusinessObjectDetailsParameterBuilder
	
	/// <summary>
	/// Class used to construct a parameterized Filter clause for SQL.
	/// </summary>
	[System.CLSCompliant(true)]
	public class PortalBusinessObjectDetailsParameterBuilder : ParameterizedSqlFilterBuilder<PortalBusinessObjectDetailsColumn>
	{
		#region Constructors
		/// <summary>
		///		Initialize a new instance of the <see cref="PortalBusinessObjectDetailsParameterBuilder"/> instance.
		/// </summary>
		public PortalBusinessObjectDetailsParameterBuilder() : base() { }
		/// <summary>
		///		Initialize a new instance of the <see cref="PortalBusinessObjectDetailsParameterBuilder"/> instance.
		/// </summary>
		public PortalBusinessObjectDetailsParameterBuilder(bool ignoreCase) : base(ignoreCase) { }
		/// <summary>
		///		Initialize a new instance of the <see cref="PortalBusinessObjectDetailsParameterBuilder"/> instance.
		/// </summary>
		public PortalBusinessObjectDetailsParameterBuilder(bool ignoreCase, bool useAnd) : base(ignoreCase, useAnd) { }
		#endregion
	} // end class
	#endregion	
} // end namespace
