using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Portal.BusinessComponent.Entities;
using Portal.DataComponent.Bases;

namespace Portal.DataComponent.SqlClient
{	
	/// <summary>
	/// This class is the base class for any <see cref="PortalBusinessObjectsStoreProviderBase"/> implementation.
	/// It exposes methods to retrieve, insert, update, or delete records from the PortalBusinessObjectsStore table that maps to the PortalBusinessObjectsStore class.
	/// </summary>
	public abstract class SqlPortalBusinessObjectsStoreProviderBase : PortalBusinessObjectsStoreProviderBase
	{		
		#region Member Variables
		
		private string _connectionString;
		private bool _useStoredProcedure;
		private string _providerInvariantName;
		
		#endregion Member Variables

		#region Contructors
		
		/// <summary>
		/// Constructs a new instance of the <see cref="SqlPortalBusinessObjectsStoreProviderBase"/> instance.
		/// </summary>
		public SqlPortalBusinessObjectsStoreProviderBase() {}

		/// <summary>
		/// Constructs a new instance of the <see cref="SqlPortalBusinessObjectsStoreProviderBase"/> instance.
		/// </summary>
		public SqlPortalBusinessObjectsStoreProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
			// The connection string is read on every call to build a new SqlDatabase, so changing
			// ConnectionString affects later calls only.
			this._connectionString = connectionString;
			this._useStoredProcedure = useStoredProcedure;
			this._providerInvariantName = providerInvariantName;
		}
		#endregion Constructors
		
		#region Properties
		
		/// <summary>
		/// Gets or sets the database connection string.
		/// </summary>
		/// <value>The database connection string.</value>
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		/// <summary>
		/// Gets or sets the UseStoredProcedure property.
		/// </summary>
		/// <value><c>true</c> if using stored procedures to retrieve data; otherwise, <c>false</c>.</value>
		public bool UseStoredProcedure
		{
			get { return _useStoredProcedure; }
			set { _useStoredProcedure = value; }
		}

		/// <summary>
		/// Gets or sets the value for the invariant name for the DbProvider that do the actual fetching of data.
		/// This invariant name is supplied as a string value in the web.config and is mapped to a valid DbProvider listed in machine.config. 
		/// </summary>
		/// <value>The provider invariant name.</value>
		public string ProviderInvariantName
		{
			get { return _providerInvariantName; }
			set { _providerInvariantName = value; }
		}
		
		#endregion Properties

		#region Public Methods
		
