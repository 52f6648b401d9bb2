-- The local atlas database (DB/ZENTANOR.Atlas.db under the install folder) that SqlHelper reads:
-- the atlases, wall materials, cushion layers and the construction practices of each category
-- that the decoration settings offer. ZENTANOR.Atlas.db is made from this script
-- (sqlite3 ZENTANOR.Atlas.db < ZENTANOR.Atlas.sql).
CREATE TABLE ATLAS (ID INTEGER PRIMARY KEY, Name TEXT NOT NULL);
CREATE TABLE WALLMATERIAL (MATERIALID INTEGER PRIMARY KEY, MATERIALNAME TEXT NOT NULL);
CREATE TABLE DianCeng (DianCengID INTEGER PRIMARY KEY, DianCengName TEXT NOT NULL);
CREATE TABLE PRACTISECATEGORY (CATEGORYID INTEGER PRIMARY KEY, CATEGORYNAME TEXT NOT NULL);
-- ID is the atlas the practice belongs to.
CREATE TABLE PRACTISE (PractiseID INTEGER PRIMARY KEY, PRACTISENAME TEXT NOT NULL, ID INTEGER NOT NULL,
    MATERIALID INTEGER, GROUPNAME TEXT, DianCengID INTEGER, CATEGORYID INTEGER NOT NULL);

INSERT INTO ATLAS VALUES (1, '工程做法');
INSERT INTO WALLMATERIAL VALUES (1, '砌块');
INSERT INTO DianCeng VALUES (1, '素土夯实');
INSERT INTO PRACTISECATEGORY VALUES (1, '墙面作法'), (2, '墙裙作法'), (3, '踢脚作法'), (4, '顶棚作法'),
    (5, '地面作法'), (6, '楼面作法'), (7, '台阶作法'), (8, '坡道作法'), (9, '散水作法'), (10, '外墙面作法'),
    (11, '外墙保温作法');
INSERT INTO PRACTISE VALUES (1, '内墙1', 1, 1, '常用', 1, 1), (2, '墙裙1', 1, 1, '常用', 1, 2),
    (3, '踢1', 1, 1, '常用', 1, 3), (4, '顶1', 1, 1, '常用', 1, 4), (5, '地1', 1, 1, '常用', 1, 5),
    (6, '楼1', 1, 1, '常用', 1, 6), (7, '台阶1', 1, 1, '常用', 1, 7), (8, '坡道1', 1, 1, '常用', 1, 8),
    (9, '散水1', 1, 1, '常用', 1, 9), (10, '外墙1', 1, 1, '常用', 1, 10), (11, '外保温1', 1, 1, '常用', 1, 11);
