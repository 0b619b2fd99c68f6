-- @WhereClause and @OrderBy are SQL text (null or empty: none); page @PageIndex of @PageSize rows
-- (0: all). Then the number of rows matching the where clause.
SELECT * FROM Portal_GetPaged(NULL::PortalBusinessObjectDetails, @WhereClause, @OrderBy, @PageIndex, @PageSize);
SELECT Portal_Count(NULL::PortalBusinessObjectDetails, @WhereClause)
