/*
 * Drives the SQL providers for the store records and their detail rows through DataRepository
 * against PostgreSQL, passing each call a TransactionManager or null. The tests cover reads by
 * key, where-text and filter finds, paging, updates, deletes, bulk inserts with and without a
 * transaction, rollback, and what missing or duplicate keys give. Each test works under a fresh
 * random type number, so its finds by type see only its own records; records stay in the table
 * unless a test deletes them.
 */
using System;
using System.Data.Common;
using System.Linq;
using Portal.BusinessComponent.Entities;
using Portal.DataComponent;
using Portal.DataComponent.Bases;
using Portal.DataComponent.SqlClient;
using Xunit;

namespace Portal.Tests
{
	// The SQL providers on PostgreSQL, reached through DataRepository as the config file sets it up.
	public class SqlProviderTests
	{
		private static readonly Random _random = new Random();
		private readonly PortalBusinessObjectsStoreProviderBase _store = DataRepository.PortalBusinessObjectsStoreProvider;
		private readonly PortalBusinessObjectDetailsProviderBase _details = DataRepository.PortalBusinessObjectDetailsProvider;

		// A type number no other test uses, so a find by type sees only this test's rows.
		private static int NewType()
		{
			// Random is not safe for calls from several threads at once, so draws go under a lock
			// on it.
			lock (_random)
				return _random.Next(1000000, int.MaxValue);
		}

		private static PortalBusinessObjectsStore NewRecord(int type)
		{
			return new PortalBusinessObjectsStore { BusinessObjectId = Guid.NewGuid(), BusinessObjectSerializedData = "<Trainee><Name>Ada</Name></Trainee>", BusinessObjectType = type };
		}

		private PortalBusinessObjectsStore Inserted(int type)
		{
			PortalBusinessObjectsStore record = NewRecord(type);
			// A null TransactionManager runs the call outside any transaction, as most calls here
			// do.
			Assert.True(_store.Insert(null, record));
			return record;
		}

		[Fact]
		public void StoreRecordsGoThroughEveryOperation()
		{
			// DataRepository hands out the SQL provider, so every call below goes through the SQL
			// classes.
			Assert.IsType<SqlNetTiersProvider>(DataRepository.Provider);
			int type = NewType();
			PortalBusinessObjectsStore a = Inserted(type);
			PortalBusinessObjectsStore b = Inserted(type);
			Assert.Equal(EntityState.Unchanged, a.EntityState);

			PortalBusinessObjectsStore read = _store.GetByBusinessObjectId(a.BusinessObjectId);
			Assert.Equal(a.BusinessObjectSerializedData, read.BusinessObjectSerializedData);
			Assert.Equal(type, read.BusinessObjectType);
			int count;
			// Start 0 and length int.MaxValue take every row; the count covers the whole table, so
			// it is at least this test's two.
			Assert.Contains(_store.GetAll(null, 0, int.MaxValue, out count), r => r.BusinessObjectId == b.BusinessObjectId);
			Assert.True(count >= 2);

			Assert.Equal(2, _store.Find(null, "BusinessObjectType = " + type, 0, int.MaxValue, out count).Count);
			Assert.Equal(2, count);
			ParameterizedSqlFilterBuilder<PortalBusinessObjectsStoreColumn> filter = new ParameterizedSqlFilterBuilder<PortalBusinessObjectsStoreColumn>();
			filter.AppendEquals(PortalBusinessObjectsStoreColumn.BusinessObjectType, type.ToString()).AppendEquals(PortalBusinessObjectsStoreColumn.BusinessObjectId, b.BusinessObjectId.ToString());
			// Clauses of the default builder join by AND, so only b matches both the type and its
			// id.
			Assert.Equal(b.BusinessObjectId, Assert.Single(_store.Find(null, filter, null, 0, int.MaxValue, out count)).BusinessObjectId);
			Assert.Equal(1, count);
			// A page size of 0 gives every match: both records of the type.
			Assert.Equal(2, _store.GetPaged(null, "BusinessObjectType = " + type, "BusinessObjectId", 0, 0, out count).Count);

			// The row is found by its original key, so the key itself can change.
			Guid oldId = a.BusinessObjectId;
			a.BusinessObjectId = Guid.NewGuid();
			a.BusinessObjectSerializedData = "<Trainee><Name>Grace</Name></Trainee>";
			Assert.True(_store.Update(null, a));
			// The old id no longer finds a row, and the new one finds the updated snapshot.
			Assert.Null(_store.GetByBusinessObjectId(oldId));
			Assert.Equal(a.BusinessObjectSerializedData, _store.GetByBusinessObjectId(a.BusinessObjectId).BusinessObjectSerializedData);

			Assert.True(_store.Delete(null, a.BusinessObjectId));
			// Delete works both with and without the TransactionManager argument.
			Assert.True(_store.Delete(b.BusinessObjectId));
			Assert.Null(_store.GetByBusinessObjectId(a.BusinessObjectId));
		}

