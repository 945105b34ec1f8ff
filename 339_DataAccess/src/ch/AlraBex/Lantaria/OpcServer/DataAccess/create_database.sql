CREATE TABLE `version_info` (
  `id` INTEGER NOT NULL PRIMARY KEY,
  `major` INT NOT NULL,
  `minor` INT NOT NULL,
  `update_date` TEXT NOT NULL
);

CREATE TABLE `configuration` (
  `revision` INTEGER NOT NULL PRIMARY KEY,
  `data` BLOB NOT NULL,
  `configuration_time_date_tics` INTEGER NOT NULL
);
