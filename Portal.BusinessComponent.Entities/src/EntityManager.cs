using System;
using System.Collections.Generic;

namespace Portal.BusinessComponent.Entities
{
	/// <summary>
	/// The entities tracked by key, so that one row maps to one object while tracking is enabled.
	/// </summary>
	public static class EntityManager
	{
		private static readonly Dictionary<string, object> _trackedEntities = new Dictionary<string, object>();

		/// <summary>
		/// The entity tracked under the key, or the default when tracking is off or none is.
		/// </summary>
		public static T LocateEntity<T>(string key, bool enableTracking)
		{
			object entity;
			lock (_trackedEntities)
			{
				if (!enableTracking || key == null || !_trackedEntities.TryGetValue(key, out entity))
					return default(T);
			}
			return entity is T ? (T)entity : default(T);
		}

		public static void StopTracking(string key)
		{
			if (key == null) return;
			lock (_trackedEntities)
				_trackedEntities.Remove(key);
		}
	}

	public static class EntityLocator
	{
		/// <summary>
		/// The tracking key of an entity: its type's full name and its primary key values.
		/// </summary>
		public static string ConstructKeyFromPkItems(Type entityType, params object[] pkItems)
		{
			return entityType.FullName + "|" + string.Join("|", pkItems);
		}
	}
}
