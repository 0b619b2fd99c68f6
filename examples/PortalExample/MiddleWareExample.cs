/*
 * Does the same round trip as BootcampExample with a Workshop through PortalDatabaseHelpers, but
 * hands each fetched object on to the next update or delete. Fetch deserializes each record's
 * BusinessObjectSerializedData and copies that text and the record's detail rows onto the object
 * it returns, so what Run passes on carries both along with the values it then changes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Bootcamp.Portal.DataAccessEntities;
using Portal.MiddleWare;
using PortalBusinessObjectsStore = Portal.BusinessComponent.Entities.PortalBusinessObjectsStore;

namespace PortalExample
{
	public class Workshop : PortalBusinessObjectsStore
	{
		[CustomProperty]
		public string Title { get; set; }

		public int Seats { get; set; }
	}

	/// <summary>
	/// One business object through PortalDatabaseHelpers: inserted, fetched, updated, fetched, deleted.
	/// </summary>
	public static class MiddleWareExample
	{
		public static void Run()
		{
			// The 2 given as BusinessObjectType is the type that Fetch passes to every search.
			Workshop workshop = new Workshop { BusinessObjectId = Guid.NewGuid(), BusinessObjectType = 2, Title = "Services", Seats = 10 };
			Console.WriteLine("PortalDatabaseHelpers insert: {0}", PortalDatabaseHelpers.InsertBusinessObject(workshop));
			// Continues with the fetched object, not the one built above; Fetch gives null when no
			// record has this title.
			workshop = Fetch(workshop.Title);

			workshop.Title = "Providers";
			workshop.Seats = 6;
			Console.WriteLine("PortalDatabaseHelpers update: {0}", PortalDatabaseHelpers.UpdateBusinessObject(workshop));
			workshop = Fetch(workshop.Title);

			Console.WriteLine("PortalDatabaseHelpers delete: {0}", PortalDatabaseHelpers.DeleteBusinessObject(workshop));
			// The result is not kept; only the printed count after the delete matters here.
			Fetch(workshop.Title);
		}

		/// <summary>
		/// Prints the objects found by title and returns the last, with its record's snapshot and
		/// detail rows, ready to update or delete.
		/// </summary>
		private static Workshop Fetch(string title)
		{
			// Stays null, and is returned as null, when the search finds no record.
			Workshop found = null;
			var records = PortalDatabaseHelpers.FetchBusinessObject("Title", title, 2);
			Console.WriteLine("  fetched by Title '{0}': {1} object(s)", title, records.Count);
			foreach (PortalBusinessObjectsStore record in records)
			{
				found = (Workshop)new XmlSerializer(typeof(Workshop)).Deserialize(new StringReader(record.BusinessObjectSerializedData));
				// The record's stored text and detail rows are carried over so the update and
				// delete in Run receive them with the new field values.
				found.BusinessObjectSerializedData = record.BusinessObjectSerializedData;
				found.PortalBusinessObjectDetailsCollection = record.PortalBusinessObjectDetailsCollection;
				Console.WriteLine("  {0}: {1}, {2} seats, {3} detail row(s)", found.BusinessObjectId, found.Title, found.Seats, found.PortalBusinessObjectDetailsCollection.Count);
			}
			// With several matches this is the last one printed.
			return found;
		}
	}
}
