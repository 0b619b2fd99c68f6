/*
 * Exercises the entity services for the store records and their detail rows: single and list
 * inserts, reads by id, key and filter, updates, saves driven by each entity's state, deep save
 * and deep load, and deletes. A test builds its records through the services' Create methods under
 * a random type number and counts and finds by that type, so rows that other tests left behind
 * stay out of its results. The last two tests check that an outer transaction is left for its
 * owner to end, and that invalid or refused calls throw and write nothing.
 */
using System;
using System.Linq;
using System.Security;
using System.Security.Principal;
using Microsoft.Practices.EnterpriseLibrary.Security;
using Portal.BusinessComponent.Entities;
using Portal.DataComponent;
using Portal.DataComponent.Bases;
using Portal.EntityServices;
using Xunit;

namespace Portal.Tests
{
	public class EntityServicesTests
	{
		private static readonly Random _random = new Random();

		private readonly PortalBusinessObjectsStoreService _stores = new PortalBusinessObjectsStoreService();
		private readonly PortalBusinessObjectDetailsService _details = new PortalBusinessObjectDetailsService();
		/// <summary>
		/// xUnit makes a new instance for each test, so each test draws its own type from the
		/// shared Random.
		/// </summary>
		private readonly int _type = _random.Next(100000, int.MaxValue);

		private PortalBusinessObjectsStore NewStore()
		{
			return PortalBusinessObjectsStoreService.CreatePortalBusinessObjectsStore(Guid.NewGuid(), "<Course />", _type);
		}

		private PortalBusinessObjectDetails NewDetail(Guid businessObjectId, string name, string value)
		{
			return PortalBusinessObjectDetailsService.CreatePortalBusinessObjectDetails(businessObjectId, name, value, _type);
		}

		private int CountOfType()
		{
			int count;
			// The return value is the count; the out value is not read.
			return _stores.GetTotalItems("BusinessObjectType = " + _type, out count);
		}

		[Fact]
		public void StoreServiceInsertsReadsUpdatesSavesAndDeletes()
		{
			PortalBusinessObjectsStore store = NewStore();
			Assert.True(_stores.Insert(store));
			// A successful insert leaves the entity Unchanged.
			Assert.Equal(EntityState.Unchanged, store.EntityState);
			Assert.Equal("<Course />", _stores.GetByBusinessObjectId(store.BusinessObjectId).BusinessObjectSerializedData);
			Assert.Equal(store.BusinessObjectId, _stores.Get(new PortalBusinessObjectsStoreKey(store.BusinessObjectId)).BusinessObjectId);

			store.BusinessObjectSerializedData = "<Course>Updated</Course>";
			Assert.True(_stores.Update(store));
			store.BusinessObjectSerializedData = "<Course>Saved</Course>";
			// store is modified here, so Save writes it as an update; the fresh store passed next
			// is inserted, as the Find below shows both.
			_stores.Save(store);
			PortalBusinessObjectsStore added = _stores.Save(NewStore());
			Assert.Equal(new[] { "<Course>Saved</Course>", "<Course />" }.OrderBy(s => s),
				_stores.Find("BusinessObjectType = " + _type).Select(s => s.BusinessObjectSerializedData).OrderBy(s => s));

			ParameterizedSqlFilterBuilder<PortalBusinessObjectsStoreColumn> filter = new ParameterizedSqlFilterBuilder<PortalBusinessObjectsStoreColumn>();
			filter.AppendEquals(PortalBusinessObjectsStoreColumn.BusinessObjectId, added.BusinessObjectId.ToString());
			Assert.Equal(added.BusinessObjectId, Assert.Single(_stores.Find(filter)).BusinessObjectId);

			Assert.True(_stores.Delete(store));
			Assert.True(_stores.Delete(new PortalBusinessObjectsStoreKey(added.BusinessObjectId)));
			// Both were just deleted, so a third delete finds nothing and gives false, and a read
			// of a deleted id gives null.
			Assert.False(_stores.Delete(added.BusinessObjectId));
			Assert.Null(_stores.GetByBusinessObjectId(store.BusinessObjectId));
		}

