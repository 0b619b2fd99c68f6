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
	/// This class is the base class for any <see cref="PortalBusinessObjectDetailsProviderBase"/> implementation.
	/// It exposes methods to retrieve, insert, update, or delete records from the PortalBusinessObjectDetails table that maps to the PortalBusinessObjectDetails class.
	/// </summary>
	public abstract class SqlPortalBusinessObjectDetailsProviderBase : PortalBusinessObjectDetailsProviderBase
	{		
		#region Member Variables
		
		private string _connectionString;
		private bool _useStoredProcedure;
		private string _providerInvariantName;
		
		#endregion Member Variables

		#region Contructors
		
		/// <summary>
		/// Constructs a new instance of the <see cref="SqlPortalBusinessObjectDetailsProviderBase"/> instance.
		/// </summary>
		public SqlPortalBusinessObjectDetailsProviderBase() {}

		/// <summary>
		/// Constructs a new instance of the <see cref="SqlPortalBusinessObjectDetailsProviderBase"/> instance.
		/// </summary>
		public SqlPortalBusinessObjectDetailsProviderBase(string connectionString, bool useStoredProcedure, string providerInvariantName)
		{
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
		/// 	Deletes a row from the <see cref="TList<PortalBusinessObjectDetails>"/> using the supplied transaction.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="businessObjectsDetailsId">Primary Key.</param>
		/// <returns>Returns true if a row had the key; otherwise, false.</returns>
		public override bool Delete(TransactionManager transactionManager, System.Int32 businessObjectsDetailsId)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_Delete", this.UseStoredProcedure);
			database.AddInParameter(commandWrapper, "@BusinessObjectsDetailsId", System.Data.DbType.Int32, businessObjectsDetailsId);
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
			
			if (DataRepository.Provider.EnableEntityTracking)
			{
				string entityKey = EntityLocator.ConstructKeyFromPkItems(typeof(PortalBusinessObjectDetails), businessObjectsDetailsId);
				EntityManager.StopTracking(entityKey);
			}

			OnDataRequested(new CommandEventArgs(commandWrapper, "Delete"));
            	
			if (results == 0)
			{
				return false;
			}

			commandWrapper = null;
			return Convert.ToBoolean(results);
		}
		
		/// <summary>
		/// Lists the <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> class.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="whereClause">The WHERE clause to query the rows against.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> instance.</returns>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> Find(TransactionManager transactionManager, string whereClause, int start, int pageLength, out int count)
		{
			count = -1;

			// A clause containing a semicolon is never sent to the database.
			if (whereClause.IndexOf(";") > -1)
				return new TList<PortalBusinessObjectDetails>();

			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_Find", this.UseStoredProcedure);
			
			// As in the store provider, one flag is sent for the whole clause: any " OR " makes
			// every condition an alternative.
			bool searchUsingOR = false;
			if(whereClause.IndexOf(" OR ") > 0)
				searchUsingOR = true;
			
			database.AddInParameter(commandWrapper, "@SearchUsingOR", DbType.Boolean, searchUsingOR);
			
			database.AddInParameter(commandWrapper, "@BusinessObjectsDetailsId", DbType.Int32, DBNull.Value);
			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, DBNull.Value);
			database.AddInParameter(commandWrapper, "@BusinessObjectPropertyName", DbType.String, DBNull.Value);
			database.AddInParameter(commandWrapper, "@BusinessObjectPropertyValue", DbType.String, DBNull.Value);
			database.AddInParameter(commandWrapper, "@BusinessObjectType", DbType.Int32, DBNull.Value);
			
			// The clause is cut into conditions as in the store provider (upper-case AND / OR with
			// spaces around them). Column names are recognised in any case, but the values are
			// taken as written, since property names and values are case-sensitive text; a quote
			// doubled inside a quoted value stands for one quote.
			whereClause = whereClause.Replace(" AND ", "|").Replace(" OR ", "|");
			string[] strArray = whereClause.Split('|');
			
			char[] deli = {'='};
			char[] singleQuote = {'\''};
			foreach(string s in strArray)
			{
				// The number passed to Remove is the length of the column name: 24 for
				// businessobjectsdetailsid, 16 for businessobjectid, 26 for
				// businessobjectpropertyname, 27 for businessobjectpropertyvalue and 18 for
				// businessobjecttype.
				string part = s.Trim();
				string name = part.ToLower();
				if(name.StartsWith("businessobjectsdetailsid ") || name.StartsWith("businessobjectsdetailsid="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectsDetailsId", part.Remove(0, 24).Trim().TrimStart(deli).Trim().Trim(singleQuote));
				}
				else if(name.StartsWith("businessobjectid ") || name.StartsWith("businessobjectid="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectId", new System.Guid(part.Remove(0, 16).Trim().TrimStart(deli).Trim().Trim(singleQuote)));
				}
				else if(name.StartsWith("businessobjectpropertyname ") || name.StartsWith("businessobjectpropertyname="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectPropertyName", part.Remove(0, 26).Trim().TrimStart(deli).Trim().Trim(singleQuote).Replace("''", "'"));
				}
				else if(name.StartsWith("businessobjectpropertyvalue ") || name.StartsWith("businessobjectpropertyvalue="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectPropertyValue", part.Remove(0, 27).Trim().TrimStart(deli).Trim().Trim(singleQuote).Replace("''", "'"));
				}
				else if(name.StartsWith("businessobjecttype ") || name.StartsWith("businessobjecttype="))
				{
					database.SetParameterValue(commandWrapper, "@BusinessObjectType", part.Remove(0, 18).Trim().TrimStart(deli).Trim().Trim(singleQuote));
				}
				else
					throw new ArgumentException("Unable to use this part of the where clause in this version of Find: " + s);
			}
			
			// Execute command
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>();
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
			
				// Paged on the client: the command returns every matching row.
				PortalBusinessObjectDetailsProviderBaseCore.Fill(reader, results, start, pageLength);
				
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
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="parameters">IFilterParameterCollection object.</param>
		/// <param name="orderBy">The ORDER BY parameters. Null or empty: no ordering.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>An instance of the <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> class.</returns>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> Find(TransactionManager transactionManager, IFilterParameterCollection parameters, string orderBy, int start, int pageLength, out int count)
		{
			SqlFilterParameterCollection sqlParams;

			if (parameters == null)
				sqlParams = new SqlFilterParameterCollection();
			else
				sqlParams = parameters.GetParameters();

			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_Find_Dynamic", typeof(Portal.BusinessComponent.Entities.PortalBusinessObjectDetailsColumn), sqlParams, orderBy, start , pageLength);
				
			for (int i = 0; i < sqlParams.Count; i++)
			{
				SqlFilterParameter param = sqlParams[i];
				database.AddInParameter(commandWrapper, param.Name, param.DbType, param.GetValue());
			}
			
			// Execute command
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>();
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
			
				// The dynamic command pages on the server, so every row it returns is kept.
				PortalBusinessObjectDetailsProviderBaseCore.Fill(reader, results, 0, int.MaxValue);
				
				//Read out the total count of rows that could have been returned
				count = -1;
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
		/// Gets all rows from the datasource.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> instance.</returns>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> GetAll(TransactionManager transactionManager, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_Get_List", this.UseStoredProcedure);

			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>();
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
			
				PortalBusinessObjectDetailsProviderBaseCore.Fill(reader, results, start, pageLength);
				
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
		/// <param name="orderBy">The ORDER BY parameters. Null or empty: no ordering.</param>
		/// <param name="start">Page index.</param>
		/// <param name="pageLength">Number of rows of a page; 0 for every row.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> instance.</returns>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> GetPaged(TransactionManager transactionManager, string whereClause, string orderBy, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_GetPaged", this.UseStoredProcedure);
			if (commandWrapper.CommandType == CommandType.Text && commandWrapper.CommandText != null)
			{
				commandWrapper.CommandText = commandWrapper.CommandText.Replace(SqlUtil.PAGE_INDEX, SqlUtil.PAGE_INDEX + System.Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			database.AddInParameter(commandWrapper, "@WhereClause", DbType.String, whereClause);
			database.AddInParameter(commandWrapper, "@OrderBy", DbType.String, orderBy);
			// start is a page number here, not a row offset.
			database.AddInParameter(commandWrapper, "@PageIndex", DbType.Int32, start);
			database.AddInParameter(commandWrapper, "@PageSize", DbType.Int32, pageLength);

			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>();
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
			
				PortalBusinessObjectDetailsProviderBaseCore.Fill(reader, results, 0, int.MaxValue);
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
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}
			return results;
		}
		
		/// <summary>
		/// 	Gets the detail rows of one store record.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="businessObjectId">The store record's key.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>A <see cref="Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>"/> instance.</returns>
		public override Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> GetByBusinessObjectId(TransactionManager transactionManager, System.Guid businessObjectId, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_GetByBusinessObjectId", this.UseStoredProcedure);

			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, businessObjectId);
	
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>();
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

				PortalBusinessObjectDetailsProviderBaseCore.Fill(reader, results, start, pageLength);
				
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
			return results;
		}
		
		/// <summary>
		/// 	Gets the row with the primary key.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="businessObjectsDetailsId">Primary Key.</param>
		/// <param name="start">Row number at which to start reading.</param>
		/// <param name="pageLength">Number of rows to return.</param>
		/// <param name="count">Stores count of total number of rows that could have been returned.</param>
		/// <returns>An instance of the <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> class, or null.</returns>
		public override Portal.BusinessComponent.Entities.PortalBusinessObjectDetails GetByBusinessObjectsDetailsId(TransactionManager transactionManager, System.Int32 businessObjectsDetailsId, int start, int pageLength, out int count)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_GetByBusinessObjectsDetailsId", this.UseStoredProcedure);

			database.AddInParameter(commandWrapper, "@BusinessObjectsDetailsId", DbType.Int32, businessObjectsDetailsId);
	
			System.Data.IDataReader reader = null;
			Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails> results = new Portal.BusinessComponent.Entities.TList<PortalBusinessObjectDetails>();
			try
			{
				OnDataRequesting(new CommandEventArgs(commandWrapper, "GetByBusinessObjectsDetailsId", results));
				if (transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager,commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database,commandWrapper);
				}

				PortalBusinessObjectDetailsProviderBaseCore.Fill(reader, results, start, pageLength);
				
				//Read out the total count of rows that could have been returned
				count = -1;
				if (reader.NextResult())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
				}
				
				OnDataRequested(new CommandEventArgs(commandWrapper, "GetByBusinessObjectsDetailsId", results)); 
			}
			finally
			{
				if (reader != null) reader.Close();
		
				commandWrapper = null;
			}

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
		/// BusinessObjectsDetailsId is not copied: the database makes it, and the entities keep
		/// the id they had.
		/// </remarks>
		public  override void BulkInsert(TransactionManager transactionManager, TList<PortalBusinessObjectDetails> entities)
		{
			SqlBulkCopy copy = null;
			if (transactionManager != null && transactionManager.IsOpen)
			{
				SqlConnection conn = transactionManager.TransactionObject.Connection as SqlConnection;
				SqlTransaction tran = transactionManager.TransactionObject as SqlTransaction;
				copy = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, tran);
			}
			else
			{
				copy = new SqlBulkCopy(_connectionString, SqlBulkCopyOptions.CheckConstraints);
			}
			copy.BulkCopyTimeout = 360;
			copy.DestinationTableName = "PortalBusinessObjectDetails";
			DataTable table = new DataTable();
			
			DataColumn tempColumn;			
			tempColumn = table.Columns.Add("BusinessObjectId", typeof(System.Guid));
			tempColumn.AllowDBNull = false;			
			tempColumn = table.Columns.Add("BusinessObjectPropertyName", typeof(System.String));
			tempColumn.AllowDBNull = false;
			tempColumn = table.Columns.Add("BusinessObjectPropertyValue", typeof(System.String));
			tempColumn.AllowDBNull = false;
			tempColumn = table.Columns.Add("BusinessObjectType", typeof(System.Int32));
			tempColumn.AllowDBNull = false;
			
			copy.ColumnMappings.Add("BusinessObjectId", "BusinessObjectId");
			copy.ColumnMappings.Add("BusinessObjectPropertyName", "BusinessObjectPropertyName");
			copy.ColumnMappings.Add("BusinessObjectPropertyValue", "BusinessObjectPropertyValue");
			copy.ColumnMappings.Add("BusinessObjectType", "BusinessObjectType");
			foreach(PortalBusinessObjectDetails entity in entities)
			{
				// Only entities in the Added state are copied.
				if (entity.EntityState != EntityState.Added)
					continue;
				DataRow row =  table.NewRow();
				
				row["BusinessObjectId"] = entity.BusinessObjectId;
				row["BusinessObjectPropertyName"] = entity.BusinessObjectPropertyName;
				row["BusinessObjectPropertyValue"] = entity.BusinessObjectPropertyValue;
				row["BusinessObjectType"] = entity.BusinessObjectType;
				
				table.Rows.Add(row);
			}

			// The entities are accepted only once the copy succeeded.
			try
			{
				copy.WriteToServer(table);
			}
			finally
			{
				// Gives back the connection the copy opened itself; a transaction's stays open.
				copy.Close();
			}
			foreach(PortalBusinessObjectDetails entity in entities)
			{
				if (entity.EntityState != EntityState.Added)
					continue;
				entity.AcceptChanges();
			}
		}
		#endregion
		
		#region Insert Methods
		
		///<summary>
		///	Inserts a <see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object into the database.
		///</summary>
		///<param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		///<param name="entity"><see cref="Portal.BusinessComponent.Entities.PortalBusinessObjectDetails"/> object.</param>
		/// <returns>Returns true if operation suceeded.</returns>
		/// <remarks>The entity gets the BusinessObjectsDetailsId that the database made.</remarks>
		public override bool Insert(TransactionManager transactionManager, PortalBusinessObjectDetails entity)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_Insert", this.UseStoredProcedure);
			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, entity.BusinessObjectId);
			database.AddInParameter(commandWrapper, "@BusinessObjectPropertyName", DbType.String, entity.BusinessObjectPropertyName);
			database.AddInParameter(commandWrapper, "@BusinessObjectPropertyValue", DbType.String, entity.BusinessObjectPropertyValue);
			database.AddInParameter(commandWrapper, "@BusinessObjectType", DbType.Int32, entity.BusinessObjectType);
			
			// Execute command: the insert returns the row's new BusinessObjectsDetailsId.
			int results = 0;
			System.Data.IDataReader reader = null;
			
			OnDataRequesting(new CommandEventArgs(commandWrapper,"Insert", entity));
			try
			{
				if(transactionManager != null)
				{
					reader = Utility.ExecuteReader(transactionManager, commandWrapper);
				}
				else
				{
					reader = Utility.ExecuteReader(database, commandWrapper);
				}
				if (reader.Read())
				{
					entity.BusinessObjectsDetailsId = reader.GetInt32(0);
					results = 1;
				}
			}
			finally
			{
				if (reader != null) reader.Close();
			}
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper,"Insert", entity));

			return Convert.ToBoolean(results);
		}
		#endregion Insert Methods
		
		#region Update Methods
		
		/// <summary>
		/// Updates a row in the <see cref="TList<PortalBusinessObjectDetails>"/>. Returns true if operation suceeded.
		/// </summary>
		/// <param name="transactionManager"><see cref="TransactionManager"/> object.</param>
		/// <param name="entity">Entity. You must have set the PK(s).</param>
		/// <returns>Returns true if a row had the entity's BusinessObjectsDetailsId.</returns>
		public override bool Update(TransactionManager transactionManager, PortalBusinessObjectDetails entity)
		{
			SqlDatabase database = new SqlDatabase(_connectionString);
			System.Data.Common.DbCommand commandWrapper = StoredProcedureProvider.GetCommandWrapper(database, "dbo.SP_PortalBusinessObjectDetails_Update", this.UseStoredProcedure);
			database.AddInParameter(commandWrapper, "@BusinessObjectsDetailsId", DbType.Int32, entity.BusinessObjectsDetailsId);
			database.AddInParameter(commandWrapper, "@BusinessObjectId", DbType.Guid, entity.BusinessObjectId);
			database.AddInParameter(commandWrapper, "@BusinessObjectPropertyName", DbType.String, entity.BusinessObjectPropertyName);
			database.AddInParameter(commandWrapper, "@BusinessObjectPropertyValue", DbType.String, entity.BusinessObjectPropertyValue);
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

			if (DataRepository.Provider.EnableEntityTracking)
				EntityManager.StopTracking(entity.EntityTrackingKey);
			
			entity.AcceptChanges();
			OnDataRequested(new CommandEventArgs(commandWrapper,"Update", entity));
			
			return Convert.ToBoolean(results);
		}
	}
	#endregion
}
