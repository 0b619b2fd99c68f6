-- The database makes BusinessObjectsDetailsId; the provider reads it back from the returned row.
INSERT INTO PortalBusinessObjectDetails (BusinessObjectId, BusinessObjectPropertyName, BusinessObjectPropertyValue, BusinessObjectType)
VALUES (@BusinessObjectId, @BusinessObjectPropertyName, @BusinessObjectPropertyValue, @BusinessObjectType)
RETURNING BusinessObjectsDetailsId