		[Fact]
		public void StoreListsAreWrittenWholeAndCountedAndPaged()
		{
			TList<PortalBusinessObjectsStore> stores = new TList<PortalBusinessObjectsStore> { NewStore(), NewStore(), NewStore() };
			_stores.Insert(stores);
			int totalAll;
			// The total counts the whole table, even though the page asked for holds one row.
			_stores.GetAll(0, 1, out totalAll);
			Assert.True(totalAll >= 3);

			int total;
			// Page index 1 with pages of 2: of the 3 matches, only the third in the ordering falls
			// on it, while total still counts all 3.
			TList<PortalBusinessObjectsStore> page = _stores.GetPaged("BusinessObjectType = " + _type, "BusinessObjectId", 1, 2, out total);
			Assert.Equal(3, total);
			// PostgreSQL orders uuids as their text.
			Assert.Equal(stores.Select(s => s.BusinessObjectId.ToString()).OrderBy(s => s, StringComparer.Ordinal).Last(), Assert.Single(page).BusinessObjectId.ToString());

			foreach (PortalBusinessObjectsStore store in stores)
				store.BusinessObjectSerializedData = "<Course>Changed</Course>";
			_stores.Update(stores);
			Assert.All(_stores.Find("BusinessObjectType = " + _type), s => Assert.Equal("<Course>Changed</Course>", s.BusinessObjectSerializedData));
			// Marking one Deleted makes the list Save delete it, leaving 2 of the type.
			stores[0].EntityState = EntityState.Deleted;
			_stores.Save(stores);
			Assert.Equal(2, CountOfType());
			_stores.Delete(new TList<PortalBusinessObjectsStore>(stores.Skip(1)));
			Assert.Equal(0, CountOfType());
		}

		[Fact]
		public void DeepSaveWritesTheRecordAndItsRowsAndDeepLoadReadsThem()
		{
			PortalBusinessObjectsStore store = NewStore();
			// The rows start with an empty record id; DeepSave gives them the record's, since
			// DeepLoad then finds both under it.
			store.PortalBusinessObjectDetailsCollection.Add(NewDetail(Guid.Empty, "Title", "C#"));
			store.PortalBusinessObjectDetailsCollection.Add(NewDetail(Guid.Empty, "Seats", "12"));
			Assert.True(_stores.DeepSave(store));

			PortalBusinessObjectsStore loaded = _stores.DeepLoadByBusinessObjectId(store.BusinessObjectId, false, DeepLoadType.IncludeChildren);
			Assert.Equal(new[] { "Seats", "Title" }, loaded.PortalBusinessObjectDetailsCollection.Select(d => d.BusinessObjectPropertyName).OrderBy(n => n));

			PortalBusinessObjectsStore excluded = _stores.GetByBusinessObjectId(store.BusinessObjectId);
			// Excluding the detail type loads no rows, and including only string, which is not a
			// child type here, loads none either.
			_stores.DeepLoad(excluded, false, DeepLoadType.ExcludeChildren, typeof(PortalBusinessObjectDetails));
			Assert.Empty(excluded.PortalBusinessObjectDetailsCollection);
			PortalBusinessObjectsStore otherType = _stores.GetByBusinessObjectId(store.BusinessObjectId);
			_stores.DeepLoad(otherType, false, DeepLoadType.IncludeChildren, typeof(string));
			Assert.Empty(otherType.PortalBusinessObjectDetailsCollection);
			TList<PortalBusinessObjectsStore> list = _stores.Find("BusinessObjectType = " + _type);
			// With no options, the records in the list get their rows loaded.
			_stores.DeepLoad(list);
			Assert.Equal(2, Assert.Single(list).PortalBusinessObjectDetailsCollection.Count);
		}

