using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;
using System.Xml;
using System.Xml.Serialization;
using Bootcamp.Portal.DataAccessEntities;

namespace Bootcamp.Portal.DataAccess
{
	public static class DbManager
	{
		/// <summary>
		/// Fetches Business Object from store
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="propertyValue"></param>
		/// <param name="businessObjectType"></param>
		/// <returns></returns>
		public static List<PortalBusinessObjectsStore> FetchBusinessObject(string propertyName, string propertyValue, int businessObjectType)
		{
			// Each call has a context of its own, so no caller sends or sees another's changes.
			BootcampDataContext dataContext = new BootcampDataContext();
			List<PortalBusinessObjectsStore> persistedBusinessObjects = new List<PortalBusinessObjectsStore>();
			// Matching is exact string equality on the stored ToString() text, so the value must
			// be given in that same form.
			List<PortalBusinessObjectDetail> list = dataContext.PortalBusinessObjectDetails.Where(
				c => c.PropertyName == propertyName &&
				c.PropertyValue == propertyValue &&
				c.Type == businessObjectType).ToList();

			PortalBusinessObjectsStore pbos = null;

			// Each matching detail row costs one extra query; Single() throws if its store row is
			// missing.
			foreach (PortalBusinessObjectDetail pbod in list)
			{
				pbos = dataContext.PortalBusinessObjectsStores.Where(c => c.Id == pbod.Id).Single();
				persistedBusinessObjects.Add(pbos);
			}

			return persistedBusinessObjects;
		}

		/// <summary>
		/// Persists the specified Business Object in the underlying store.
		/// </summary>
		/// <param name="businessObject">Business Object</param>
		/// <returns>true if successful</returns>
		public static bool InsertBusinessObject(PortalBusinessObjectsStore businessObject)
		{
			BootcampDataContext dataContext = new BootcampDataContext();
			var properties = businessObject.GetType().GetProperties();
			// Replaces any detail rows already attached, so only the index rows built below are
			// saved.
			businessObject.PortalBusinessObjectDetails = new System.Data.Linq.EntitySet<PortalBusinessObjectDetail>();
			PortalBusinessObjectDetail portalBusinessObjectDetail;
			XmlSerializerFactory xs = new XmlSerializerFactory();
			var serializer = xs.CreateSerializer(businessObject.GetType());
			TextWriter writer = new StringWriter();
			XmlTextWriter xmlWriter = new XmlTextWriter(writer);
			serializer.Serialize(xmlWriter, businessObject);
			List<PortalBusinessObjectDetail> indexedProperties = new List<PortalBusinessObjectDetail>();
			businessObject.SerializedData = writer.ToString();


			// Only properties of the runtime type carrying CustomPropertyAttribute become index
			// rows.
			foreach (PropertyInfo pi in properties)
			{
				if (pi.GetCustomAttributes(typeof(CustomPropertyAttribute), false).Length == 0)
					continue;
				else
				{
					portalBusinessObjectDetail = new PortalBusinessObjectDetail();
					portalBusinessObjectDetail.Id = businessObject.Id;
					// Type is nullable here; .Value throws when it is null.
					portalBusinessObjectDetail.Type = businessObject.Type.Value;
					portalBusinessObjectDetail.PropertyName = pi.Name;
					// Null property values get no index row, so they can never be found by
					// FetchBusinessObject.
					if (pi.GetValue(businessObject, null) != null)
					{
						portalBusinessObjectDetail.PropertyValue = pi.GetValue(businessObject, null).ToString();
						indexedProperties.Add(portalBusinessObjectDetail);
					}
				}
			}

			try
			{

				PortalBusinessObjectsStore pbos = new PortalBusinessObjectsStore()
				{
					Id = businessObject.Id,
					SerializedData = businessObject.SerializedData,
					Type = businessObject.Type
				};

				// The store row is submitted before its details, so their Id can refer to an
				// existing row.
				dataContext.PortalBusinessObjectsStores.InsertOnSubmit(pbos);
				dataContext.SubmitChanges();

				foreach (PortalBusinessObjectDetail pbod in indexedProperties)
					dataContext.PortalBusinessObjectDetails.InsertOnSubmit(pbod);

				dataContext.SubmitChanges();

				return true;
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Updates the specified Business Object in the underlying store.
		/// </summary>
		/// <param name="businessObject">Business Object</param>
		/// <returns>true if successful</returns>
		public static bool UpdateBusinessObject(PortalBusinessObjectsStore businessObject)
		{
			// The deletes are sent before InsertBusinessObject adds the new store row, as a context
			// cannot insert a row under the key of one it still holds for deletion; one transaction
			// holds both, so a failed insert leaves the stored object as it was.
			using (TransactionScope transaction = new TransactionScope())
			{
				BootcampDataContext dataContext = new BootcampDataContext();
				dataContext.PortalBusinessObjectDetails.DeleteAllOnSubmit(dataContext.PortalBusinessObjectDetails.Where(
					c => c.Id == businessObject.Id).ToList());
				// Single() throws if no stored object has this Id.
				dataContext.PortalBusinessObjectsStores.DeleteOnSubmit(dataContext.PortalBusinessObjectsStores.Where(
					c => c.Id == businessObject.Id).Single());
				dataContext.SubmitChanges();
				bool inserted = InsertBusinessObject(businessObject);
				transaction.Complete();
				return inserted;
			}
		}

		/// <summary>
		/// Deletes the specified Business Object from the underlying store.
		/// </summary>
		/// <param name="businessObject">Business Object</param>
		/// <returns>true if successful otherwise false</returns>
		public static bool DeleteBusinessObject(PortalBusinessObjectsStore businessObject)
		{
			BootcampDataContext dataContext = new BootcampDataContext();
			dataContext.PortalBusinessObjectDetails.DeleteAllOnSubmit(dataContext.PortalBusinessObjectDetails.Where(
				c => c.Id == businessObject.Id).ToList());
			dataContext.PortalBusinessObjectsStores.DeleteOnSubmit(dataContext.PortalBusinessObjectsStores.Where(
				c => c.Id == businessObject.Id).Single());
			try
			{
				dataContext.SubmitChanges();
				return true;
			}
			catch (System.Exception)
			{
				// Any submit failure is reported as false; the queued deletes go with this call's
				// context.
				return false;
			}
		}
	}
}
