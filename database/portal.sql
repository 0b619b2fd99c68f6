-- The two tables that both data stacks use (PostgreSQL stands in for SQL Server).
SET client_min_messages = warning;
DROP TABLE IF EXISTS PortalBusinessObjectDetails;
DROP TABLE IF EXISTS PortalBusinessObjectsStore;

CREATE TABLE PortalBusinessObjectsStore (
	BusinessObjectId uuid PRIMARY KEY,
	BusinessObjectSerializedData xml NOT NULL,
	BusinessObjectType int NOT NULL
);

CREATE TABLE PortalBusinessObjectDetails (
	BusinessObjectsDetailsId serial PRIMARY KEY,
	BusinessObjectId uuid NOT NULL REFERENCES PortalBusinessObjectsStore,
	BusinessObjectPropertyName text NOT NULL,
	BusinessObjectPropertyValue text NOT NULL,
	BusinessObjectType int NOT NULL
);

-- GetPaged of the SQL providers (004): the rows of the table whose row type p_row has, filtered by
-- p_where and sorted by p_order_by (SQL text; null or empty: none), page p_page_index of
-- p_page_size rows (0: every row).
DROP FUNCTION IF EXISTS Portal_GetPaged(anyelement, text, text, int, int);
CREATE FUNCTION Portal_GetPaged(p_row anyelement, p_where text, p_order_by text, p_page_index int, p_page_size int)
RETURNS SETOF anyelement
LANGUAGE plpgsql AS $$
BEGIN
	-- LIMIT NULL: every row.
	RETURN QUERY EXECUTE format('SELECT * FROM %s%s%s LIMIT $1 OFFSET $2',
		pg_typeof(p_row),
		CASE WHEN coalesce(btrim(p_where), '') = '' THEN '' ELSE ' WHERE ' || p_where END,
		CASE WHEN coalesce(btrim(p_order_by), '') = '' THEN '' ELSE ' ORDER BY ' || p_order_by END)
	USING CASE WHEN p_page_size > 0 THEN p_page_size END,
		CASE WHEN p_page_size > 0 THEN greatest(coalesce(p_page_index, 0), 0)::bigint * p_page_size ELSE 0 END;
END
$$;

-- The number of rows of that table matching p_where (null or empty: all of them).
DROP FUNCTION IF EXISTS Portal_Count(anyelement, text);
CREATE FUNCTION Portal_Count(p_row anyelement, p_where text)
RETURNS int
LANGUAGE plpgsql AS $$
DECLARE
	total int;
BEGIN
	EXECUTE format('SELECT count(*)::int FROM %s%s',
		pg_typeof(p_row),
		CASE WHEN coalesce(btrim(p_where), '') = '' THEN '' ELSE ' WHERE ' || p_where END)
	INTO total;
	RETURN total;
END
$$;