		[Fact]
		public void DetailsServiceReadsRowsByRecordByIdAndByFilter()
		{
			PortalBusinessObjectsStore store = NewStore();
			_stores.Insert(store);
			TList<PortalBusinessObjectDetails> rows = new TList<PortalBusinessObjectDetails> { NewDetail(store.BusinessObjectId, "Title", "C# Basics"), NewDetail(store.BusinessObjectId, "Seats", "12") };
			_details.Insert(rows);
			// Each row's id is filled in from the database on insert.
			Assert.All(rows, d => Assert.True(d.BusinessObjectsDetailsId > 0));

			Assert.Equal(2, _details.GetByBusinessObjectId(store.BusinessObjectId).Count);
			PortalBusinessObjectDetails title = _details.GetByBusinessObjectsDetailsId(rows[0].BusinessObjectsDetailsId);
			Assert.Equal("C# Basics", title.BusinessObjectPropertyValue);
			// DeepLoad of a row fills in its parent record.
			_details.DeepLoad(title);
			Assert.Equal(store.BusinessObjectId, title.BusinessObjectIdSource.BusinessObjectId);

			PortalBusinessObjectDetailsParameterBuilder caseBlind = new PortalBusinessObjectDetailsParameterBuilder(true);
			caseBlind.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectType, _type.ToString());
			// With true the builder matches 'c# basics' to 'C# Basics', so case is ignored.
			caseBlind.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectPropertyValue, "c# basics");
			Assert.Equal(rows[0].BusinessObjectsDetailsId, Assert.Single(_details.Find(caseBlind)).BusinessObjectsDetailsId);
			PortalBusinessObjectDetailsParameterBuilder either = new PortalBusinessObjectDetailsParameterBuilder(false, false);
			either.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectPropertyValue, "c# basics");
			either.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectsDetailsId, rows[1].BusinessObjectsDetailsId.ToString());
			// With (false, false), case counts and clauses join by OR: 'c# basics' matches
			// nothing, and the id clause alone gives the Seats row; under AND there would be no
			// row, and with case ignored there would be two.
			Assert.Equal("Seats", Assert.Single(_details.Find(either)).BusinessObjectPropertyName);

			Assert.True(_details.Delete(rows[0].BusinessObjectsDetailsId));
			Assert.Single(_details.GetByBusinessObjectId(store.BusinessObjectId));
		}

		[Fact]
		public void AnOuterTransactionIsLeftToItsOwner()
		{
			TransactionManager transaction = ConnectionScope.ValidateOrCreateTransaction();
			try
			{
				_stores.Insert(NewStore());
				_stores.Insert(NewStore());
				// The inserts neither commit nor close the transaction the test opened, and they
				// see their own uncommitted rows.
				Assert.True(transaction.IsOpen);
				Assert.Equal(2, CountOfType());
			}
			finally
			{
				transaction.Rollback();
			}
			// Rollback takes both inserts back.
			Assert.Equal(0, CountOfType());
		}

		[Fact]
		public void InvalidOrRefusedCallsThrowBeforeAnyDatabaseWork()
		{
			PortalBusinessObjectsStore invalid = NewStore();
			invalid.BusinessObjectSerializedData = null;
			EntityNotValidException refused = Assert.Throws<EntityNotValidException>(() => _stores.Insert(invalid));
			// The message names both the operation and the failing property.
			Assert.Contains("Insert", refused.Message);
			Assert.Contains("BusinessObjectSerializedData", refused.Message);

			TList<PortalBusinessObjectsStore> mixed = new TList<PortalBusinessObjectsStore> { NewStore(), invalid };
			Assert.Throws<EntityNotValidException>(() => _stores.Insert(mixed));
			// The valid store ahead of the invalid one in the list was not written either.
			Assert.Equal(0, CountOfType());

			// SecurityContext belongs to the service class, not to this instance, so it is reset
			// in finally to keep the refusal from reaching later tests.
			PortalBusinessObjectsStoreService.SecurityContext.AuthorizationProvider = new RefuseAll();
			try
			{
				Assert.Throws<SecurityException>(() => _stores.Insert(NewStore()));
			}
			finally
			{
				PortalBusinessObjectsStoreService.SecurityContext.AuthorizationProvider = null;
			}
			Assert.Equal(0, CountOfType());
		}

		/// <summary>
		/// Refuses every principal in every context.
		/// </summary>
		private class RefuseAll : IAuthorizationProvider
		{
			public bool Authorize(IPrincipal principal, string context)
			{
				return false;
			}
		}
	}
}
