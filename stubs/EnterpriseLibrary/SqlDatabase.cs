// Stand-in for Enterprise Library's SQL Server database (Microsoft.Practices.EnterpriseLibrary.Data.Sql):
// its connections are the SqlClient stand-in's, which hand every call on to Npgsql/PostgreSQL.
using System.Data.Common;
using System.Data.SqlClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
	public class SqlDatabase : Database
	{
		public SqlDatabase(string connectionString) : base(connectionString)
		{
		}

		/// <summary>A new, closed System.Data.SqlClient.SqlConnection over an Npgsql connection.</summary>
		public override DbConnection CreateConnection()
		{
			return new SqlConnection(ConnectionString);
		}
	}
}
