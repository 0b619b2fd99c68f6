-- Every column parameter left null is ignored: with @SearchUsingOR false a row must match all the
-- others, with true any one of them. Then the number of matching rows.
SELECT BusinessObjectsDetailsId, BusinessObjectId, BusinessObjectPropertyName, BusinessObjectPropertyValue, BusinessObjectType
FROM PortalBusinessObjectDetails
WHERE (@SearchUsingOR = false
		AND (@BusinessObjectsDetailsId IS NULL OR BusinessObjectsDetailsId = @BusinessObjectsDetailsId)
		AND (@BusinessObjectId IS NULL OR BusinessObjectId = @BusinessObjectId)
		AND (@BusinessObjectPropertyName IS NULL OR BusinessObjectPropertyName = @BusinessObjectPropertyName)
		AND (@BusinessObjectPropertyValue IS NULL OR BusinessObjectPropertyValue = @BusinessObjectPropertyValue)
		AND (@BusinessObjectType IS NULL OR BusinessObjectType = @BusinessObjectType))
	OR (@SearchUsingOR = true
		AND (BusinessObjectsDetailsId = @BusinessObjectsDetailsId
			OR BusinessObjectId = @BusinessObjectId
			OR BusinessObjectPropertyName = @BusinessObjectPropertyName
			OR BusinessObjectPropertyValue = @BusinessObjectPropertyValue
			OR BusinessObjectType = @BusinessObjectType))
ORDER BY BusinessObjectsDetailsId;
SELECT count(*)::int
FROM PortalBusinessObjectDetails
WHERE (@SearchUsingOR = false
		AND (@BusinessObjectsDetailsId IS NULL OR BusinessObjectsDetailsId = @BusinessObjectsDetailsId)
		AND (@BusinessObjectId IS NULL OR BusinessObjectId = @BusinessObjectId)
		AND (@BusinessObjectPropertyName IS NULL OR BusinessObjectPropertyName = @BusinessObjectPropertyName)
		AND (@BusinessObjectPropertyValue IS NULL OR BusinessObjectPropertyValue = @BusinessObjectPropertyValue)
		AND (@BusinessObjectType IS NULL OR BusinessObjectType = @BusinessObjectType))
	OR (@SearchUsingOR = true
		AND (BusinessObjectsDetailsId = @BusinessObjectsDetailsId
			OR BusinessObjectId = @BusinessObjectId
			OR BusinessObjectPropertyName = @BusinessObjectPropertyName
			OR BusinessObjectPropertyValue = @BusinessObjectPropertyValue
			OR BusinessObjectType = @BusinessObjectType))
