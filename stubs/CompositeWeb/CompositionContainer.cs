// Stand-in for the web host's composition library (Microsoft.Practices.CompositeWeb): the module
// base class, a container with a parent, and the service collection the modules use.
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeWeb.Interfaces;

namespace Microsoft.Practices.CompositeWeb
{
	public class ModuleInitializer
	{
		public virtual void Load(CompositionContainer moduleContainer)
		{
		}
	}

	public class CompositionContainer
	{
		public CompositionContainer() : this(null)
		{
		}

		public CompositionContainer(CompositionContainer parent)
		{
			Parent = parent;
			Services = new ServiceCollection(this);
		}

		public CompositionContainer Parent { get; private set; }

		public IServiceCollection Services { get; private set; }
	}

	internal class ServiceCollection : IServiceCollection
	{
		private readonly CompositionContainer _container;
		private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

		public ServiceCollection(CompositionContainer container)
		{
			_container = container;
		}

		public TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs, new()
		{
			// Created with its parameterless constructor and no dependency injection, whereas the
			// composition library builds services through its object builder.
			TService service = new TService();
			_services[typeof(TRegisterAs)] = service;
			return service;
		}

		public TService Get<TService>(bool ensureExists)
		{
			for (CompositionContainer container = _container; container != null; container = container.Parent)
			{
				object service;
				if (((ServiceCollection)container.Services)._services.TryGetValue(typeof(TService), out service))
					return (TService)service;
			}
			if (ensureExists)
				throw new InvalidOperationException("Service not found: " + typeof(TService).FullName);
			return default(TService);
		}
	}
}