		[Fact]
		public void DetailRowsGoThroughEveryOperationAndGetTheirIdFromTheDatabase()
		{
			PortalBusinessObjectsStore record = Inserted(NewType());
			Guid id = record.BusinessObjectId;
			PortalBusinessObjectDetails name = new PortalBusinessObjectDetails { BusinessObjectId = id, BusinessObjectPropertyName = "Name", BusinessObjectPropertyValue = "O'Hara", BusinessObjectType = record.BusinessObjectType };
			PortalBusinessObjectDetails course = new PortalBusinessObjectDetails { BusinessObjectId = id, BusinessObjectPropertyName = "Course", BusinessObjectPropertyValue = "C#", BusinessObjectType = record.BusinessObjectType };
			Assert.True(_details.Insert(null, name));
			Assert.True(_details.Insert(null, course));
			// The database numbers the rows as they go in, so course, inserted second, gets the
			// larger id.
			Assert.True(name.BusinessObjectsDetailsId > 0 && course.BusinessObjectsDetailsId > name.BusinessObjectsDetailsId);

			// The rows come back in the order they were inserted.
			Assert.Equal(new[] { "Name", "Course" }, _details.GetByBusinessObjectId(id).Select(d => d.BusinessObjectPropertyName));
			Assert.Equal("O'Hara", _details.GetByBusinessObjectsDetailsId(name.BusinessObjectsDetailsId).BusinessObjectPropertyValue);
			int count;
			Assert.Contains(_details.GetAll(null, 0, int.MaxValue, out count), d => d.BusinessObjectsDetailsId == course.BusinessObjectsDetailsId);

			// Values are matched as written: the case counts, and '' stands for one quote.
			Assert.Equal(name.BusinessObjectsDetailsId, Assert.Single(_details.Find(null, "BusinessObjectId = '" + id + "' AND BusinessObjectPropertyValue = 'O''Hara'", 0, int.MaxValue, out count)).BusinessObjectsDetailsId);
			// 'name' does not match 'Name'.
			Assert.Empty(_details.Find(null, "BusinessObjectId = '" + id + "' AND BusinessObjectPropertyName = 'name'", 0, int.MaxValue, out count));
			PortalBusinessObjectDetailsParameterBuilder filter = new PortalBusinessObjectDetailsParameterBuilder();
			filter.AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectId, id.ToString()).AppendEquals(PortalBusinessObjectDetailsColumn.BusinessObjectPropertyValue, "C#");
			Assert.Equal(course.BusinessObjectsDetailsId, Assert.Single(_details.Find(null, filter, null, 0, int.MaxValue, out count)).BusinessObjectsDetailsId);
			// Ordered by id descending, page 0 of size 1 holds only the newest row, course, while
			// the count still gives both matches.
			TList<PortalBusinessObjectDetails> page = _details.GetPaged(null, "BusinessObjectId = '" + id + "'", "BusinessObjectsDetailsId DESC", 0, 1, out count);
			Assert.Equal(course.BusinessObjectsDetailsId, Assert.Single(page).BusinessObjectsDetailsId);
			Assert.Equal(2, count);

