SELECT BusinessObjectsDetailsId, BusinessObjectId, BusinessObjectPropertyName, BusinessObjectPropertyValue, BusinessObjectType
FROM PortalBusinessObjectDetails
WHERE BusinessObjectId = @BusinessObjectId
ORDER BY BusinessObjectsDetailsId;
SELECT count(*)::int FROM PortalBusinessObjectDetails WHERE BusinessObjectId = @BusinessObjectId
