/*
 * Defines the generic provider contract for an entity and its key. Concrete providers implement
 * the key-level commands: get, insert, update, delete, find, paging, bulk insert, deep load and
 * deep save. This base builds list loops, state-driven Save and the deep-operation entry points on
 * top of them. The public DeepLoad and DeepSave overloads build a DeepSession from the requested
 * child types and hand it to the internal abstract versions, which check it through CanDeepLoad
 * and CanDeepSave before following each relation.
 */
using System;
using System.Collections.Generic;
using Portal.BusinessComponent.Entities;

namespace Portal.DataComponent.Bases
{
	///<summary>
	/// The base class of every entity provider: the commands each provider implements, and the
	/// list, save and deep operations built on them.
	///</summary>
	public abstract class EntityProviderBaseCore<Entity, Key> where Entity : IEntity, IEntityId<Key>
	{
		#region Events

		/// <summary>Raised before each command runs.</summary>
		public event EventHandler<CommandEventArgs> DataRequesting;

		/// <summary>Raised after each command ran.</summary>
		public event EventHandler<CommandEventArgs> DataRequested;

		protected virtual void OnDataRequesting(CommandEventArgs e)
		{
			// Copying the delegate to a local first means a handler unsubscribed on another thread
			// between the null check and the call cannot leave a null to invoke.
			EventHandler<CommandEventArgs> handler = DataRequesting;
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnDataRequested(CommandEventArgs e)
		{
			EventHandler<CommandEventArgs> handler = DataRequested;
			if (handler != null)
				handler(this, e);
		}

		#endregion

		#region Abstract Methods

		public abstract bool Delete(TransactionManager transactionManager, Key key);

		public abstract Entity Get(TransactionManager transactionManager, Key key, int start, int pageLength);

		public abstract bool Insert(TransactionManager transactionManager, Entity entity);

		public abstract bool Update(TransactionManager transactionManager, Entity entity);

		public abstract TList<Entity> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count);

		public abstract TList<Entity> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count);

		public abstract TList<Entity> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count);

		public abstract TList<Entity> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count);

		public abstract void BulkInsert(TransactionManager transactionManager, TList<Entity> entities);

		internal abstract void DeepLoad(TransactionManager transactionManager, Entity entity, bool deep, DeepLoadType deepLoadType, Type[] childTypes, DeepSession innerList);

		internal abstract bool DeepSave(TransactionManager transactionManager, Entity entity, DeepSaveType deepSaveType, Type[] childTypes, DeepSession innerList);

		#endregion

		#region Entity and List Methods

		public bool Delete(TransactionManager transactionManager, Entity entity)
		{
			// Entity-based delete resolves to the key overload through EntityId, so subclasses
			// only implement deletion by key.
			return Delete(transactionManager, entity.EntityId);
		}

		public void Insert(TransactionManager transactionManager, TList<Entity> entities)
		{
			// Each entity is inserted by its own call in list order; the boolean result of each
			// call is not kept.
			foreach (Entity entity in entities)
				Insert(transactionManager, entity);
		}

		public void Update(TransactionManager transactionManager, TList<Entity> entities)
		{
			foreach (Entity entity in entities)
				Update(transactionManager, entity);
		}

		public void Delete(TransactionManager transactionManager, TList<Entity> entities)
		{
			foreach (Entity entity in entities)
				Delete(transactionManager, entity);
		}

		/// <summary>
		/// Inserts an Added entity, updates a Changed one, deletes a Deleted one; an Unchanged one
		/// is left alone.
		/// </summary>
		public Entity Save(TransactionManager transactionManager, Entity entity)
		{
			switch (entity.EntityState)
			{
				case EntityState.Added:
					Insert(transactionManager, entity);
					break;
				case EntityState.Changed:
					Update(transactionManager, entity);
					break;
				case EntityState.Deleted:
					Delete(transactionManager, entity);
					break;
			}
			return entity;
		}

		public TList<Entity> Save(TransactionManager transactionManager, TList<Entity> entities)
		{
			// Each element goes through the single-entity Save, so a mixed list of Added, Changed
			// and Deleted entities gets insert, update and delete calls in list order; the same
			// list is returned.
			foreach (Entity entity in entities)
				Save(transactionManager, entity);
			return entities;
		}

		#endregion

		#region Deep Load and Save

		public void DeepLoad(TransactionManager transactionManager, Entity entity, bool deep, DeepLoadType deepLoadType, params Type[] childTypes)
		{
			// A fresh DeepSession is built per call from the child types, so nothing recorded in
			// an earlier call carries over.
			DeepLoad(transactionManager, entity, deep, deepLoadType, childTypes, new DeepSession(childTypes));
		}

		public void DeepLoad(TransactionManager transactionManager, TList<Entity> entities, bool deep, DeepLoadType deepLoadType, params Type[] childTypes)
		{
			// One session is shared by every entity in the list, so whatever it records while
			// loading one entity is still there for the next.
			DeepSession innerList = new DeepSession(childTypes);
			foreach (Entity entity in entities)
				DeepLoad(transactionManager, entity, deep, deepLoadType, childTypes, innerList);
		}

		public bool DeepSave(TransactionManager transactionManager, Entity entity, DeepSaveType deepSaveType, params Type[] childTypes)
		{
			return DeepSave(transactionManager, entity, deepSaveType, childTypes, new DeepSession(childTypes));
		}

		public bool DeepSave(TransactionManager transactionManager, TList<Entity> entities, DeepSaveType deepSaveType, params Type[] childTypes)
		{
			DeepSession innerList = new DeepSession(childTypes);
			foreach (Entity entity in entities)
				DeepSave(transactionManager, entity, deepSaveType, childTypes, innerList);
			// Per-entity results of the internal DeepSave are not combined; this overload returns
			// true once the loop ends, also for an empty list.
			return true;
		}

		/// <summary>
		/// Whether the relation ("Type|Property") of the entity is loaded in this session.
		/// </summary>
		protected bool CanDeepLoad(object entity, string key, DeepLoadType deepLoadType, DeepSession innerList)
		{
			// Because && short-circuits, Visit is only called once Includes accepts the key;
			// IncludeChildren is passed to Includes as true, any other DeepLoadType as false.
			return innerList.Includes(key, deepLoadType == DeepLoadType.IncludeChildren) && innerList.Visit(entity, key);
		}

		/// <summary>
		/// Whether the relation ("Type|Property") of the entity is saved in this session.
		/// </summary>
		protected bool CanDeepSave(object entity, string key, DeepSaveType deepSaveType, DeepSession innerList)
		{
			// Same test as CanDeepLoad, with DeepSaveType.IncludeChildren as the flag.
			return innerList.Includes(key, deepSaveType == DeepSaveType.IncludeChildren) && innerList.Visit(entity, key);
		}

		#endregion
	}

	///<summary>
	/// The base class of every entity provider.
	///</summary>
	public abstract class EntityProviderBase<Entity, Key> : EntityProviderBaseCore<Entity, Key> where Entity : IEntity, IEntityId<Key>
	{
	}
}
