/*
 * Runs one Course through DbManager's insert, update and delete, and after each step fetches by
 * Title and prints what is stored. Each stored record's SerializedData is turned back into a
 * Course with XmlSerializer to show its title and seats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Bootcamp.Portal.DataAccess;
using Bootcamp.Portal.DataAccessEntities;

namespace PortalExample
{
	public class Course : PortalBusinessObjectsStore
	{
		/// <summary>
		/// Title carries CustomProperty and is the name every fetch below searches by; Seats does
		/// not carry it.
		/// </summary>
		[CustomProperty]
		public string Title { get; set; }

		public int Seats { get; set; }
	}

	/// <summary>
	/// One business object through DbManager: inserted, fetched, updated, fetched, deleted.
	/// </summary>
	public static class BootcampExample
	{
		public static void Run()
		{
			Course course = new Course { Id = Guid.NewGuid(), Type = 1, Title = "LINQ basics", Seats = 12 };
			Console.WriteLine("DbManager insert: {0}", DbManager.InsertBusinessObject(course));
			PrintFetched(course.Title);

			course.Title = "LINQ in depth";
			course.Seats = 8;
			Console.WriteLine("DbManager update: {0}", DbManager.UpdateBusinessObject(course));
			// Searches by the new title, so a match shows that the update reached the store.
			PrintFetched(course.Title);

			Console.WriteLine("DbManager delete: {0}", DbManager.DeleteBusinessObject(course));
			// The same search after the delete, whose printed count shows what is still stored
			// under that title.
			PrintFetched(course.Title);
		}

		private static void PrintFetched(string title)
		{
			// The 1 passed here is the same value the course was given as Type.
			List<PortalBusinessObjectsStore> stored = DbManager.FetchBusinessObject("Title", title, 1);
			Console.WriteLine("  fetched by Title '{0}': {1} object(s)", title, stored.Count);
			foreach (PortalBusinessObjectsStore record in stored)
			{
				// The cast assumes every record found holds a serialized Course.
				Course course = (Course)new XmlSerializer(typeof(Course)).Deserialize(new StringReader(record.SerializedData));
				Console.WriteLine("  {0}: {1}, {2} seats", course.Id, course.Title, course.Seats);
			}
		}
	}
}
