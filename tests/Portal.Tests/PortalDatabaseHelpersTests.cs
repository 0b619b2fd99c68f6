/*
 * Runs PortalDatabaseHelpers' insert, fetch, update and delete with a Lecture derived from the
 * store entity, checking that a fetched record turns back into the object and carries one detail
 * row per tagged value. Title and Speaker are tagged and Minutes is not, so Minutes comes back
 * only through the XML snapshot. Each test instance draws its own type number, so its fetches see
 * only its own lectures.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Bootcamp.Portal.DataAccessEntities;
using Portal.MiddleWare;
using Xunit;
using PortalBusinessObjectsStore = Portal.BusinessComponent.Entities.PortalBusinessObjectsStore;

namespace Portal.Tests
{
	public class Lecture : PortalBusinessObjectsStore
	{
		[CustomProperty]
		public string Title { get; set; }

		[CustomProperty]
		public string Speaker { get; set; }

		public int Minutes { get; set; }
	}

	public class PortalDatabaseHelpersTests
	{
		private static readonly Random _random = new Random();

		private readonly int _type = _random.Next(100000, int.MaxValue);

		private Lecture NewLecture(string title, string speaker)
		{
			return new Lecture { BusinessObjectId = Guid.NewGuid(), BusinessObjectType = _type, Title = title, Speaker = speaker, Minutes = 45 };
		}

		/// <summary>
		/// The fetched record as its derived object, carrying the record's snapshot and detail rows.
		/// </summary>
		private static Lecture Load(PortalBusinessObjectsStore record)
		{
			// XmlSerializer is given the concrete type; the snapshot, not the detail rows,
			// supplies Speaker and Minutes.
			Lecture lecture = (Lecture)new XmlSerializer(typeof(Lecture)).Deserialize(new StringReader(record.BusinessObjectSerializedData));
			lecture.BusinessObjectSerializedData = record.BusinessObjectSerializedData;
			lecture.PortalBusinessObjectDetailsCollection = record.PortalBusinessObjectDetailsCollection;
			return lecture;
		}

		private Lecture[] Fetch(string propertyName, string propertyValue)
		{
			return PortalDatabaseHelpers.FetchBusinessObject(propertyName, propertyValue, _type).Select(Load).ToArray();
		}

		[Fact]
		public void InsertThenFetchGivesTheObjectBackWithItsRows()
		{
			Lecture lecture = NewLecture("Generics", "Ada");
			Assert.True(PortalDatabaseHelpers.InsertBusinessObject(lecture));

			Lecture fetched = Assert.Single(Fetch("Title", "Generics"));
			Assert.Equal(lecture.BusinessObjectId, fetched.BusinessObjectId);
			Assert.Equal("Ada", fetched.Speaker);
			Assert.Equal(45, fetched.Minutes);
			// Only the two tagged members have rows; Minutes has none.
			Assert.Equal(new[] { "Speaker", "Title" }, fetched.PortalBusinessObjectDetailsCollection.Select(d => d.BusinessObjectPropertyName).OrderBy(n => n));
		}

		[Fact]
		public void UpdateReplacesTheValuesAndDeleteRemovesTheObject()
		{
			PortalDatabaseHelpers.InsertBusinessObject(NewLecture("Delegates", "Ada"));
			Lecture lecture = Assert.Single(Fetch("Title", "Delegates"));
			lecture.Title = "Events";
			Assert.True(PortalDatabaseHelpers.UpdateBusinessObject(lecture));
			// After the update the old title finds nothing, so its row was replaced rather than
			// kept beside the new one.
			Assert.Empty(Fetch("Title", "Delegates"));

			Lecture updated = Assert.Single(Fetch("Title", "Events"));
			Assert.Equal(2, updated.PortalBusinessObjectDetailsCollection.Count);
			Assert.True(PortalDatabaseHelpers.DeleteBusinessObject(updated));
			Assert.Empty(Fetch("Title", "Events"));
			// Delete removed every row of the object: neither the title nor the speaker finds it.
			Assert.Empty(Fetch("Speaker", "Ada"));
		}

		[Fact]
		public void AnUpdateTheDatabaseRefusesLeavesTheStoredObjectAsItWas()
		{
			PortalDatabaseHelpers.InsertBusinessObject(NewLecture("Attributes", "Ada"));
			Lecture lecture = Assert.Single(Fetch("Title", "Attributes"));
			// XML 1.0 has no place for a control character, so the xml column refuses the snapshot.
			lecture.Title = "Attributes\u0001";
			Assert.ThrowsAny<Exception>(() => PortalDatabaseHelpers.UpdateBusinessObject(lecture));

			Lecture kept = Assert.Single(Fetch("Title", "Attributes"));
			// The refused update kept nothing: the old title still finds the lecture with both
			// rows.
			Assert.Equal(2, kept.PortalBusinessObjectDetailsCollection.Count);
		}

		[Fact]
		public void OnlyTaggedValuesOfTheSameTypeAreFoundAsWritten()
		{
			Lecture noSpeaker = NewLecture("Lambdas", null);
			Lecture quoted = NewLecture("O'Neil's LINQ", "Bob");
			Lecture otherType = NewLecture("Lambdas", "Eve");
			// Same title under the next type number, so the Single below only holds if the fetch
			// filters by type.
			otherType.BusinessObjectType = _type + 1;
			PortalDatabaseHelpers.InsertBusinessObject(noSpeaker);
			PortalDatabaseHelpers.InsertBusinessObject(quoted);
			PortalDatabaseHelpers.InsertBusinessObject(otherType);

			// noSpeaker has a null Speaker and so only a Title row.
			Assert.Equal("Title", Assert.Single(Assert.Single(Fetch("Title", "Lambdas")).PortalBusinessObjectDetailsCollection).BusinessObjectPropertyName);
			// A null value is not stored as an empty string.
			Assert.Empty(Fetch("Speaker", ""));
			// Quotes in a value are found as written.
			Assert.Equal(quoted.BusinessObjectId, Assert.Single(Fetch("Title", "O'Neil's LINQ")).BusinessObjectId);
			// Minutes is untagged, so no row holds its 45.
			Assert.Empty(Fetch("Minutes", "45"));
		}
	}
}
