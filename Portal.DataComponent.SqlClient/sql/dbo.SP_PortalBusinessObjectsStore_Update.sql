-- The row is found by its original key, so the key itself can change.
UPDATE PortalBusinessObjectsStore
SET BusinessObjectId = @BusinessObjectId,
	BusinessObjectSerializedData = @BusinessObjectSerializedData,
	BusinessObjectType = @BusinessObjectType
WHERE BusinessObjectId = @OriginalBusinessObjectId
