/*
 * Gives every caller one shared data provider, created the first time Provider is read from the
 * netTiersService config section, and reaches the two entity providers through it. LoadProvider
 * looks up the section's defaultProvider name in its providers list, creates that entry's type by
 * reflection and initializes it with the entry's name and parameters.
 */
using System;
using System.Configuration;
using Portal.DataComponent.Bases;

namespace Portal.DataComponent
{
	/// <summary>
	/// The data provider named by the application's config file (section netTiersService), created
	/// on first use, and its entity providers.
	/// </summary>
	public static class DataRepository
	{
		private static readonly object _syncRoot = new object();
		private static NetTiersProvider _provider;

		public static NetTiersProvider Provider
		{
			get
			{
				// The lock means threads reading Provider at the same time on first use create
				// only one provider; every later read still takes the lock, but only returns the
				// stored one.
				lock (_syncRoot)
				{
					// If LoadProvider throws, _provider stays null, so the next read tries to load
					// again.
					if (_provider == null)
						_provider = LoadProvider();
					return _provider;
				}
			}
		}

		public static PortalBusinessObjectsStoreProviderBase PortalBusinessObjectsStoreProvider
		{
			get { return Provider.PortalBusinessObjectsStoreProvider; }
		}

		public static PortalBusinessObjectDetailsProviderBase PortalBusinessObjectDetailsProvider
		{
			get { return Provider.PortalBusinessObjectDetailsProvider; }
		}

		private static NetTiersProvider LoadProvider()
		{
			NetTiersServiceSection section = ConfigurationManager.GetSection("netTiersService") as NetTiersServiceSection;
			if (section == null)
				throw new ConfigurationErrorsException("The config file has no netTiersService section.");
			// A defaultProvider with no matching entry in providers gives null here, which the
			// next check turns into a config error.
			ProviderSettings settings = section.Providers[section.DefaultProvider];
			if (settings == null)
				throw new ConfigurationErrorsException("The netTiersService section has no provider named " + section.DefaultProvider + ".");
			// The true argument makes an unresolvable type name throw instead of giving null.
			Type providerType = Type.GetType(settings.Type, true);
			// The type needs a public parameterless constructor, and the cast throws if it does
			// not derive from NetTiersProvider.
			NetTiersProvider provider = (NetTiersProvider)Activator.CreateInstance(providerType);
			provider.Initialize(settings.Name, settings.Parameters);
			return provider;
		}
	}

	/// <summary>
	/// The netTiersService config section: the data providers and the one to use.
	/// </summary>
	public class NetTiersServiceSection : ConfigurationSection
	{
		[ConfigurationProperty("providers")]
		public ProviderSettingsCollection Providers
		{
			get { return (ProviderSettingsCollection)base["providers"]; }
		}

		[ConfigurationProperty("defaultProvider", IsRequired = true)]
		public string DefaultProvider
		{
			get { return (string)base["defaultProvider"]; }
		}
	}
}
