using System;
using System.Security;
using System.Text;
using System.Threading;
using Portal.BusinessComponent.Entities;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Security;

namespace Portal.EntityServices
{
	public static class DomainUtil
	{
		/// <summary>
		/// Hands the exception to the named policy; true means the caller rethrows it.
		/// </summary>
		public static bool HandleException(Exception exception, string exceptionPolicyName)
		{
			return ExceptionPolicy.HandleException(exception, exceptionPolicyName);
		}

		/// <summary>
		/// The errors of the invalid entities in the list, one line each.
		/// </summary>
		public static string GetErrorsFromList<T>(TList<T> entityList) where T : IEntity
		{
			StringBuilder errors = new StringBuilder();
			foreach (T entity in entityList)
			{
				if (!entity.IsValid)
					errors.AppendLine(entity.Error);
			}
			return errors.ToString().TrimEnd();
		}
	}

	/// <summary>
	/// Thrown when a service is given an entity or a list that is not valid.
	/// </summary>
	public class EntityNotValidException : Exception
	{
		public EntityNotValidException(object entity, string methodName) : this(entity, methodName, null)
		{
		}

		public EntityNotValidException(object entity, string methodName, string errors)
			: base(string.Format("{0}: {1} is not valid. {2}", methodName, entity, errors).TrimEnd())
		{
			Entity = entity;
		}

		/// <summary>
		/// The entity or list that was refused.
		/// </summary>
		public object Entity { get; private set; }
	}

	/// <summary>
	/// Checks each service call against the authorization provider a caller hands in; with none,
	/// every call is allowed.
	/// </summary>
	public class SecurityContext<Entity>
	{
		public IAuthorizationProvider AuthorizationProvider { get; set; }

		/// <summary>
		/// Throws SecurityException when the provider refuses the operation for the current principal.
		/// </summary>
		public bool IsAuthorized(string operation)
		{
			if (AuthorizationProvider != null && !AuthorizationProvider.Authorize(Thread.CurrentPrincipal, operation))
				throw new SecurityException(string.Format("{0} of {1} is not authorized.", operation, typeof(Entity).Name));
			return true;
		}
	}
}
