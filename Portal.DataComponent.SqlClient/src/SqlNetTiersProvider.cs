using System;
using System.Collections.Specialized;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Portal.DataComponent.Bases;

namespace Portal.DataComponent.SqlClient
{
	/// <summary>
	/// The data provider that the config file names: its entity providers run SQL commands on the
	/// database of the connection string named by connectionStringName.
	/// </summary>
	public class SqlNetTiersProvider : NetTiersProvider
	{
		private readonly object _syncRoot = new object();
		private string _connectionString;
		private bool _useStoredProcedure;
		private string _providerInvariantName;
		private SqlPortalBusinessObjectsStoreProvider _portalBusinessObjectsStoreProvider;
		private SqlPortalBusinessObjectDetailsProvider _portalBusinessObjectDetailsProvider;

		/// <summary>
		/// Reads connectionStringName (required), useStoredProcedure (default false) and
		/// providerInvariantName from the provider's settings.
		/// </summary>
		/// <exception cref="ConfigurationErrorsException">The connection string is not named or not in the config file.</exception>
		public override void Initialize(string name, NameValueCollection config)
		{
			if (config == null)
				throw new ArgumentNullException("config");
			base.Initialize(name, config);

			string connectionStringName = config["connectionStringName"];
			if (String.IsNullOrEmpty(connectionStringName))
				throw new ConfigurationErrorsException("The provider " + name + " has no connectionStringName.");
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionStringName];
			if (settings == null || String.IsNullOrEmpty(settings.ConnectionString))
				throw new ConfigurationErrorsException("The config file has no connection string named " + connectionStringName + ".");
			_connectionString = settings.ConnectionString;
			_useStoredProcedure = Convert.ToBoolean(config["useStoredProcedure"] ?? "false");
			_providerInvariantName = config["providerInvariantName"];
		}

		/// <summary>
		/// A new transaction manager on this provider's database; call BeginTransaction to open it.
		/// </summary>
		public override TransactionManager CreateTransaction()
		{
			return new TransactionManager(new SqlDatabase(_connectionString));
		}

		public override PortalBusinessObjectsStoreProviderBase PortalBusinessObjectsStoreProvider
		{
			get
			{
				lock (_syncRoot)
				{
					if (_portalBusinessObjectsStoreProvider == null)
						_portalBusinessObjectsStoreProvider = new SqlPortalBusinessObjectsStoreProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
					return _portalBusinessObjectsStoreProvider;
				}
			}
		}

		public override PortalBusinessObjectDetailsProviderBase PortalBusinessObjectDetailsProvider
		{
			get
			{
				lock (_syncRoot)
				{
					if (_portalBusinessObjectDetailsProvider == null)
						_portalBusinessObjectDetailsProvider = new SqlPortalBusinessObjectDetailsProvider(_connectionString, _useStoredProcedure, _providerInvariantName);
					return _portalBusinessObjectDetailsProvider;
				}
			}
		}
	}
}
