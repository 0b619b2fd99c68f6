using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Portal.BusinessComponent.Entities
{
	/// <summary>
	/// A row of PortalBusinessObjectsStore: a business object's XML snapshot and its type. Business
	/// objects derive from this class.
	/// </summary>
	[Serializable]
	public class PortalBusinessObjectsStore : EntityBase, IEntityId<PortalBusinessObjectsStoreKey>
	{
		#region Fields

		private System.Guid _businessObjectId;
		private System.Guid _originalBusinessObjectId;
		private System.String _businessObjectSerializedData;
		private System.Int32 _businessObjectType;
		private TList<PortalBusinessObjectDetails> _portalBusinessObjectDetailsCollection = new TList<PortalBusinessObjectDetails>();

		#endregion

		#region Properties

		public System.Guid BusinessObjectId
		{
			get { return _businessObjectId; }
			set
			{
				if (_businessObjectId == value) return;
				_businessObjectId = value;
				OnColumnChanged();
			}
		}

		/// <summary>
		/// The key the row has in the database, so an update can change BusinessObjectId.
		/// </summary>
		[XmlIgnore]
		public System.Guid OriginalBusinessObjectId
		{
			get { return _originalBusinessObjectId; }
			set { _originalBusinessObjectId = value; }
		}

		/// <summary>
		/// The snapshot itself; left out of the snapshot.
		/// </summary>
		[XmlIgnore]
		public System.String BusinessObjectSerializedData
		{
			get { return _businessObjectSerializedData; }
			set
			{
				if (_businessObjectSerializedData == value) return;
				_businessObjectSerializedData = value;
				OnColumnChanged();
			}
		}

		public System.Int32 BusinessObjectType
		{
			get { return _businessObjectType; }
			set
			{
				if (_businessObjectType == value) return;
				_businessObjectType = value;
				OnColumnChanged();
			}
		}

		/// <summary>
		/// The detail rows of this record, filled by a deep load.
		/// </summary>
		public TList<PortalBusinessObjectDetails> PortalBusinessObjectDetailsCollection
		{
			get { return _portalBusinessObjectDetailsCollection; }
			set { _portalBusinessObjectDetailsCollection = value; }
		}

		[XmlIgnore]
		public PortalBusinessObjectsStoreKey EntityId
		{
			get { return new PortalBusinessObjectsStoreKey(BusinessObjectId); }
		}

		#endregion

		protected override string[] GetRequiredColumnsLeftNull()
		{
			List<string> columns = new List<string>();
			if (BusinessObjectSerializedData == null)
				columns.Add("BusinessObjectSerializedData");
			return columns.ToArray();
		}
	}

	/// <summary>
	/// The primary key of PortalBusinessObjectsStore.
	/// </summary>
	[Serializable]
	public class PortalBusinessObjectsStoreKey
	{
		public PortalBusinessObjectsStoreKey()
		{
		}

		public PortalBusinessObjectsStoreKey(System.Guid businessObjectId)
		{
			BusinessObjectId = businessObjectId;
		}

		public System.Guid BusinessObjectId { get; set; }
	}

	/// <summary>
	/// The columns of PortalBusinessObjectsStore.
	/// </summary>
	public enum PortalBusinessObjectsStoreColumn
	{
		BusinessObjectId,
		BusinessObjectSerializedData,
		BusinessObjectType
	}
}
