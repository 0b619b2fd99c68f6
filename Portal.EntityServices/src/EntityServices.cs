using System;

namespace Portal.EntityServices
{
	/// <summary>
	/// The service a caller creates to keep PortalBusinessObjectsStore records.
	/// </summary>
	public class PortalBusinessObjectsStoreService : PortalBusinessObjectsStoreServiceBase
	{
		public PortalBusinessObjectsStoreService() : base()
		{
		}
	}

	/// <summary>
	/// The service a caller creates to keep PortalBusinessObjectDetails rows.
	/// </summary>
	public class PortalBusinessObjectDetailsService : PortalBusinessObjectDetailsServiceBase
	{
		public PortalBusinessObjectDetailsService() : base()
		{
		}
	}
}
