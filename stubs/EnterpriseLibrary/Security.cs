// Stand-in for Enterprise Library's security block (Microsoft.Practices.EnterpriseLibrary.Security):
// only the interface a caller hands in; no rule engine, nothing reaches Npgsql/PostgreSQL.
using System.Security.Principal;

namespace Microsoft.Practices.EnterpriseLibrary.Security
{
	public interface IAuthorizationProvider
	{
		bool Authorize(IPrincipal principal, string context);
	}
}