		/// <summary>
		/// 	Deletes a row from the <see cref="TList<PortalBusinessObjectsStore>"/> using the supplied transaction.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="businessObjectId">Primary Key.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		/// <remarks>
		///		Deletes based on primary key(s).
		///		This methods overrides the base <see cref="PortalBusinessObjectsStoreProviderBase.Delete">PortalBusinessObjectsStoreProviderBase.Delete</see> method. It uses the <see cref="SqlDatabase"/> object
		///		and sets the <see cref="DbCommand"/> object for the database operation.
		///	</remarks>
		///	<exception cref="ArgumentNullException">The connection object is null.</exception>
		///	<exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override bool Delete(TransactionManager transactionManager, System.Guid businessObjectId)
		{
			
			// Create instance of the database object.
			SqlDatabase database = new SqlDatabase(_connectionString);
			// UseStoredProcedure decides whether the named stored procedure is called or an
			// equivalent command is used. Every method passes the same flag.
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_Delete", this.UseStoredProcedure);
			// Deletion is by primary key only.
			database.AddInParameter(commandWrapper, "@BusinessObjectId", System.Data.DbType.Guid, businessObjectId);
			// Handlers receive the command before it runs, so they can inspect or change its
			// parameters.
			OnDataRequesting(new CommandEventArgs(commandWrapper, "Delete"));


			int results = 0;
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);
			}
			
			// Tracking is stopped even when no row was deleted, so a cached entity for this key is
			// no longer returned by the tracker.
			if (DataRepository.Provider.EnableEntityTracking)
			{
				string entityKey = EntityLocator.ConstructKeyFromPkItems(typeof(PortalBusinessObjectsStore),businessObjectId);
				EntityManager.StopTracking(entityKey);
			}

			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
            	
			// Zero affected rows means no row had this key, and false is returned. Any positive
			// count converts to true.
			if (results == 0)
			{
				return false;
			}

			commandWrapper = null;
			return Convert.ToBoolean(results);
		}
		
		/// <summary>
		/// Lists the <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>"/> class.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">The WHERE clause to query the rows against.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>"/> instance.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength,out int count)
		{
			// Count is -1 when the command returns no second result set, or when the clause is
			// rejected.
			count = -1;

			// A clause containing a semicolon is never sent to the database. The caller gets an
			// empty list and count stays -1.
			if (whereClause.IndexOf(";") > -1)
				return new TList<PortalBusinessObjectsStore>();

			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_Find", this.UseStoredProcedure);
			
			
			// Only one flag is sent for the whole clause. If " OR " appears anywhere after the
			// start, every condition is sent with @SearchUsingOR set to true.
			bool searchUsingOR = false;
			if(whereClause.IndexOf(" OR ") > 0)
				searchUsingOR = true;
			
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, searchUsingOR);																								
			
			
			// All three column parameters start as DBNull. Only the columns named in the clause
			// get a value below.
			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, DBNull.Value);
			database.AddInParameter(commandWrapper, "@BusinessObjectSerializedData", DbType.Xml, DBNull.Value);
			database.AddInParameter(commandWrapper, "@BusinessObjectType", DbType.Int32, DBNull.Value);
						
			// The clause is cut into single conditions by replacing " AND " and " OR " with '|'.
			// The operators must be upper case and have spaces around them, or two conditions stay
			// joined and the combined text reaches the else branch below. The whole string is then
			// lower-cased, so the values are lower-cased too, including any serialized data being
			// matched.
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			string[] strArray = whereClause.ToLower().Split('|');
			
			char[] deli = {'='};
			char[] singleQuote = {'\''};
			foreach(string s in strArray)
			{
				// Each condition must start with a known column name followed by a space or '='.
				// The number passed to Remove is the length of that name: 16 for businessobjectid,
				// 28 for businessobjectserializeddata and 18 for businessobjecttype. After the
				// name is removed, the '=' is trimmed, then spaces, then single quotes. For
				// example, "businessobjecttype = 5" becomes "= 5" and then "5". If a name is
				// renamed, the length passed to Remove must change with it.
				if(s.Trim().StartsWith("businessobjectid ") || s.Trim().StartsWith("businessobjectid="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectId", new System.Guid(s.Trim().Remove(0, 16).Trim().TrimStart(deli).Trim().Trim(singleQuote)));
				}
				else if(s.Trim().StartsWith("businessobjectserializeddata ") || s.Trim().StartsWith("businessobjectserializeddata="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectSerializedData", s.Trim().Remove(0, 28).Trim().TrimStart(deli).Trim().Trim(singleQuote));
				}
				else if(s.Trim().StartsWith("businessobjecttype ") || s.Trim().StartsWith("businessobjecttype="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectType", s.Trim().Remove(0, 18).Trim().TrimStart(deli).Trim().Trim(singleQuote));
				}
				else
					throw new ArgumentException("Unable to use this part of the where clause in this version of Find: " + s);
			}
			
			// Execute command
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>();
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", results));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager,commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database,commandWrapper);
				}
			
				// This overload pages on the client. Fill is given start and pageLength, while the
				// command returns all matching rows.
				PortalBusinessObjectsStoreProviderBaseCore.Fill(reader, results, start, pageLength);
				
				//Read out the total count of rows that could have been returned
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "Find", results)); 
			}
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}
			return results;
		}
		
		
		/// <summary>
		/// Finds rows in the datasource that match the specified criteria.
		/// </summary>
		/// <remarks>
		/// You MUST take into account proper string encoding when building a filter string.
		/// You must prefix ' with '' to escape the value properly.
		/// </remarks>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="parameters">IFilterParameterCollection object.</param>
		/// <param name="orderBy">The ORDER BY parameters. Passing a null value will result in the default ordering. An empty string will result in no ordering.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>An instance of the <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>"/> class.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlParams;

			// A null parameter collection is replaced by an empty one, so the loop below adds
			// nothing and the search runs unfiltered.
			if (parameters == null)
				sqlParams = new SqlFilterParameterCollection();
			else
				sqlParams = parameters.GetParameters();

			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_Find_Dynamic", typeof(Portal.BusinessComponent.Entities.PortalBusinessObjectsStoreColumn), sqlParams, orderBy, start , pageLength);
				
			for (int i = 0; i < sqlParams.Count; i++)
			{
				SqlFilterParameter param = sqlParams[i];
				database.AddInParameter(commandWrapper, param.Name, param.DbType, param.GetValue());
			}


            
			// Execute command
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>();
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "Find", results));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager,commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database,commandWrapper);
				}
			
				// The dynamic command already receives start and pageLength and pages on the
				// server. Fill therefore reads every row it returns, from row 0 with no limit.
				PortalBusinessObjectsStoreProviderBaseCore.Fill(reader, results, 0, int.MaxValue);
				// This count is only a fallback. It is replaced by the total in the second result
				// set when that set exists.
				count = results.Count;
				
				//Read out the total count of rows that could have been returned
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper,"Find", results)); 
			}
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}
			return results;
		}

			
		/// <summary>
		/// Gets all rows from the datasource.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>"/> instance.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_Get_List", this.UseStoredProcedure);

			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>();
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetAll", results));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager,commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database,commandWrapper);
				}
			
				PortalBusinessObjectsStoreProviderBaseCore.Fill(reader, results, start, pageLength);
				
				//Read out the total count of rows that could have been returned
				count = -1;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetAll", results)); 
			}
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}
			return results;
		}
		
		/// <summary>
		/// 	Gets page from the datasource. This is done On the SQL Database side
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">The WHERE clause to query the rows against.</param>
		/// <param name="orderBy">The ORDER BY parameters. Passing a null value will result in the default ordering. An empty string will result in no ordering.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>"/> instance.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_GetPaged", this.UseStoredProcedure);
			if (commandWrapper.CommandType == CommandType.Text && commandWrapper.CommandText != null)
			{
				// For a text command, a random 8-hex-digit suffix is appended to every use of the
				// page index name. This gives each call its own name inside the SQL text, while
				// all uses within one command stay the same.
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + System.Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			database.AddInParameter(commandWrapper, "@WhereClause", DbType.String, whereClause);
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			// start is passed as @PageIndex, so in this method it is a page number and not a row
			// offset.
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);

			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>();
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetPaged", results));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager,commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database,commandWrapper);
				}
			
				// The server has already applied paging, so every returned row is kept.
				PortalBusinessObjectsStoreProviderBaseCore.Fill(reader, results, 0, int.MaxValue);
				// If no second result set comes back, count is the number of rows on this page,
				// not the total.
				count = results.Count;
				
				//Read out the total count of rows that could have been returned
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetPaged", results)); 
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}
			return results;
		}
		
		/// <summary>
		/// 	Gets rows from the datasource based on the key defined in the class using the related stored procedure
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="businessObjectId">Primary Key.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>An instance of the <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectsStore"/> class.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override Portal.BusinessComponent.Entities.PortalBusinessObjectsStore GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_GetByBusinessObjectId", this.UseStoredProcedure);

			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, businessObjectId);
	
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectsStore>();
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByBusinessObjectId", results));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager,commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database,commandWrapper);
				}

				// The key is unique, so Fill is expected to produce at most one row. start and
				// pageLength are passed through unchanged.
				PortalBusinessObjectsStoreProviderBaseCore.Fill(reader, results, start, pageLength);
				
				//Read out the total count of rows that could have been returned
				count = -1;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByBusinessObjectId", results)); 
			}
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}

			// Zero rows means the key was not found and null is returned. More than one row throws
			// a DataException. The reader is already closed by this point.
			if (results.Count == 1)
			{
				return results[0];	
			}
			else if (results.Count == 0)
			{
				return null;
			}
			
			throw new DataException("Cannot find the unique instance of the class.");		
		}
		
		#endregion
		#region BulkInsert
		
		/// <summary>
		/// BulkInsert an entire TList into the datasource with a single operation. 
		/// </summary>
		/// <param name="transactionManager"></param>
		/// <param name="entities"></param>
		/// <remarks>
		/// Bulk related TransactionCommitted and TransactionRollback events are raised
		/// </remarks>
		public  override void BulkInsert(TransactionManager transactionManager, TList<PortalBusinessObjectsStore> entities)
		{
			SqlBulkCopy copy = null;
			// With an open transaction, the bulk copy uses that transaction's connection and
			// transaction, so the rows commit or roll back with the rest of the work. Otherwise
			// the copy opens its own connection from the connection string, closed after the write.
			if (transactionManager != null && transactionManager.IsOpen)
			{
				SqlConnection conn = transactionManager.TransactionObject.Connection as SqlConnection;
				SqlTransaction tran = transactionManager.TransactionObject as SqlTransaction;
				// CheckConstraints makes the server enforce the table's check constraints during
				// the copy.
				copy = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, tran);
			}
			else
			{
				copy = new SqlBulkCopy(_connectionString, SqlBulkCopyOptions.CheckConstraints);
			}
			// The timeout is in seconds.
			copy.BulkCopyTimeout = 360;
			copy.DestinationTableName = "PortalBusinessObjectsStore";
			DataTable table = new DataTable();
			
			DataColumn tempColumn;			
			tempColumn = table.Columns.Add("BusinessObjectId", typeof(System.Guid));
			tempColumn.AllowDBNull = false;			
			tempColumn = table.Columns.Add("BusinessObjectSerializedData", typeof(System.String));
			tempColumn.AllowDBNull = false;
			tempColumn = table.Columns.Add("BusinessObjectType", typeof(System.Int32));
			tempColumn.AllowDBNull = false;
			
			// Columns are mapped by name. The DataTable column names must match the destination
			// table exactly.
			copy.ColumnMappings.Add("BusinessObjectId", "BusinessObjectId");
			copy.ColumnMappings.Add("BusinessObjectSerializedData", "BusinessObjectSerializedData");
			copy.ColumnMappings.Add("BusinessObjectType", "BusinessObjectType");
			foreach(PortalBusinessObjectsStore entity in entities)
			{
				// Only entities in the Added state are copied. Entities in other states are
				// skipped, so a list mixing new and loaded entities inserts only the new ones.
				if (entity.EntityState != EntityState.Added)
					continue;
				DataRow row =  table.NewRow();
				
				row["BusinessObjectId"] = entity.BusinessObjectId;
				row["BusinessObjectSerializedData"] = entity.BusinessObjectSerializedData;
				row["BusinessObjectType"] = entity.BusinessObjectType;
				
				table.Rows.Add(row);
			}

			// AcceptChanges is called only after WriteToServer returns. If the copy throws, the
			// entities keep the Added state and can be sent again.
			try
			{
				copy.WriteToServer(table);
			}
			finally
			{
				// Gives back the connection the copy opened itself; a transaction's stays open.
				copy.Close();
			}
			foreach(PortalBusinessObjectsStore entity in entities)
			{
				if (entity.EntityState != EntityState.Added)
					continue;
				entity.AcceptChanges();
			}
		}
		#endregion
		
		#region Insert Methods
		
		///<summary>
		///	Inserts a <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectsStore"/> object into the database.
		///</summary>
		///<param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		///<param name="entity"><see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectsStore"/> object.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		public override bool Insert(TransactionManager transactionManager, PortalBusinessObjectsStore entity)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_Insert", this.UseStoredProcedure);
			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, entity.BusinessObjectId);
			// The serialized data is sent as Xml here and in Update, while the bulk copy column is
			// a string. Its content has to be valid for the table's column type either way.
			database.AddInParameter(commandWrapper, "@BusinessObjectSerializedData", DbType.Xml, entity.BusinessObjectSerializedData);
			database.AddInParameter(commandWrapper, "@BusinessObjectType", DbType.Int32, entity.BusinessObjectType);
			
			// Execute command
			int results = 0;
			
			OnDataRequesting(new CommandEventArgs(commandWrapper,"Insert", entity));		
			if(transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results= Utility.ExecuteNonQuery(database, commandWrapper);
			}	
			// The original key is set equal to the current key, so a later Update finds this row
			// through @OriginalBusinessObjectId.
			entity.OriginalBusinessObjectId = entity.BusinessObjectId;
			// The entity is accepted whatever row count the insert returned. Only the return value
			// shows whether a row was written.
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper,"Insert", entity));

			return Convert.ToBoolean(results);
		}
		#endregion Insert Methods
		
		#region Update Methods
		
		/// <summary>
		/// Updates a row in the <see cref="TList<PortalBusinessObjectsStore>"/>. Returns true if operation suceeded.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="entity">Entity. You must have set the PK(s).</param>
		/// <returns>Returns true if operation suceeded.</returns>
		/// <exception cref="Portal.DataComponent.DataAccessException">Error occurred in the Data Access Layer. Check the InnerException property to determine the cause.</exception>
		/// <remarks>Updates are based on any PK values defined in the entity.</remarks>
		public override bool Update(TransactionManager transactionManager, PortalBusinessObjectsStore entity)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectsStore_Update", this.UseStoredProcedure);
			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, entity.BusinessObjectId);
			// Both the current and the original key are sent, so an update can change the primary
			// key. The row is located by the original value.
			database.AddInParameter(commandWrapper, "@OriginalBusinessObjectId", DbType.Guid, entity.OriginalBusinessObjectId);
			database.AddInParameter(commandWrapper, "@BusinessObjectSerializedData", DbType.Xml, entity.BusinessObjectSerializedData);
			database.AddInParameter(commandWrapper, "@BusinessObjectType", DbType.Int32, entity.BusinessObjectType);
		
			OnDataRequesting(new CommandEventArgs(commandWrapper,"Update", entity));

			int results = 0;
			if (transactionManager != null)
			{
				results = Utility.ExecuteNonQuery(transactionManager, commandWrapper);
			}
			else
			{
				results = Utility.ExecuteNonQuery(database, commandWrapper);	
			}

			// Tracking is stopped under the entity's own tracking key. That key is read before the
			// original key is reset below.
			if (DataRepository.Provider.EnableEntityTracking)
				EntityManager.StopTracking(entity.EntityTrackingKey);
			
			// After a key change, the original key is moved to the new value so the next Update
			// targets the changed row.
			entity.OriginalBusinessObjectId = entity.BusinessObjectId;
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper,"Update", entity));
			
			// False means no row matched the original key. The entity has still been accepted
			// locally.
			return Convert.ToBoolean(results);
		}
	}
	#endregion
}
