UPDATE PortalBusinessObjectDetails
SET BusinessObjectId = @BusinessObjectId,
	BusinessObjectPropertyName = @BusinessObjectPropertyName,
	BusinessObjectPropertyValue = @BusinessObjectPropertyValue,
	BusinessObjectType = @BusinessObjectType
WHERE BusinessObjectsDetailsId = @BusinessObjectsDetailsId
