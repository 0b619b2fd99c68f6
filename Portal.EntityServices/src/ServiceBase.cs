using System;
using Portal.DataComponent;
using Portal.BusinessComponent.Entities;

namespace Portal.EntityServices
{
	/// <summary>
	/// The base class of the entity services: what every service implements.
	/// </summary>
	public abstract class ServiceBase<Entity, Key> where Entity : IEntity
	{
		public abstract Entity Get(Key key);

		public abstract TList<Entity> GetAll();

		public abstract TList<Entity> GetPaged(string whereClause, string orderBy, int start, int pageLength, out int totalCount);

		public abstract TList<Entity> Find(string whereClause, int start, int pageLength, out int totalCount);

		public abstract bool Insert(Entity entity);

		public abstract bool Update(Entity entity);

		public abstract Entity Save(Entity entity);

		public abstract bool Delete(Entity entity);

		public abstract bool DeepSave(Entity entity);

		public abstract bool DeepSave(Entity entity, DeepSaveType deepSaveType, params Type[] childTypes);

		public abstract bool DeepSave(TList<Entity> entityCollection, DeepSaveType deepSaveType, params Type[] childTypes);

		/// <summary>
		/// Deep loads the list through the entity service's own override of this method, which
		/// checks authorization and runs the load; the services' shorter overloads call it with
		/// base. and so arrive there.
		/// </summary>
		public virtual void DeepLoad(TList<Entity> entityCollection, bool deep, DeepLoadType deepLoadType, params Type[] childTypes)
		{
			DeepLoad(entityCollection, deep, deepLoadType, childTypes);
		}
	}
}
