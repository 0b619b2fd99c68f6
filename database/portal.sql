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
