INSERT INTO PortalBusinessObjectsStore (BusinessObjectId, BusinessObjectSerializedData, BusinessObjectType)
VALUES (@BusinessObjectId, @BusinessObjectSerializedData, @BusinessObjectType)
