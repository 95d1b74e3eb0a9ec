-- Stand-in for SQL Server: the tables of the EF model (GenerateARMMunicipalDB/DataBase)
-- in PostgreSQL types, and the T-SQL shims that the project's own SQL needs.
CREATE TABLE Type (id bigserial PRIMARY KEY, name varchar(50) NOT NULL);
CREATE TABLE Kind (id bigserial PRIMARY KEY, name text NOT NULL, typeId bigint REFERENCES Type(id));
CREATE TABLE Territory (id bigserial PRIMARY KEY, name text NOT NULL, code varchar(50) NOT NULL);
CREATE TABLE Subject (id bigserial PRIMARY KEY, name text NOT NULL, kindId bigint REFERENCES Kind(id), territoryId bigint REFERENCES Territory(id));
CREATE TABLE Report (id bigserial PRIMARY KEY, date timestamp NOT NULL, signature bytea, wordDocument bytea,
  senderName varchar(50) NOT NULL, recipientName varchar(50) NOT NULL);
CREATE TABLE Card (id bigserial PRIMARY KEY, name text NOT NULL, type boolean NOT NULL, kindId bigint REFERENCES Kind(id),
  reportId bigint REFERENCES Report(id), registryId uuid, createTime timestamp NOT NULL);
CREATE TABLE Adoption (id bigint PRIMARY KEY REFERENCES Card(id), number varchar(50) NOT NULL, subjectId bigint REFERENCES Subject(id),
  date timestamp NOT NULL);
CREATE TABLE State (id bigint PRIMARY KEY REFERENCES Card(id), conform text, state text, wasSend boolean NOT NULL,
  serverProcessed boolean NOT NULL, juristicProcessing text, isNormative boolean NOT NULL, deleted boolean NOT NULL,
  isReady boolean NOT NULL);
CREATE TABLE Edition (id bigserial PRIMARY KEY, date timestamp NOT NULL, signature bytea, wordDocument bytea NOT NULL,
  cardId bigint REFERENCES Card(id), effectDate timestamp, fileExt varchar(10) NOT NULL);
CREATE TABLE Link (id bigserial PRIMARY KEY, source text NOT NULL, description text NOT NULL, editionId bigint REFERENCES Edition(id),
  typeId bigint REFERENCES Type(id));
CREATE TABLE Publication (id bigserial PRIMARY KEY, date timestamp NOT NULL, number varchar(50) NOT NULL,
  sourceId bigint REFERENCES Subject(id), cardId bigint REFERENCES Card(id));
CREATE TABLE PDF (id bigserial PRIMARY KEY, cardId bigint NOT NULL REFERENCES Card(id), pdfDocument bytea NOT NULL, signature bytea,
  date timestamp NOT NULL);
CREATE TABLE Log (id bigserial PRIMARY KEY, userId bigint NOT NULL, targetId bigint NOT NULL, targetType varchar(50) NOT NULL,
  action varchar(50) NOT NULL, date timestamp NOT NULL, description text);
CREATE TABLE ArmUser (id serial PRIMARY KEY, login varchar(50) NOT NULL, password varchar(50) NOT NULL, credentional text NOT NULL,
  fio varchar(50), dolznost varchar(50), restrictedClassificators text NOT NULL, restrictedTerritorys text NOT NULL);
CREATE TABLE StoredLink (id serial PRIMARY KEY, linkId text NOT NULL, userId int NOT NULL, linkText text NOT NULL, text text NOT NULL);
CREATE TABLE DBVersion (DbUpdateHistoryId serial PRIMARY KEY, UserName varchar(100) NOT NULL, DbVersion varchar(20) NOT NULL,
  oldversion varchar(20));

-- T-SQL shims
CREATE FUNCTION getdate() RETURNS timestamp AS $$ SELECT localtimestamp $$ LANGUAGE sql STABLE;
CREATE FUNCTION arm_bool_eq_int(boolean, integer) RETURNS boolean AS $$ SELECT $1 = ($2 <> 0) $$ LANGUAGE sql IMMUTABLE;
CREATE FUNCTION arm_bool_ne_int(boolean, integer) RETURNS boolean AS $$ SELECT $1 <> ($2 <> 0) $$ LANGUAGE sql IMMUTABLE;
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = arm_bool_eq_int, NEGATOR = <>);
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = arm_bool_ne_int, NEGATOR = =);
CREATE FUNCTION arm_bigint_like(bigint, text) RETURNS boolean AS $$ SELECT $1::text LIKE $2 $$ LANGUAGE sql IMMUTABLE;
CREATE OPERATOR ~~ (LEFTARG = bigint, RIGHTARG = text, FUNCTION = arm_bigint_like);
-- text inside a document: the pattern matched against the document's bytes as UTF-8
CREATE FUNCTION arm_bytea_like(bytea, text) RETURNS boolean AS $$ SELECT $1 LIKE convert_to($2, 'UTF8') $$ LANGUAGE sql IMMUTABLE;
CREATE OPERATOR ~~ (LEFTARG = bytea, RIGHTARG = text, FUNCTION = arm_bytea_like);
-- integer and uniqueidentifier columns against string parameters (T-SQL converts the string)
CREATE FUNCTION arm_int_eq_text(integer, text) RETURNS boolean AS $$ SELECT $1 = $2::integer $$ LANGUAGE sql IMMUTABLE;
CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = text, FUNCTION = arm_int_eq_text);
CREATE FUNCTION arm_uuid_eq_text(uuid, text) RETURNS boolean AS $$ SELECT $1 = $2::uuid $$ LANGUAGE sql IMMUTABLE;
CREATE OPERATOR = (LEFTARG = uuid, RIGHTARG = text, FUNCTION = arm_uuid_eq_text);
