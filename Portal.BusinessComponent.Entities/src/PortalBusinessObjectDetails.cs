/*
 * Tracks one detail row as an entity. Each column setter returns early when the value is
 * unchanged; otherwise it stores the value and calls OnColumnChanged, which moves an Unchanged
 * entity to Changed. Validation names the two string columns that are NOT NULL when they are left
 * null. EntityId wraps the database-made key in a key object for delete by entity, and the column
 * enum lists the same five columns in field order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Portal.BusinessComponent.Entities
{
	/// <summary>
	/// A row of PortalBusinessObjectDetails: one indexed property of a stored business object.
	/// </summary>
	[Serializable]
	public class PortalBusinessObjectDetails : EntityBase, IEntityId<PortalBusinessObjectDetailsKey>
	{
		#region Fields

		private System.Int32 _businessObjectsDetailsId;
		private System.Guid _businessObjectId;
		private System.String _businessObjectPropertyName;
		private System.String _businessObjectPropertyValue;
		private System.Int32 _businessObjectType;

		#endregion

		#region Properties

		/// <summary>
		/// Made by the database on insert.
		/// </summary>
		public System.Int32 BusinessObjectsDetailsId
		{
			get { return _businessObjectsDetailsId; }
			set
			{
				// The early return keeps an assignment of the same value, such as setting 5 over
				// 5, from marking a loaded entity Changed.
				if (_businessObjectsDetailsId == value) return;
				_businessObjectsDetailsId = value;
				OnColumnChanged();
			}
		}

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

		public System.String BusinessObjectPropertyName
		{
			get { return _businessObjectPropertyName; }
			set
			{
				// Strings compare by value with ==, so assigning an equal but separate string also
				// leaves the state alone.
				if (_businessObjectPropertyName == value) return;
				_businessObjectPropertyName = value;
				OnColumnChanged();
			}
		}

		public System.String BusinessObjectPropertyValue
		{
			get { return _businessObjectPropertyValue; }
			set
			{
				if (_businessObjectPropertyValue == value) return;
				_businessObjectPropertyValue = value;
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
		/// The owning store record, filled by a deep load.
		/// </summary>
		[XmlIgnore]
		public PortalBusinessObjectsStore BusinessObjectIdSource { get; set; }

		[XmlIgnore]
		public PortalBusinessObjectDetailsKey EntityId
		{
			// Builds a new key object on each call from the current id, which stays 0 until Insert
			// sets it.
			get { return new PortalBusinessObjectDetailsKey(BusinessObjectsDetailsId); }
		}

		#endregion

		protected override string[] GetRequiredColumnsLeftNull()
		{
			List<string> columns = new List<string>();
			// Only the two string columns can be null; the Guid and int columns always hold a
			// value.
			if (BusinessObjectPropertyName == null)
				columns.Add("BusinessObjectPropertyName");
			if (BusinessObjectPropertyValue == null)
				columns.Add("BusinessObjectPropertyValue");
			return columns.ToArray();
		}
	}

	/// <summary>
	/// The primary key of PortalBusinessObjectDetails.
	/// </summary>
	[Serializable]
	public class PortalBusinessObjectDetailsKey
	{
		public PortalBusinessObjectDetailsKey()
		{
		}

		public PortalBusinessObjectDetailsKey(System.Int32 businessObjectsDetailsId)
		{
			BusinessObjectsDetailsId = businessObjectsDetailsId;
		}

		public System.Int32 BusinessObjectsDetailsId { get; set; }
	}

	/// <summary>
	/// The columns of PortalBusinessObjectDetails.
	/// </summary>
	public enum PortalBusinessObjectDetailsColumn
	{
		BusinessObjectsDetailsId,
		BusinessObjectId,
		BusinessObjectPropertyName,
		BusinessObjectPropertyValue,
		BusinessObjectType
	}
}