			course.BusinessObjectPropertyValue = "SQL";
			Assert.True(_details.Update(null, course));
			Assert.Equal("SQL", _details.GetByBusinessObjectsDetailsId(course.BusinessObjectsDetailsId).BusinessObjectPropertyValue);
			// The bulk row's type is 1, not the record's, yet the count by record id includes it,
			// making 3.
			_details.BulkInsert(null, new TList<PortalBusinessObjectDetails> { new PortalBusinessObjectDetails { BusinessObjectId = id, BusinessObjectPropertyName = "Age", BusinessObjectPropertyValue = "36", BusinessObjectType = 1 } });
			Assert.Equal(3, _details.GetByBusinessObjectId(id).Count);

			foreach (PortalBusinessObjectDetails row in _details.GetByBusinessObjectId(id))
				Assert.True(_details.Delete(null, row.BusinessObjectsDetailsId));
			Assert.Null(_details.GetByBusinessObjectsDetailsId(name.BusinessObjectsDetailsId));
			Assert.True(_store.Delete(id));
		}

		[Fact]
		public void BulkInsertWritesOnlyAddedRecordsWithAndWithoutATransaction()
		{
			int type = NewType();
			PortalBusinessObjectsStore loaded = NewRecord(type);
			// AcceptChanges marks this record Unchanged, so BulkInsert skips it: afterwards every
			// record in the list is Unchanged, and this one's id finds nothing.
			loaded.AcceptChanges();
			TList<PortalBusinessObjectsStore> list = new TList<PortalBusinessObjectsStore> { NewRecord(type), loaded, NewRecord(type) };
			_store.BulkInsert(null, list);
			Assert.All(list, r => Assert.Equal(EntityState.Unchanged, r.EntityState));
			Assert.Null(_store.GetByBusinessObjectId(loaded.BusinessObjectId));

			TransactionManager transaction = DataRepository.Provider.CreateTransaction();
			transaction.BeginTransaction();
			// The copy runs inside the transaction and is kept once it commits.
			_store.BulkInsert(transaction, new TList<PortalBusinessObjectsStore> { NewRecord(type) });
			transaction.Commit();

			int count;
			// Two added records from the first copy and one from the second make 3.
			Assert.Equal(3, _store.Find(null, "BusinessObjectType = " + type, 0, int.MaxValue, out count).Count);

			// More copies than the connection pool (100) and the server (100) hold at once, so each
			// copy has to give its connection back.
			for (int i = 0; i < 101; i++)
				_details.BulkInsert(null, new TList<PortalBusinessObjectDetails> { new PortalBusinessObjectDetails { BusinessObjectId = list[0].BusinessObjectId, BusinessObjectPropertyName = "Copy", BusinessObjectPropertyValue = i.ToString(), BusinessObjectType = type } });
			Assert.Equal(101, _details.GetByBusinessObjectId(list[0].BusinessObjectId).Count);
		}

		[Fact]
		public void WhereTextJoinsWithAndUnlessAnOrAppears()
		{
			PortalBusinessObjectsStore a = Inserted(NewType());
			PortalBusinessObjectsStore b = Inserted(NewType());
			// a's type {0} b's id: no record has both, so AND finds none, while OR finds a by its
			// type and b by its id, 2 in all.
			string either = "BusinessObjectType = " + a.BusinessObjectType + " {0} BusinessObjectId = '" + b.BusinessObjectId + "'";
			int count;
			Assert.Empty(_store.Find(null, string.Format(either, "AND"), 0, int.MaxValue, out count));
			Assert.Equal(2, _store.Find(null, string.Format(either, "OR"), 0, int.MaxValue, out count).Count);

			// A column the table lacks is refused with an ArgumentException.
			Assert.Throws<ArgumentException>(() => _store.Find(null, "BusinessObjectType = 5 AND Name = 'Ada'", 0, int.MaxValue, out count));
			// Text with a second statement after a semicolon finds nothing and sets the count to
			// -1, and the table is left as it was: a's record is still found below.
			Assert.Empty(_store.Find(null, "BusinessObjectType = 5; DELETE FROM PortalBusinessObjectsStore", 0, int.MaxValue, out count));
			Assert.Equal(-1, count);
			Assert.NotNull(_store.GetByBusinessObjectId(a.BusinessObjectId));
		}

