using System;
using Portal.BusinessComponent.Entities;

namespace Portal.DataComponent.Bases
{
	///<summary>
	/// The base class of the PortalBusinessObjectsStore providers.
	///</summary>
	public abstract class PortalBusinessObjectsStoreProviderBase : PortalBusinessObjectsStoreProviderBaseCore
	{
	}

	///<summary>
	/// The base class of the PortalBusinessObjectDetails providers.
	///</summary>
	public abstract class PortalBusinessObjectDetailsProviderBase : PortalBusinessObjectDetailsProviderBaseCore
	{
	}

	///<summary>
	/// A provider of rows read from a view.
	///</summary>
	public interface IEntityViewProvider<Entity> where Entity : new()
	{
		VList<Entity> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count);

		VList<Entity> Get(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count);
	}
}
