using System.Configuration;
using System.Data.Linq;
using Bootcamp.Portal.DataAccessEntities;

namespace Bootcamp.Portal.DataAccess
{
	/// <summary>
	/// The two business object tables; the connection string is PortalConnectionString in the
	/// program's config file.
	/// </summary>
	public partial class BootcampDataContext : DataContext
	{
		public BootcampDataContext()
			: base(ConfigurationManager.ConnectionStrings["PortalConnectionString"].ConnectionString)
		{
		}

		public Table<PortalBusinessObjectDetail> PortalBusinessObjectDetails
		{
			get
			{
				return this.GetTable<PortalBusinessObjectDetail>();
			}
		}

		public Table<PortalBusinessObjectsStore> PortalBusinessObjectsStores
		{
			get
			{
				return this.GetTable<PortalBusinessObjectsStore>();
			}
		}
	}
}
