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
	RETURN QUERY EXECUTE format('SELECT * FROM %s%s%s%s',
		pg_typeof(p_row),
		CASE WHEN coalesce(btrim(p_where), '') = '' THEN '' ELSE ' WHERE ' || p_where END,
		CASE WHEN coalesce(btrim(p_order_by), '') = '' THEN '' ELSE ' ORDER BY ' || p_order_by END,
		CASE WHEN coalesce(p_page_size, 0) <= 0 THEN ''
			ELSE format(' LIMIT %s OFFSET %s', p_page_size, greatest(coalesce(p_page_index, 0), 0)::bigint * p_page_size) END);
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

-- xml has no equality: a filter on the snapshot column (BusinessObjectSerializedData = @Param0,
-- the value sent as text) compares the snapshot's text.
DROP OPERATOR IF EXISTS = (xml, text);
DROP FUNCTION IF EXISTS Portal_XmlEqualsText(xml, text);
CREATE FUNCTION Portal_XmlEqualsText(p_xml xml, p_text text) RETURNS boolean
LANGUAGE sql IMMUTABLE AS 'SELECT p_xml::text = p_text';
CREATE OPERATOR = (LEFTARG = xml, RIGHTARG = text, FUNCTION = Portal_XmlEqualsText);
