/*
 * Base provider for the business-object store entity, keyed by one Guid, BusinessObjectId.
 * Key-based Delete and Get unwrap the key to Guid overloads a concrete provider implements;
 * shorter overloads supply a null transaction manager and paging 0 / int.MaxValue. Fill maps
 * reader rows to entities with client-side paging. DeepLoad and DeepSave follow the detail rows
 * through DataRepository.PortalBusinessObjectDetailsProvider, passing one DeepSession down.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Portal.BusinessComponent.Entities;

namespace Portal.DataComponent.Bases
{
	///<summary>
	/// This class is the base class for any <see cref="PortalBusinessObjectsStoreProviderBase"/> implementation.
	/// It exposes custom methods and overloads of available methods in the base class.
	///</summary>
	public abstract class PortalBusinessObjectsStoreProviderBaseCore : EntityProviderBase<Portal.BusinessComponent.Entities.PortalBusinessObjectsStore, Portal.BusinessComponent.Entities.PortalBusinessObjectsStoreKey>
	{
		#region Delete Methods

		public override bool Delete(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectsStoreKey key)
		{
			return Delete(transactionManager, key.BusinessObjectId);
		}

		public bool Delete(System.Guid businessObjectId)
		{
			// Passes null as the transaction manager; what happens without one is left to the
			// implementing overload.
			return Delete(null, businessObjectId);
		}

		public abstract bool Delete(TransactionManager transactionManager, System.Guid businessObjectId);
		#endregion Delete Methods

		#region Get By Index Functions

		public override Portal.BusinessComponent.Entities.PortalBusinessObjectsStore Get(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectsStoreKey key, int start, int pageLength)
		{
			return GetByBusinessObjectId(transactionManager, key.BusinessObjectId, start, pageLength);
		}

		#region GetByBusinessObjectId

		public Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(System.Guid businessObjectId)
		{
			int count = -1;
			// Start 0 and pageLength int.MaxValue ask for every matching row; the count out value
			// is discarded.
			return GetByBusinessObjectId(null, businessObjectId, 0, int.MaxValue, out count);
		}

		public Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId)
		{
			int count = -1;
			return GetByBusinessObjectId(transactionManager, businessObjectId, 0, int.MaxValue, out count);
		}

		public Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId, int start, int pageLength)
		{
			int count = -1;
			return GetByBusinessObjectId(transactionManager, businessObjectId, start, pageLength, out count);
		}

		public abstract Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId, int start, int pageLength, out int count);
		#endregion

		#endregion

		#region Helper Functions

		#region Fill
		/// <summary>
		/// Fills a <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>"/> from a DataReader:
		/// start rows are skipped, then at most pageLength rows are added to the list.
		/// </summary>
		public static Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> Fill(IDataReader reader, Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> rows, int start, int pageLength)
		{
			// Example: start 2, pageLength 3, 4 rows: rows 1 and 2 are read and dropped, rows 3
			// and 4 added, then Read returns false and the loop breaks. With 1 row the skip loop
			// reaches the end and returns rows unchanged. Start 0 or less skips nothing;
			// pageLength 0 or less adds nothing.
			int currentRow = 0;
			int pageStart = start;

			while (pageStart > 0)
			{
				if (!reader.Read()) return rows;
				pageStart--;
			}

			while (currentRow < pageLength)
			{
				if (!reader.Read()) break;

				PortalBusinessObjectsStore c = new Portal.BusinessComponent.Entities.PortalBusinessObjectsStore();
				// Entity events are suppressed while the columns are assigned and are re-enabled
				// only after AcceptChanges.
				c.SuppressEntityEvents = true;
				// Direct casts: a database NULL in any of these three columns throws
				// InvalidCastException, since DBNull cannot be cast to Guid, String or Int32.
				c.BusinessObjectId = (System.Guid)reader["BusinessObjectId"];
				// The original id is set to the loaded id, so the record's original key matches
				// its row.
				c.OriginalBusinessObjectId = c.BusinessObjectId;
				c.BusinessObjectSerializedData = (System.String)reader["BusinessObjectSerializedData"];
				c.BusinessObjectType = (System.Int32)reader["BusinessObjectType"];
				c.AcceptChanges();
				c.SuppressEntityEvents = false;

				rows.Add(c);
				currentRow++;
			}

			return rows;
		}
		#endregion

		#region DeepLoad Methods
		/// <summary>
		/// Loads the record's detail rows into PortalBusinessObjectDetailsCollection, unless the
		/// record is being loaded as the parent of one of them; with deep, each detail row is deep
		/// loaded in turn.
		/// </summary>
		internal override void DeepLoad(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity, bool deep, DeepLoadType deepLoadType, Type[] childTypes, DeepSession innerList)
		{
			if (entity == null) return;

			if (!innerList.SkipChildren && CanDeepLoad(entity, "PortalBusinessObjectDetails|PortalBusinessObjectDetailsCollection", deepLoadType, innerList))
			{
				// The collection is replaced by a fresh query on the record's id, not merged with
				// what it held.
				entity.PortalBusinessObjectDetailsCollection = DataRepository.PortalBusinessObjectDetailsProvider.GetByBusinessObjectId(transactionManager, entity.BusinessObjectId);
				if (deep)
				{
					foreach (PortalBusinessObjectDetails child in entity.PortalBusinessObjectDetailsCollection)
						DataRepository.PortalBusinessObjectDetailsProvider.DeepLoad(transactionManager, child, deep, deepLoadType, childTypes, innerList);
				}
			}
		}
		#endregion

		#region DeepSave Methods
		/// <summary>
		/// Saves the record, then each of its detail rows under the record's id.
		/// </summary>
		internal override bool DeepSave(TransactionManager transactionManager, Portal.BusinessComponent.Entities.PortalBusinessObjectsStore entity, DeepSaveType deepSaveType, Type[] childTypes, DeepSession innerList)
		{
			if (entity == null)
				return false;

			// A record that is not deleted is saved before its detail rows, so it exists under its
			// id when they are written.
			if (!entity.IsDeleted)
				Save(transactionManager, entity);

			if (CanDeepSave(entity, "PortalBusinessObjectDetails|PortalBusinessObjectDetailsCollection", deepSaveType, innerList))
			{
				foreach (PortalBusinessObjectDetails child in entity.PortalBusinessObjectDetailsCollection)
				{
					// Each detail row is pointed at this record's id before it is saved, whatever
					// id it carried.
					child.BusinessObjectId = entity.BusinessObjectId;
					DataRepository.PortalBusinessObjectDetailsProvider.DeepSave(transactionManager, child, deepSaveType, childTypes, innerList);
				}
			}

			// A deleted record goes after its detail rows.
			if (entity.IsDeleted)
				Save(transactionManager, entity);

			// Child DeepSave results are not checked; true is returned for any non-null entity.
			return true;
		}
		#endregion

		#endregion
	}
}
