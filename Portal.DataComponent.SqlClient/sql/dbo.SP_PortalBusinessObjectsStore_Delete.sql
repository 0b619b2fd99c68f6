DELETE FROM PortalBusinessObjectsStore WHERE BusinessObjectId = @BusinessObjectId
