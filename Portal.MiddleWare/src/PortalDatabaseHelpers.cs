/*
 * Persists business objects in two forms: the whole object serialized to XML in a store row, and
 * one detail row per non-null property marked with CustomPropertyAttribute, holding that
 * property's name and text value. The detail rows make the objects searchable: fetching matches
 * detail rows by property name, value and type, then loads each owning store row with its details.
 * Updating deletes the object's rows and writes them again inside one transaction. Deleting
 * removes the detail rows first and then the store row.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using Portal.BusinessComponent.Entities;
using Portal.DataComponent;
using Portal.EntityServices;
using CustomPropertyAttribute = Bootcamp.Portal.DataAccessEntities.CustomPropertyAttribute;

namespace Portal.MiddleWare
{
	/// <summary>
	/// 一些常用数据库操作Help方法
	/// </summary>
    public static class PortalDatabaseHelpers
    {
		/// <summary>
		/// 转化业务对象为序列化文本 插入数据库
		/// </summary>
        public static bool InsertBusinessObject(PortalBusinessObjectsStore businessObject)
        {
            // Reflection gets every public property, but only those carrying
            // CustomPropertyAttribute become detail rows.
            PortalBusinessObjectsStoreService serviceStore = new PortalBusinessObjectsStoreService();
            PropertyInfo[] pi = businessObject.GetType().GetProperties();

            // The details collection is replaced with an empty list before serializing, so the XML
            // is taken before any detail rows for this call are added.
            businessObject.PortalBusinessObjectDetailsCollection = new TList<PortalBusinessObjectDetails>();
            PortalBusinessObjectDetails businessObjectDetails;

            XmlSerializerFactory xsf = new XmlSerializerFactory();
            XmlSerializer ser = xsf.CreateSerializer(businessObject.GetType());
            TextWriter tw = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(tw);
            ser.Serialize(writer, businessObject);
            businessObject.BusinessObjectSerializedData = tw.ToString();

            // Each detail row copies the object's id and type, so a search can be narrowed by type
            // and lead back to the owning store row.
            foreach (PropertyInfo p in pi)
            {
                if (p.GetCustomAttributes(typeof(CustomPropertyAttribute), false).Length == 0)
                    continue;

                businessObjectDetails = new PortalBusinessObjectDetails();
                businessObjectDetails.BusinessObjectId = businessObject.BusinessObjectId;
                businessObjectDetails.BusinessObjectType = businessObject.BusinessObjectType;
                businessObjectDetails.BusinessObjectPropertyName = p.Name;

                // Properties whose value is null get no detail row and cannot be found by a
                // search. Others are stored as their ToString text, so a search must pass the same
                // text: an int 5 is stored as "5".
                if (p.GetValue(businessObject, null) != null)
                {
                    businessObjectDetails.BusinessObjectPropertyValue = p.GetValue(businessObject, null).ToString();
                    businessObject.PortalBusinessObjectDetailsCollection.Add(businessObjectDetails);
                }
            }

            // The store row goes in first, and the detail rows are written only if it succeeds.
            if (serviceStore.Insert(businessObject))
            {
                PortalBusinessObjectDetailsService serviceDetail = new PortalBusinessObjectDetailsService();
                serviceDetail.Insert(businessObject.PortalBusinessObjectDetailsCollection);
                return true;
            }
            else
                return false;
        }

		/// <summary>
		/// 获得查询结果
		/// </summary>
        public static TList<PortalBusinessObjectsStore> FetchBusinessObject(string propertyName, string propertyValue, int businessObjectType)
        {
            int count;
            PortalBusinessObjectDetailsService serviceDetail = new PortalBusinessObjectDetailsService();
            PortalBusinessObjectsStoreService serviceStore = new PortalBusinessObjectsStoreService();
            // The filter is built as text, so both strings are escaped for single quotes. A null
            // name or value is formatted as empty text and compares against ''.
            TList<PortalBusinessObjectDetails> detailsList = serviceDetail.GetPaged(string.Format("BusinessObjectPropertyName = '{0}' and BusinessObjectPropertyValue = '{1}' and BusinessObjectType = '{2}'",
                EscapeSqlLiteral(propertyName), EscapeSqlLiteral(propertyValue), businessObjectType),
                string.Empty, 0, 0, out count);

            PortalBusinessObjectsStore store;
            TList<PortalBusinessObjectsStore> storeList = new TList<PortalBusinessObjectsStore>();
            // An object is added once for each detail row that matches, and each one is reloaded
            // with its full set of details.
            foreach (PortalBusinessObjectDetails details in detailsList)
            {
                store = serviceStore.GetByBusinessObjectId(details.BusinessObjectId);
                store.PortalBusinessObjectDetailsCollection = serviceDetail.GetByBusinessObjectId(store.BusinessObjectId);
                storeList.Add(store);
            }

            return storeList;
        }

		/// <summary>
		/// 更新业务对象
		/// </summary>
        public static bool UpdateBusinessObject(PortalBusinessObjectsStore businessObject)
        {
            PortalBusinessObjectsStoreService serviceStore = new PortalBusinessObjectsStoreService();
            PortalBusinessObjectDetailsService serviceDetail = new PortalBusinessObjectDetailsService();
            // The old rows go and the new ones come in one transaction of the thread's scope, so a
            // failure on the way leaves the stored object as it was; a caller's own transaction is
            // left to the caller to commit.
            bool hasTransaction = ConnectionScope.Current.HasTransaction;
            TransactionManager transactionManager = ConnectionScope.ValidateOrCreateTransaction();
            try
            {
                // The detail rows removed are the ones in the collection passed in, found by their
                // own ids, so it should hold the object's current details as loaded.
                foreach (PortalBusinessObjectDetails details in businessObject.PortalBusinessObjectDetailsCollection)
                {
                    serviceDetail.Delete(details.BusinessObjectsDetailsId);
                }
                serviceStore.Delete(businessObject);

                PropertyInfo[] pi = businessObject.GetType().GetProperties();

                // From here the object is rebuilt exactly as on insert: the collection is reset,
                // the XML is serialized again, and detail rows are recreated from the current
                // property values.
                businessObject.PortalBusinessObjectDetailsCollection = new TList<PortalBusinessObjectDetails>();
                PortalBusinessObjectDetails businessObjectDetails;

                XmlSerializerFactory xsf = new XmlSerializerFactory();
                XmlSerializer ser = xsf.CreateSerializer(businessObject.GetType());
                TextWriter tw = new StringWriter();
                XmlTextWriter writer = new XmlTextWriter(tw);
                ser.Serialize(writer, businessObject);
                businessObject.BusinessObjectSerializedData = tw.ToString();

                foreach (PropertyInfo p in pi)
                {
                    if (p.GetCustomAttributes(typeof(CustomPropertyAttribute), false).Length == 0)
                        continue;

                    businessObjectDetails = new PortalBusinessObjectDetails();
                    businessObjectDetails.BusinessObjectId = businessObject.BusinessObjectId;
                    businessObjectDetails.BusinessObjectType = businessObject.BusinessObjectType;
                    businessObjectDetails.BusinessObjectPropertyName = p.Name;
                    if (p.GetValue(businessObject, null) != null)
                    {
                        businessObjectDetails.BusinessObjectPropertyValue = p.GetValue(businessObject, null).ToString();
                        businessObject.PortalBusinessObjectDetailsCollection.Add(businessObjectDetails);
                    }
                }

                // The store row is inserted again with the same id, and its details follow only if
                // that insert succeeds.
                if (serviceStore.Insert(businessObject))
                {
                    serviceDetail = new PortalBusinessObjectDetailsService();
                    serviceDetail.Insert(businessObject.PortalBusinessObjectDetailsCollection);
                    // The transaction is committed only when this method opened it; under a
                    // caller's transaction the commit is left to the caller.
                    if (!hasTransaction && transactionManager.IsOpen)
                        transactionManager.Commit();
                    return true;
                }
                else
                {
                    // A failed insert rolls back only a transaction this method opened, so a
                    // caller's transaction stays open for the caller to decide.
                    if (!hasTransaction)
                        transactionManager.Rollback();
                    return false;
                }
            }
            catch
            {
                // On an exception, whatever transaction is open is rolled back, including a
                // caller's, and the exception is rethrown.
                if (transactionManager.IsOpen)
                    transactionManager.Rollback();
                throw;
            }
        }

        /// <summary>
        /// 删除业务对象
        /// </summary>
        public static bool DeleteBusinessObject(PortalBusinessObjectsStore businessObject)
        {
            PortalBusinessObjectsStoreService serviceStore = new PortalBusinessObjectsStoreService();
            PortalBusinessObjectDetailsService serviceDetail = new PortalBusinessObjectDetailsService();

            // Detail rows are deleted before the store row. The result reports only whether the
            // store row was deleted.
            foreach (PortalBusinessObjectDetails details in businessObject.PortalBusinessObjectDetailsCollection)
            {
                serviceDetail.Delete(details.BusinessObjectsDetailsId);
            }
            return serviceStore.Delete(businessObject);
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Each single quote is doubled so the value stays inside its quoted literal: it's
            // becomes it''s. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
