using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Portal.BusinessComponent.Entities;
using Portal.DataComponent.Bases;

namespace Portal.DataComponent.SqlClient
{	
	///<summary>
	/// This class is the datasource for PortalBusinessObjectsStore.
	///</summary>
	[CLSCompliant(true)]
	[DataObject]
	public class SqlPortalBusinessObjectsStoreProvider : SqlPortalBusinessObjectsStoreProviderBase
	{
		#region Constructs
		/// <summary>
		/// Creates a new <see cref="SqlPortalBusinessObjectsStoreProvider"/> instance.
		/// </summary>
        public SqlPortalBusinessObjectsStoreProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
		#endregion
	}
}
