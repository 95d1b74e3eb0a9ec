-- Stand-in for SQL Server: the first data that MainWindow.SetDefaultValues (GenerateARMMunicipalDB)
-- writes, with the types and kinds of its FirstInfo/*.json and the document of FirstInfo/TEST.docx
-- (psql variables types, kinds, doc; see start.sh).
INSERT INTO DBVersion (UserName, DbVersion, oldversion) VALUES ('admin', '2.3.1.29', '2.3.1.2');
INSERT INTO ArmUser (login, password, credentional, restrictedClassificators, restrictedTerritorys)
  VALUES ('admin', 'admin', 'cd;ca;dd;ed;ld;s;ud;va;l;rd;eds;', 'Z', 'Z');
INSERT INTO Territory (code, name) VALUES ('ru00.000.000', 'TEST');
INSERT INTO Type (name) SELECT name FROM ROWS FROM (json_to_recordset(:'types') AS (name text)) WITH ORDINALITY AS t(name, n) ORDER BY n;
INSERT INTO Kind (name, typeId) SELECT name, typeId
  FROM ROWS FROM (json_to_recordset(:'kinds') AS (name text, "typeId" bigint)) WITH ORDINALITY AS k(name, typeId, n) ORDER BY n;
INSERT INTO Subject (name, kindId, territoryId) VALUES ('Глава тестового региона', 12, 1);
INSERT INTO Card (name, type, createTime, registryId, kindId) VALUES ('Тестовый документ', false, localtimestamp, gen_random_uuid(), 6);
INSERT INTO Adoption (id, number, date, subjectId) VALUES (1, '11', localtimestamp, 1);
INSERT INTO Edition (date, cardId, effectDate, fileExt, wordDocument) VALUES (localtimestamp, 1, localtimestamp, '.docx', decode(:'doc', 'base64'));
INSERT INTO State (id, deleted, isReady, serverProcessed, wasSend, isNormative, state) VALUES (1, false, false, false, false, false, 'действующий');
