-- The Home Manager database in SQLite's SQL: its tables and, in SavedQueries, the saved queries
-- that the data layer runs as stored procedures, their parameters in the order the callers add them.
-- Make a database with: sqlite3 home.db < src/HomeManager.sql
CREATE TABLE tblAssetPictures (Asset_ID INTEGER, PicturePath VARCHAR(255));
CREATE TABLE tblLocation (LocationID INTEGER PRIMARY KEY AUTOINCREMENT, Description VARCHAR(255));
CREATE TABLE tblStatus (statusID INTEGER PRIMARY KEY AUTOINCREMENT, statusDescription VARCHAR(255));
CREATE TABLE SavedQueries (QueryName VARCHAR(64) PRIMARY KEY COLLATE NOCASE, QuerySQL TEXT);
INSERT INTO SavedQueries VALUES ('qryInsertPicture', 'INSERT INTO tblAssetPictures (Asset_ID, PicturePath) VALUES (?, ?)');
INSERT INTO SavedQueries VALUES ('qryDeletePicture', 'DELETE FROM tblAssetPictures WHERE Asset_ID = ? AND PicturePath = ?');
INSERT INTO SavedQueries VALUES ('qryInsertLocation', 'INSERT INTO tblLocation (Description) VALUES (?)');
INSERT INTO SavedQueries VALUES ('qryEditLocation', 'UPDATE tblLocation SET Description = ? WHERE LocationID = ?');
INSERT INTO SavedQueries VALUES ('qryDeleteLocation', 'DELETE FROM tblLocation WHERE LocationID = ?');
INSERT INTO SavedQueries VALUES ('qryInsertStatus', 'INSERT INTO tblStatus (statusDescription) VALUES (?)');
INSERT INTO SavedQueries VALUES ('qryEditStatus', 'UPDATE tblStatus SET statusDescription = ? WHERE statusID = ?');
INSERT INTO SavedQueries VALUES ('qryDeleteStatus', 'DELETE FROM tblStatus WHERE statusID = ?');
