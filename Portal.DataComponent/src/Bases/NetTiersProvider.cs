using System;
using System.Collections.Specialized;
using System.Configuration.Provider;

namespace Portal.DataComponent.Bases
{
	/// <summary>
	/// A data provider: the entity providers of one database and its transactions.
	/// </summary>
	public abstract class NetTiersProvider : ProviderBase
	{
		private LoadPolicy _currentLoadPolicy = LoadPolicy.PreserveChanges;

		/// <summary>
		/// Reads enableEntityTracking (default false) and loadPolicy from the provider's settings.
		/// </summary>
		public override void Initialize(string name, NameValueCollection config)
		{
			base.Initialize(name, config);
			EnableEntityTracking = Convert.ToBoolean(config["enableEntityTracking"] ?? "false");
			if (config["loadPolicy"] != null)
				CurrentLoadPolicy = (LoadPolicy)Enum.Parse(typeof(LoadPolicy), config["loadPolicy"]);
		}

		public bool EnableEntityTracking { get; set; }

		public LoadPolicy CurrentLoadPolicy
		{
			get { return _currentLoadPolicy; }
			set { _currentLoadPolicy = value; }
		}

		/// <summary>
		/// A new transaction manager on this provider's database; call BeginTransaction to open it.
		/// </summary>
		public abstract TransactionManager CreateTransaction();

		public abstract PortalBusinessObjectsStoreProviderBase PortalBusinessObjectsStoreProvider { get; }

		public abstract PortalBusinessObjectDetailsProviderBase PortalBusinessObjectDetailsProvider { get; }
	}
}
