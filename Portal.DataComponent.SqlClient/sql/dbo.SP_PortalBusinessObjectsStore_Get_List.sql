SELECT BusinessObjectId, BusinessObjectSerializedData, BusinessObjectType
FROM PortalBusinessObjectsStore
ORDER BY BusinessObjectId;
SELECT count(*)::int FROM PortalBusinessObjectsStore
