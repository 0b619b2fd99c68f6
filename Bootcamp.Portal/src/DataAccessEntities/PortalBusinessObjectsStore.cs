/*
 * Maps a PortalBusinessObjectsStore row for LINQ to SQL: the record's Guid key, its XML snapshot
 * and a nullable type, each property backed by the field its Column attribute names. The detail
 * collection starts as an empty EntitySet made in the constructor and carries no mapping
 * attribute, so LINQ to SQL does not fill it from the detail table through this class.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Bootcamp.Portal.DataAccessEntities
{
	/// <summary>
	/// The stored record; business objects derive from it and add their own properties.
	/// </summary>
	[Table(Name="PortalBusinessObjectsStore")]
	public partial class PortalBusinessObjectsStore
	{
		#region Fields

		private Guid _Id;

		private string _SerializedData;

		private Nullable<int> _Type;

		private EntitySet<PortalBusinessObjectDetail> _PortalBusinessObjectDetails;

		#endregion

		public PortalBusinessObjectsStore()
		{
			this._PortalBusinessObjectDetails = new EntitySet<PortalBusinessObjectDetail>();
		}

		#region Properties

		/// <summary>
		/// The key is not database-generated, so callers must set the Guid before an insert.
		/// </summary>
		[Column(Name="BusinessObjectId", Storage="_Id", IsPrimaryKey=true)]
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

		[Column(Name="BusinessObjectSerializedData", Storage="_SerializedData", DbType="Xml NOT NULL", CanBeNull=false)]
		public string SerializedData
		{
			get
			{
				return this._SerializedData;
			}
			set
			{
				this._SerializedData = value;
			}
		}

		/// <summary>
		/// Nullable here, though the detail row's type is a plain int.
		/// </summary>
		[Column(Name="BusinessObjectType", Storage="_Type")]
		public Nullable<int> Type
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

		public EntitySet<PortalBusinessObjectDetail> PortalBusinessObjectDetails
		{
			get
			{
				return this._PortalBusinessObjectDetails;
			}
			set
			{
				this._PortalBusinessObjectDetails = value;
			}
		}

		#endregion
	}
}
