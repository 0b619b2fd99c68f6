using System;
using System.Xml.Serialization;

namespace Portal.BusinessComponent.Entities
{
	/// <summary>
	/// Where an entity stands against the database: Added until first saved, Unchanged after a
	/// load or save, Changed once a column is set, Deleted once marked for deletion.
	/// </summary>
	public enum EntityState
	{
		Unchanged,
		Added,
		Changed,
		Deleted
	}

	/// <summary>
	/// What the data layer reads of every entity.
	/// </summary>
	public interface IEntity
	{
		EntityState EntityState { get; }
		string EntityTrackingKey { get; set; }
		bool IsDeleted { get; }
		bool IsValid { get; }
		string Error { get; }
		void AcceptChanges();
	}

	/// <summary>
	/// An entity whose primary key the providers can read, for delete by entity.
	/// </summary>
	public interface IEntityId<Key>
	{
		Key EntityId { get; }
	}

	/// <summary>
	/// State tracking and validation shared by the entities.
	/// </summary>
	[Serializable]
	public abstract class EntityBase : IEntity
	{
		#region Entity State

		private EntityState _entityState = EntityState.Added;

		/// <summary>
		/// The entity's state; set it to Deleted to have a Save delete the row.
		/// </summary>
		[XmlIgnore]
		public EntityState EntityState
		{
			get { return _entityState; }
			set { _entityState = value; }
		}

		/// <summary>
		/// While true, setting a column does not mark the entity Changed.
		/// </summary>
		[XmlIgnore]
		public bool SuppressEntityEvents { get; set; }

		[XmlIgnore]
		public string EntityTrackingKey { get; set; }

		public bool IsDeleted
		{
			get { return _entityState == EntityState.Deleted; }
		}

		public void AcceptChanges()
		{
			_entityState = EntityState.Unchanged;
		}

		/// <summary>
		/// Called by every column setter after the value changed.
		/// </summary>
		protected void OnColumnChanged()
		{
			if (!SuppressEntityEvents && _entityState == EntityState.Unchanged)
				_entityState = EntityState.Changed;
		}

		#endregion

		#region Validation

		public bool IsValid
		{
			get { return Error.Length == 0; }
		}

		/// <summary>
		/// Names each NOT NULL column left null; empty when the entity is valid.
		/// </summary>
		public string Error
		{
			get
			{
				string error = string.Empty;
				foreach (string column in GetRequiredColumnsLeftNull())
					error += column + " is required. ";
				return error.Trim();
			}
		}

		protected abstract string[] GetRequiredColumnsLeftNull();

		#endregion
	}
}
