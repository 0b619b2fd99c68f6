/*
 * Runs DbManager's insert, fetch, update and delete of business objects against the shared
 * database and checks what they leave there: one record per object, holding the object's XML
 * snapshot, and one detail row for each tagged member that has a value. Rows are read back through
 * a BootcampDataContext of the test's own, and snapshots through XmlSerializer. Each test uses its
 * own type number and names containing a fresh Guid, so rows left by earlier runs do not match its
 * finds.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Bootcamp.Portal.DataAccess;
using Bootcamp.Portal.DataAccessEntities;
using Xunit;

namespace Portal.Tests
{
	/// <summary>
	/// Name and Course are tagged, so they get detail rows; Age is untagged and is kept only in the
	/// snapshot, where the fetch test reads it back as 36.
	/// </summary>
	public class Trainee : PortalBusinessObjectsStore
	{
		[CustomProperty]
		public string Name { get; set; }

		[CustomProperty]
		public string Course { get; set; }

		public int Age { get; set; }
	}

	public class DbManagerTests
	{
		// A context of the test's own reads back the rows that DbManager wrote.
		private readonly BootcampDataContext _rows = new BootcampDataContext();

		private static Trainee NewTrainee(int type, string course)
		{
			return new Trainee { Id = Guid.NewGuid(), Type = type, Name = "Ada " + Guid.NewGuid(), Course = course, Age = 36 };
		}

		private static Trainee Read(PortalBusinessObjectsStore stored)
		{
			return (Trainee)new XmlSerializer(typeof(Trainee)).Deserialize(new StringReader(stored.SerializedData));
		}

		private string[] DetailNames(Guid id)
		{
			// Sorted by name so the comparison does not depend on the order the rows come back in.
			return _rows.PortalBusinessObjectDetails.Where(d => d.Id == id).Select(d => d.PropertyName).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void InsertWritesTheRecordAndOneRowPerTaggedValue()
		{
			Trainee full = NewTrainee(601, "C#");
			Trainee noCourse = NewTrainee(601, null);
			Assert.True(DbManager.InsertBusinessObject(full));
			Assert.True(DbManager.InsertBusinessObject(noCourse));

			Assert.Equal(1, _rows.PortalBusinessObjectsStores.Count(s => s.Id == full.Id));
			Assert.Equal(new[] { "Course", "Name" }, DetailNames(full.Id));
			// noCourse's Course is null, so it gets no row: only Name.
			Assert.Equal(new[] { "Name" }, DetailNames(noCourse.Id));
		}

		[Fact]
		public void FetchReturnsTheObjectOfThatTypeOnly()
		{
			Trainee stored = NewTrainee(602, "C#");
			Trainee otherType = NewTrainee(603, "SQL");
			// Same name under type 603, so Single only passes if the fetch also filters by type
			// 602.
			otherType.Name = stored.Name;
			DbManager.InsertBusinessObject(stored);
			DbManager.InsertBusinessObject(otherType);

			Trainee fetched = Read(DbManager.FetchBusinessObject("Name", stored.Name, 602).Single());
			Assert.Equal(stored.Id, fetched.Id);
			Assert.Equal(602, fetched.Type);
			Assert.Equal("C#", fetched.Course);
			Assert.Equal(36, fetched.Age);
		}

		[Fact]
		public void UpdateReplacesTheRecordUnderTheSameId()
		{
			Trainee trainee = NewTrainee(604, "C#");
			DbManager.InsertBusinessObject(trainee);
			string oldName = trainee.Name;
			trainee.Name = "Grace " + Guid.NewGuid();
			Assert.True(DbManager.UpdateBusinessObject(trainee));

			// The old name is gone, so the update replaced the rows rather than adding to them.
			Assert.Empty(DbManager.FetchBusinessObject("Name", oldName, 604));
			Trainee fetched = Read(DbManager.FetchBusinessObject("Name", trainee.Name, 604).Single());
			Assert.Equal(trainee.Id, fetched.Id);
			Assert.Equal(new[] { "Course", "Name" }, DetailNames(trainee.Id));

			// XML 1.0 has no place for a control character, so the xml column refuses the snapshot.
			trainee.Name = "Grace\u0001";
			Assert.ThrowsAny<Exception>(() => DbManager.UpdateBusinessObject(trainee));
			// Type 604 with course C# matches every trainee this test has ever stored, hence the
			// pick by Id; the record and both rows are still there after the refused update.
			Assert.Equal(trainee.Id, Read(DbManager.FetchBusinessObject("Course", "C#", 604).Single(s => s.Id == trainee.Id)).Id);
			Assert.Equal(new[] { "Course", "Name" }, DetailNames(trainee.Id));
		}

		[Fact]
		public void DeleteRemovesTheRecordAndItsRowsAndThrowsForOneNeverStored()
		{
			Trainee trainee = NewTrainee(605, "C#");
			DbManager.InsertBusinessObject(trainee);
			Assert.True(DbManager.DeleteBusinessObject(trainee));

			Assert.Empty(DbManager.FetchBusinessObject("Name", trainee.Name, 605));
			Assert.Empty(DetailNames(trainee.Id));
			// An object that was never stored throws instead of giving false.
			Assert.Throws<InvalidOperationException>(() => DbManager.DeleteBusinessObject(NewTrainee(605, "C#")));
		}

		[Fact]
		public async Task ConcurrentInsertsEachWriteTheirOwnRows()
		{
			Trainee[] trainees = Enumerable.Range(0, 8).Select(i => NewTrainee(606, "C#")).ToArray();
			// A thread of its own for each insert, so they run at once whatever else is running.
			await Task.WhenAll(trainees.Select(trainee => Task.Factory.StartNew(() => Assert.True(DbManager.InsertBusinessObject(trainee)), TaskCreationOptions.LongRunning)));

			Assert.All(trainees, trainee => Assert.Equal(new[] { "Course", "Name" }, DetailNames(trainee.Id)));
		}
	}
}