		[Fact]
		public void PagesAreCutInTheDatabaseAndCountEveryMatch()
		{
			int type = NewType();
			for (int i = 0; i < 3; i++)
				Inserted(type);
			string where = "BusinessObjectType = " + type;
			int count;
			// Page size 0 gives all 3, in the descending order the later pages are checked
			// against.
			TList<PortalBusinessObjectsStore> all = _store.GetPaged(null, where, "BusinessObjectId DESC", 0, 0, out count);
			Assert.Equal(3, all.Count);

			// GetPaged takes a page index; the dynamic Find and the where-text Find a first row.
			Assert.Equal(all[2].BusinessObjectId, Assert.Single(_store.GetPaged(null, where, "BusinessObjectId DESC", 1, 2, out count)).BusinessObjectId);
			Assert.Equal(3, count);
			ParameterizedSqlFilterBuilder<PortalBusinessObjectsStoreColumn> filter = new ParameterizedSqlFilterBuilder<PortalBusinessObjectsStoreColumn>();
			filter.AppendEquals(PortalBusinessObjectsStoreColumn.BusinessObjectType, type.ToString());
			// The filter Find starts at row 1 with length 1, giving all[1]; each call counts all 3
			// matches.
			Assert.Equal(all[1].BusinessObjectId, Assert.Single(_store.Find(null, filter, "BusinessObjectId DESC", 1, 1, out count)).BusinessObjectId);
			Assert.Equal(3, count);
			// Starting at row 2 leaves one row, though 5 are asked for.
			Assert.Single(_store.Find(null, where, 2, 5, out count));
			Assert.Equal(3, count);
		}

		[Fact]
		public void MissingKeysAndDuplicateKeysAreReported()
		{
			// A missing key gives false on delete and null on read, not an exception.
			Assert.False(_store.Delete(null, Guid.NewGuid()));
			Assert.False(_details.Delete(null, -1));
			Assert.Null(_details.GetByBusinessObjectsDetailsId(-1));

			PortalBusinessObjectsStore record = Inserted(NewType());
			PortalBusinessObjectsStore twin = NewRecord(record.BusinessObjectType);
			twin.BusinessObjectId = record.BusinessObjectId;
			// The database refuses a second record under the same id with a DbException.
			Assert.ThrowsAny<DbException>(() => _store.Insert(null, twin));
		}

		[Fact]
		public void RolledBackTransactionLeavesNoRow()
		{
			int type = NewType();
			PortalBusinessObjectsStore record = NewRecord(type);
			TransactionManager transaction = DataRepository.Provider.CreateTransaction();
			transaction.BeginTransaction();
			Assert.True(_store.Insert(transaction, record));
			_store.BulkInsert(transaction, new TList<PortalBusinessObjectsStore> { NewRecord(type) });
			_details.Insert(transaction, new PortalBusinessObjectDetails { BusinessObjectId = record.BusinessObjectId, BusinessObjectPropertyName = "Name", BusinessObjectPropertyValue = "Ada", BusinessObjectType = type });
			int count;
			// Inside the transaction the find sees both the inserted and the bulk-copied record,
			// so the copy joined the same transaction.
			Assert.Equal(2, _store.Find(transaction, "BusinessObjectType = " + type, 0, int.MaxValue, out count).Count);
			transaction.Rollback();

			// After rollback, neither record nor the detail row is left.
			Assert.Empty(_store.Find(null, "BusinessObjectType = " + type, 0, int.MaxValue, out count));
			Assert.Empty(_details.GetByBusinessObjectId(record.BusinessObjectId));
		}
	}
}
