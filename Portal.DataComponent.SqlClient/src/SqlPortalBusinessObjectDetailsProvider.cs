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
	/// This class is the datasource for PortalBusinessObjectDetails.
	///</summary>
	[CLSCompliant(true)]
	[DataObject]
	public class SqlPortalBusinessObjectDetailsProvider : SqlPortalBusinessObjectDetailsProviderBase
	{
		#region Constructs
		/// <summary>
		/// Creates a new <see cref="SqlPortalBusinessObjectDetailsProvider"/> instance.
		/// </summary>
		public SqlPortalBusinessObjectDetailsProvider(string connectionString, bool useStoredProcedure, string providerInvariantName)
			: base(connectionString, useStoredProcedure, providerInvariantName)
		{
		}
		#endregion
	}
}
