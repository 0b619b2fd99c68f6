// Stand-in for Enterprise Library's exception handling block
// (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling): no policies are configured, so every
// exception is handed back to the caller to rethrow. Nothing reaches Npgsql/PostgreSQL.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
	public static class ExceptionPolicy
	{
		/// <summary>Always recommends a rethrow (returns true), so errors reach the caller.</summary>
		public static bool HandleException(Exception exceptionToHandle, string policyName)
		{
			return true;
		}
	}
}
