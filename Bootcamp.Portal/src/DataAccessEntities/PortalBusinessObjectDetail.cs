/*
 * Maps one row of the PortalBusinessObjectDetails table for LINQ to SQL. Each property reads and
 * writes the private field that its Column attribute names as Storage, so values pass straight
 * through with no change tracking of their own.
 */
using System;
using System.Data.Linq.Mapping;

namespace Bootcamp.Portal.DataAccessEntities
{
	/// <summary>
	/// One searchable row per indexed property of a stored record.
	/// </summary>
	[Table(Name="PortalBusinessObjectDetails")]
	public partial class PortalBusinessObjectDetail
	{
		#region Fields

		private int _DetailsId;

		private Guid _Id;

		private string _PropertyName;

		private string _PropertyValue;

		private int _Type;

		#endregion

		#region Properties

		/// <summary>
		/// The database makes this key on insert, so a new object holds zero here until it is
		/// submitted.
		/// </summary>
		[Column(Name="BusinessObjectsDetailsId", Storage="_DetailsId", IsPrimaryKey=true, IsDbGenerated=true)]
		public int DetailsId
		{
			get
			{
				return this._DetailsId;
			}
			set
			{
				this._DetailsId = value;
			}
		}

		/// <summary>
		/// Same column name as the store record's key.
		/// </summary>
		[Column(Name="BusinessObjectId", Storage="_Id")]
		public Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
			}
		}

		[Column(Name="BusinessObjectPropertyName", Storage="_PropertyName", CanBeNull=false)]
		public string PropertyName
		{
			get
			{
				return this._PropertyName;
			}
			set
			{
				this._PropertyName = value;
			}
		}

		[Column(Name="BusinessObjectPropertyValue", Storage="_PropertyValue", CanBeNull=false)]
		public string PropertyValue
		{
			get
			{
				return this._PropertyValue;
			}
			set
			{
				this._PropertyValue = value;
			}
		}

		[Column(Name="BusinessObjectType", Storage="_Type")]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
			}
		}

		#endregion
	}
}
