-- Every column parameter left null is ignored: with @SearchUsingOR false a row must match all the
-- others, with true any one of them. xml has no equality, so the snapshot is compared as text,
-- case-blind (the caller lower-cases the value). Then the number of matching rows.
SELECT BusinessObjectId, BusinessObjectSerializedData, BusinessObjectType
FROM PortalBusinessObjectsStore
WHERE (@SearchUsingOR = false
		AND (@BusinessObjectId IS NULL OR BusinessObjectId = @BusinessObjectId)
		AND (@BusinessObjectSerializedData IS NULL OR lower(BusinessObjectSerializedData::text) = lower(@BusinessObjectSerializedData::text))
		AND (@BusinessObjectType IS NULL OR BusinessObjectType = @BusinessObjectType))
	OR (@SearchUsingOR = true
		AND (BusinessObjectId = @BusinessObjectId
			OR lower(BusinessObjectSerializedData::text) = lower(@BusinessObjectSerializedData::text)
			OR BusinessObjectType = @BusinessObjectType))
ORDER BY BusinessObjectId;
SELECT count(*)::int
FROM PortalBusinessObjectsStore
WHERE (@SearchUsingOR = false
		AND (@BusinessObjectId IS NULL OR BusinessObjectId = @BusinessObjectId)
		AND (@BusinessObjectSerializedData IS NULL OR lower(BusinessObjectSerializedData::text) = lower(@BusinessObjectSerializedData::text))
		AND (@BusinessObjectType IS NULL OR BusinessObjectType = @BusinessObjectType))
	OR (@SearchUsingOR = true
		AND (BusinessObjectId = @BusinessObjectId
			OR lower(BusinessObjectSerializedData::text) = lower(@BusinessObjectSerializedData::text)
			OR BusinessObjectType = @BusinessObjectType))
