using System;
using Portal.DataComponent;
using Portal.DataComponent.Bases;

namespace Portal.EntityServices
{
	/// <summary>
	/// The data provider and the open transaction of the current thread, shared by the service
	/// calls made on it.
	/// </summary>
	public sealed class ConnectionScope
	{
		[ThreadStatic]
		private static ConnectionScope _current;

		private NetTiersProvider _dataProvider;

		public static ConnectionScope Current
		{
			get
			{
				if (_current == null)
					_current = new ConnectionScope();
				return _current;
			}
		}

		/// <summary>
		/// The provider the services use: DataRepository.Provider unless set.
		/// </summary>
		public NetTiersProvider DataProvider
		{
			get { return _dataProvider ?? DataRepository.Provider; }
			set { _dataProvider = value; }
		}

		/// <summary>
		/// The scope's transaction, open or not.
		/// </summary>
		public TransactionManager TransactionManager { get; private set; }

		public bool HasTransaction
		{
			get { return TransactionManager != null && TransactionManager.IsOpen; }
		}

		/// <summary>
		/// The scope's open transaction, else a new one kept in the scope.
		/// </summary>
		public static TransactionManager ValidateOrCreateTransaction()
		{
			return ValidateOrCreateTransaction(true);
		}

		/// <summary>
		/// The scope's open transaction; else, with createTransaction, a new one kept in the
		/// scope, or without it none.
		/// </summary>
		public static TransactionManager ValidateOrCreateTransaction(bool createTransaction)
		{
			ConnectionScope scope = Current;
			if (scope.HasTransaction)
				return scope.TransactionManager;
			if (!createTransaction)
				return null;
			TransactionManager transactionManager = scope.DataProvider.CreateTransaction();
			transactionManager.BeginTransaction();
			scope.TransactionManager = transactionManager;
			return transactionManager;
		}
	}
}
