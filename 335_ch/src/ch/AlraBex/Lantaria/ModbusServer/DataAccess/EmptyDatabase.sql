CREATE TABLE VersionInfo (
  Major INT NOT NULL,
  Minor INT NOT NULL,
  VersionDateTime DATETIME NOT NULL
);

CREATE TABLE Configurations (
  Revision INTEGER NOT NULL PRIMARY KEY,
  Configuration BLOB NOT NULL,
  UtcDateTime INTEGER NOT NULL
);
