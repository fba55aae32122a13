-- CreateCSDatabase.sql: base schema of an ONLINEMonitoring database.
-- Run inside an existing, empty schema (no CREATE DATABASE / USE here): by DbHandler.RunMySQLCreateScriptFile
-- through MySqlScript after ChangeDatabase, or by "mariadb <schema> < CreateCSDatabase.sql".
-- This is the structure before DbHandler.UpdateDbV1_0: DbHandler.Init -> UpdateDb migrates it to V1.0 and V1.1
-- (it creates `config`, adds value.unitnam, value.chname and analysis.chname, replaces updateValue, insertValue,
-- updateAlarmDefValue, insertAlarmDefValue and creates updateConfigParam).
-- Reference data: default alarm text 1 (culture column `en`) and the user admin / admin with access level 9.

-- ---------------------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------------------

CREATE TABLE `area` (
  `AreaID` INT NOT NULL AUTO_INCREMENT,
  `name` VARCHAR(20) NOT NULL,
  `description` VARCHAR(100) NULL,
  PRIMARY KEY (`AreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE `device` (
  `deviceID` INT NOT NULL AUTO_INCREMENT,
  `ModbusID` TINYINT UNSIGNED NOT NULL,
  `AreaID` INT NOT NULL,
  `IPAddress` INT NOT NULL DEFAULT 0,
  `name` VARCHAR(20) NOT NULL,
  `description` VARCHAR(100) NULL,
  `Typ` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`deviceID`),
  KEY `device_AreaID` (`AreaID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE `value` (
  `ValueID` INT NOT NULL AUTO_INCREMENT,
  `name` VARCHAR(20) NOT NULL,
  `nr_display` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `unit` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `typ` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `pointpos` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `page` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `line` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `alarm1` BIT(1) NOT NULL DEFAULT b'0',
  `alarm1_value` FLOAT NOT NULL DEFAULT 0,
  `alarm1_typ` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `alarm1_txt` INT NOT NULL DEFAULT 1,
  `alarm1_tOn` INT UNSIGNED NOT NULL DEFAULT 0,
  `alarm1_tOff` INT UNSIGNED NOT NULL DEFAULT 0,
  `alarm2` BIT(1) NOT NULL DEFAULT b'0',
  `alarm2_value` FLOAT NOT NULL DEFAULT 0,
  `alarm2_typ` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `alarm2_txt` INT NOT NULL DEFAULT 1,
  `deviceID` INT NOT NULL,
  `alarm2_tOn` INT UNSIGNED NOT NULL DEFAULT 0,
  `alarm2_tOff` INT UNSIGNED NOT NULL DEFAULT 0,
  `channel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`ValueID`),
  KEY `value_deviceID` (`deviceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Measured values: exactly these seven columns in this order (DbHandler.PackDatabase re-inserts with SELECT *),
-- timestamp in DateTime ticks, no unique key.
CREATE TABLE `data` (
  `timestamp` BIGINT UNSIGNED NOT NULL,
  `valueID` INT NOT NULL,
  `value` FLOAT NULL,
  `isAlarm1` BIT(1) NOT NULL DEFAULT b'0',
  `isAlarm2` BIT(1) NOT NULL DEFAULT b'0',
  `minValue` FLOAT NULL,
  `maxValue` FLOAT NULL,
  KEY `data_valueID_timestamp` (`valueID`, `timestamp`),
  KEY `data_timestamp` (`timestamp`)
) ENGINE=InnoDB DEFAULT CHARSET=latin1;

-- Active alarms; alarmKind 0 = alarm 1, 1 = alarm 2.
CREATE TABLE `alarm_act` (
  `alarmID` INT NOT NULL AUTO_INCREMENT,
  `ValueID` INT NOT NULL,
  `alarmKind` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `time_set` DATETIME NOT NULL,
  `time_reset` DATETIME NULL,
  `time_quit` DATETIME NULL,
  `user` VARCHAR(45) NULL,
  PRIMARY KEY (`alarmID`),
  KEY `alarm_act_ValueID` (`ValueID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Alarm history: rows of alarm_act that are gone and acknowledged, with their alarmID.
CREATE TABLE `alarm` (
  `alarmID` INT NOT NULL,
  `ValueID` INT NOT NULL,
  `alarmKind` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `time_set` DATETIME NOT NULL,
  `time_reset` DATETIME NULL,
  `time_quit` DATETIME NULL,
  `user` VARCHAR(45) NULL,
  PRIMARY KEY (`alarmID`),
  KEY `alarm_ValueID` (`ValueID`),
  KEY `alarm_time_set` (`time_set`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Alarm texts: one column per culture (insertAlarmdefCulture / deleteAlarmdefCulture); `en` is the default culture.
CREATE TABLE `alarmdef` (
  `alarmTextID` INT NOT NULL AUTO_INCREMENT,
  `en` VARCHAR(100) NOT NULL DEFAULT '',
  PRIMARY KEY (`alarmTextID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Users; the password is stored as plain text (DbHandler.GetAccessData), access level 0..9.
CREATE TABLE `user` (
  `name` VARCHAR(45) NOT NULL,
  `password` VARCHAR(45) NOT NULL,
  `access` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `description` VARCHAR(100) NULL,
  PRIMARY KEY (`name`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE `area_user_matrix` (
  `user` VARCHAR(45) NOT NULL,
  `area` INT NOT NULL,
  PRIMARY KEY (`user`, `area`),
  KEY `area_user_matrix_area` (`area`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE `mailrecipients` (
  `RecipientID` INT NOT NULL AUTO_INCREMENT,
  `name` VARCHAR(45) NOT NULL,
  `eMailAddress` VARCHAR(100) NOT NULL,
  `alarmTextCulture` VARCHAR(10) NOT NULL DEFAULT 'en',
  PRIMARY KEY (`RecipientID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE `smsrecipients` (
  `RecipientID` INT NOT NULL AUTO_INCREMENT,
  `name` VARCHAR(45) NOT NULL,
  `phoneNumber` VARCHAR(45) NOT NULL,
  `alarmTextCulture` VARCHAR(10) NOT NULL DEFAULT 'en',
  PRIMARY KEY (`RecipientID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE `servererror` (
  `ErrorID` INT NOT NULL AUTO_INCREMENT,
  `time_set` DATETIME NOT NULL,
  `ErrorKind` SMALLINT UNSIGNED NOT NULL DEFAULT 0,
  `ErrorMessage` VARCHAR(2000) NOT NULL DEFAULT '',
  PRIMARY KEY (`ErrorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Empty template: its columns give the layout of the client's statistics table (FrmDataControl.FillStatisticData).
CREATE TABLE `statistics` (
  `Area ID` INT NULL,
  `Area Name` VARCHAR(20) NULL,
  `Device ID` INT NULL,
  `Device Name` VARCHAR(20) NULL,
  `IP Address` INT NULL,
  `Modbus ID` TINYINT UNSIGNED NULL,
  `Value ID` INT NULL,
  `Value name` VARCHAR(20) NULL,
  `unitID` TINYINT UNSIGNED NULL,
  `Avg_Value` DOUBLE NULL,
  `Min Value` FLOAT NULL,
  `ts_min` BIGINT UNSIGNED NULL,
  `Max Value` FLOAT NULL,
  `ts_max` BIGINT UNSIGNED NULL,
  `alarm1_cnt` INT NULL,
  `alarm2_cnt` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Template of the client's analysis table; DbHandler.createTableAnalysis re-creates it (UpdateDbV1_1 adds chname).
CREATE TABLE `analysis` (
  `AreaID` int(11) DEFAULT NULL,
  `AreaSortID` int(11) DEFAULT NULL,
  `AreaName` varchar(20) DEFAULT NULL,
  `DeviceID` int(11) DEFAULT NULL,
  `DeviceSortID` int(11) DEFAULT NULL,
  `DeviceName` varchar(20) DEFAULT NULL,
  `IPAddress` bigint(20) DEFAULT NULL,
  `ModbusID` tinyint(4) DEFAULT NULL,
  `channel` varchar(45) DEFAULT NULL,
  `ValueID_usage` int(11) DEFAULT NULL,
  `ValueName_usage` varchar(20) DEFAULT NULL,
  `ValueID` int(11) DEFAULT NULL,
  `ValueName` varchar(20) DEFAULT NULL,
  `unit_usage` varchar(50) DEFAULT NULL,
  `unit` varchar(50) DEFAULT NULL,
  `DUALTARIF` bit(1) DEFAULT NULL,
  `Tarif1_Start` time DEFAULT NULL,
  `Tarif1_End` time DEFAULT NULL,
  `Tarif1_PricePerUnit` float NOT NULL DEFAULT '1',
  `Tarif2_Start` time DEFAULT NULL,
  `Tarif2_End` time DEFAULT NULL,
  `Tarif2_PricePerUnit` float NOT NULL DEFAULT '1',
  `Shift` int(11) DEFAULT NULL,
  `ShiftName` varchar(50) DEFAULT NULL,
  `ValUsageStartCnt_01` float DEFAULT NULL,
  `ValUsageEndCnt_01` float DEFAULT NULL,
  `ValUsageTariff1_01` float DEFAULT NULL,
  `ValUsageTariff2_01` float DEFAULT NULL,
  `ValMin_01` float DEFAULT NULL,
  `ValMax_01` float DEFAULT NULL,
  `ValAvg_01` float DEFAULT NULL,
  `ValUsageStartCnt_02` float DEFAULT NULL,
  `ValUsageEndCnt_02` float DEFAULT NULL,
  `ValUsageTariff1_02` float DEFAULT NULL,
  `ValUsageTariff2_02` float DEFAULT NULL,
  `ValMin_02` float DEFAULT NULL,
  `ValMax_02` float DEFAULT NULL,
  `ValAvg_02` float DEFAULT NULL,
  `ValUsageStartCnt_03` float DEFAULT NULL,
  `ValUsageEndCnt_03` float DEFAULT NULL,
  `ValUsageTariff1_03` float DEFAULT NULL,
  `ValUsageTariff2_03` float DEFAULT NULL,
  `ValMin_03` float DEFAULT NULL,
  `ValMax_03` float DEFAULT NULL,
  `ValAvg_03` float DEFAULT NULL,
  `ValUsageStartCnt_04` float DEFAULT NULL,
  `ValUsageEndCnt_04` float DEFAULT NULL,
  `ValUsageTariff1_04` float DEFAULT NULL,
  `ValUsageTariff2_04` float DEFAULT NULL,
  `ValMin_04` float DEFAULT NULL,
  `ValMax_04` float DEFAULT NULL,
  `ValAvg_04` float DEFAULT NULL,
  `ValUsageStartCnt_05` float DEFAULT NULL,
  `ValUsageEndCnt_05` float DEFAULT NULL,
  `ValUsageTariff1_05` float DEFAULT NULL,
  `ValUsageTariff2_05` float DEFAULT NULL,
  `ValMin_05` float DEFAULT NULL,
  `ValMax_05` float DEFAULT NULL,
  `ValAvg_05` float DEFAULT NULL,
  `ValUsageStartCnt_06` float DEFAULT NULL,
  `ValUsageEndCnt_06` float DEFAULT NULL,
  `ValUsageTariff1_06` float DEFAULT NULL,
  `ValUsageTariff2_06` float DEFAULT NULL,
  `ValMin_06` float DEFAULT NULL,
  `ValMax_06` float DEFAULT NULL,
  `ValAvg_06` float DEFAULT NULL,
  `ValUsageStartCnt_07` float DEFAULT NULL,
  `ValUsageEndCnt_07` float DEFAULT NULL,
  `ValUsageTariff1_07` float DEFAULT NULL,
  `ValUsageTariff2_07` float DEFAULT NULL,
  `ValMin_07` float DEFAULT NULL,
  `ValMax_07` float DEFAULT NULL,
  `ValAvg_07` float DEFAULT NULL,
  `ValUsageStartCnt_08` float DEFAULT NULL,
  `ValUsageEndCnt_08` float DEFAULT NULL,
  `ValUsageTariff1_08` float DEFAULT NULL,
  `ValUsageTariff2_08` float DEFAULT NULL,
  `ValMin_08` float DEFAULT NULL,
  `ValMax_08` float DEFAULT NULL,
  `ValAvg_08` float DEFAULT NULL,
  `ValUsageStartCnt_09` float DEFAULT NULL,
  `ValUsageEndCnt_09` float DEFAULT NULL,
  `ValUsageTariff1_09` float DEFAULT NULL,
  `ValUsageTariff2_09` float DEFAULT NULL,
  `ValMin_09` float DEFAULT NULL,
  `ValMax_09` float DEFAULT NULL,
  `ValAvg_09` float DEFAULT NULL,
  `ValUsageStartCnt_10` float DEFAULT NULL,
  `ValUsageEndCnt_10` float DEFAULT NULL,
  `ValUsageTariff1_10` float DEFAULT NULL,
  `ValUsageTariff2_10` float DEFAULT NULL,
  `ValMin_10` float DEFAULT NULL,
  `ValMax_10` float DEFAULT NULL,
  `ValAvg_10` float DEFAULT NULL,
  `ValUsageStartCnt_11` float DEFAULT NULL,
  `ValUsageEndCnt_11` float DEFAULT NULL,
  `ValUsageTariff1_11` float DEFAULT NULL,
  `ValUsageTariff2_11` float DEFAULT NULL,
  `ValMin_11` float DEFAULT NULL,
  `ValMax_11` float DEFAULT NULL,
  `ValAvg_11` float DEFAULT NULL,
  `ValUsageStartCnt_12` float DEFAULT NULL,
  `ValUsageEndCnt_12` float DEFAULT NULL,
  `ValUsageTariff1_12` float DEFAULT NULL,
  `ValUsageTariff2_12` float DEFAULT NULL,
  `ValMin_12` float DEFAULT NULL,
  `ValMax_12` float DEFAULT NULL,
  `ValAvg_12` float DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------------------------
-- Views (DbHandler.GetSchemas counts them; UpdateDbV1_0 skips exactly these names)
-- ---------------------------------------------------------------------------------------------------------

CREATE VIEW `alarmact_view` AS
  SELECT `alarm_act`.`alarmID`, `alarm_act`.`time_set`, `alarm_act`.`time_reset`, `alarm_act`.`time_quit`, `alarm_act`.`user`,
         `alarm_act`.`alarmKind`, `area`.`name` AS `areaName`, `device`.`name` AS `deviceName`, `device`.`ModbusID`,
         `value`.`ValueID`, `value`.`name` AS `valueName`, `alarmdef`.`en` AS `alarmText`
  FROM `alarm_act`
  JOIN `value` ON `value`.`ValueID` = `alarm_act`.`ValueID`
  JOIN `device` ON `device`.`deviceID` = `value`.`deviceID`
  JOIN `area` ON `area`.`AreaID` = `device`.`AreaID`
  JOIN `alarmdef` ON `alarmdef`.`alarmTextID` = IF(`alarm_act`.`alarmKind` = 1, `value`.`alarm2_txt`, `value`.`alarm1_txt`);

CREATE VIEW `alarmview` AS
  SELECT `alarm`.`alarmID`, `alarm`.`time_set`, `alarm`.`time_reset`, `alarm`.`time_quit`, `alarm`.`user`,
         `alarm`.`alarmKind`, `area`.`name` AS `areaName`, `device`.`name` AS `deviceName`, `device`.`ModbusID`,
         `value`.`ValueID`, `value`.`name` AS `valueName`, `alarmdef`.`en` AS `alarmText`
  FROM `alarm`
  JOIN `value` ON `value`.`ValueID` = `alarm`.`ValueID`
  JOIN `device` ON `device`.`deviceID` = `value`.`deviceID`
  JOIN `area` ON `area`.`AreaID` = `device`.`AreaID`
  JOIN `alarmdef` ON `alarmdef`.`alarmTextID` = IF(`alarm`.`alarmKind` = 1, `value`.`alarm2_txt`, `value`.`alarm1_txt`);

CREATE VIEW `user_area` AS
  SELECT `user`.`name` AS `userName`, `user`.`access`, `user`.`description` AS `userDescription`,
         `area`.`AreaID`, `area`.`name` AS `areaName`
  FROM `user`
  JOIN `area_user_matrix` ON `area_user_matrix`.`user` = `user`.`name`
  JOIN `area` ON `area`.`AreaID` = `area_user_matrix`.`area`;

-- ---------------------------------------------------------------------------------------------------------
-- Reference data
-- ---------------------------------------------------------------------------------------------------------

INSERT INTO `alarmdef` (`alarmTextID`, `en`) VALUES (1, 'Alarm');
INSERT INTO `user` (`name`, `password`, `access`, `description`) VALUES ('admin', 'admin', 9, 'Administrator');

-- ---------------------------------------------------------------------------------------------------------
-- Procedures (DbHandler calls them with CALL; only the order and number of the parameters matter)
-- ---------------------------------------------------------------------------------------------------------

DELIMITER $$

-- users, areas (groups), devices ---------------------------------------------------------------------------

CREATE PROCEDURE `insertUser`(IN strName VARCHAR(45), IN strPassword VARCHAR(45), IN iAccess INT, IN strDescription VARCHAR(100))
BEGIN
  INSERT INTO `user` (`name`, `password`, `access`, `description`) VALUES (strName, strPassword, iAccess, strDescription);
END$$

CREATE PROCEDURE `updateUser`(IN strName VARCHAR(45), IN strPassword VARCHAR(45), IN iAccess INT, IN strDescription VARCHAR(100))
BEGIN
  UPDATE `user` SET `password` = strPassword, `access` = iAccess, `description` = strDescription WHERE `name` = strName;
END$$

CREATE PROCEDURE `deleteUser`(IN strName VARCHAR(45))
BEGIN
  DELETE FROM `area_user_matrix` WHERE `user` = strName;
  DELETE FROM `user` WHERE `name` = strName;
END$$

CREATE PROCEDURE `insertGroup`(IN strName VARCHAR(20), IN strDescription VARCHAR(100))
BEGIN
  INSERT INTO `area` (`name`, `description`) VALUES (strName, strDescription);
END$$

CREATE PROCEDURE `insertArea`(IN strName VARCHAR(20), IN strDescription VARCHAR(100), OUT iAreaID INT)
BEGIN
  INSERT INTO `area` (`name`, `description`) VALUES (strName, strDescription);
  SET iAreaID = LAST_INSERT_ID();
END$$

CREATE PROCEDURE `updateArea`(IN iAreaID INT, IN strName VARCHAR(20), IN strDescription VARCHAR(100))
BEGIN
  UPDATE `area` SET `name` = strName, `description` = strDescription WHERE `AreaID` = iAreaID;
END$$

-- Deletes the area with its devices, their values, data and alarms, and its user assignments.
CREATE PROCEDURE `deleteArea`(IN iAreaID INT)
BEGIN
  DELETE FROM `data` WHERE `valueID` IN
    (SELECT `value`.`ValueID` FROM `value` JOIN `device` ON `device`.`deviceID` = `value`.`deviceID` WHERE `device`.`AreaID` = iAreaID);
  DELETE FROM `alarm_act` WHERE `ValueID` IN
    (SELECT `value`.`ValueID` FROM `value` JOIN `device` ON `device`.`deviceID` = `value`.`deviceID` WHERE `device`.`AreaID` = iAreaID);
  DELETE FROM `alarm` WHERE `ValueID` IN
    (SELECT `value`.`ValueID` FROM `value` JOIN `device` ON `device`.`deviceID` = `value`.`deviceID` WHERE `device`.`AreaID` = iAreaID);
  DELETE FROM `value` WHERE `deviceID` IN (SELECT `deviceID` FROM `device` WHERE `AreaID` = iAreaID);
  DELETE FROM `device` WHERE `AreaID` = iAreaID;
  DELETE FROM `area_user_matrix` WHERE `area` = iAreaID;
  DELETE FROM `area` WHERE `AreaID` = iAreaID;
END$$

CREATE PROCEDURE `insertAreaUser`(IN iAreaID INT, IN strUser VARCHAR(45))
BEGIN
  INSERT INTO `area_user_matrix` (`user`, `area`) VALUES (strUser, iAreaID);
END$$

CREATE PROCEDURE `deleteAreaUser`(IN iAreaID INT, IN strUser VARCHAR(45))
BEGIN
  DELETE FROM `area_user_matrix` WHERE `area` = iAreaID AND `user` = strUser;
END$$

CREATE PROCEDURE `insertDevice`(IN u8ModbusID TINYINT UNSIGNED, IN iAreaID INT, IN iIPAddress INT, IN strName VARCHAR(20),
  IN strDescription VARCHAR(100), IN u8Typ TINYINT UNSIGNED, OUT iDeviceID INT)
BEGIN
  INSERT INTO `device` (`ModbusID`, `AreaID`, `IPAddress`, `name`, `description`, `Typ`)
    VALUES (u8ModbusID, iAreaID, iIPAddress, strName, strDescription, u8Typ);
  SET iDeviceID = LAST_INSERT_ID();
END$$

CREATE PROCEDURE `updatedevice`(IN iDeviceID INT, IN u8ModbusID TINYINT UNSIGNED, IN iAreaID INT, IN iIPAddress INT,
  IN strName VARCHAR(20), IN strDescription VARCHAR(100), IN u8Typ TINYINT UNSIGNED)
BEGIN
  UPDATE `device` SET `ModbusID` = u8ModbusID, `AreaID` = iAreaID, `IPAddress` = iIPAddress, `name` = strName,
    `description` = strDescription, `Typ` = u8Typ
  WHERE `deviceID` = iDeviceID;
END$$

-- Deletes the device with its values, their data and alarms.
CREATE PROCEDURE `deletedevice`(IN iDeviceID INT)
BEGIN
  DELETE FROM `data` WHERE `valueID` IN (SELECT `ValueID` FROM `value` WHERE `deviceID` = iDeviceID);
  DELETE FROM `alarm_act` WHERE `ValueID` IN (SELECT `ValueID` FROM `value` WHERE `deviceID` = iDeviceID);
  DELETE FROM `alarm` WHERE `ValueID` IN (SELECT `ValueID` FROM `value` WHERE `deviceID` = iDeviceID);
  DELETE FROM `value` WHERE `deviceID` = iDeviceID;
  DELETE FROM `device` WHERE `deviceID` = iDeviceID;
END$$

-- values ---------------------------------------------------------------------------------------------------

-- Before V1.0: no unitnam, no chname (UpdateDbV1_0 and UpdateDbV1_1 replace updateValue and insertValue).
CREATE PROCEDURE `updateValue`(in ValueID INT, in name VARCHAR(20),
  in nr_display TINYINT UNSIGNED, in unit TINYINT UNSIGNED, in typ TINYINT UNSIGNED, in pointpos TINYINT UNSIGNED,
  in line TINYINT UNSIGNED, in page TINYINT UNSIGNED, in alarm1 BIT, in alarm1_value FLOAT, in alarm1_typ TINYINT UNSIGNED,
  in alarm1_txt INT, in alarm1_tOn INT UNSIGNED, in alarm1_tOff INT UNSIGNED, in alarm2 BIT, in alarm2_value FLOAT, in alarm2_typ TINYINT UNSIGNED,
  in alarm2_txt INT, in deviceID INT, in alarm2_tOn INT UNSIGNED, in alarm2_tOff INT UNSIGNED, in channel TINYINT UNSIGNED)
BEGIN
  UPDATE `value`
  SET `value`.`name` = name, `value`.`nr_display` = nr_display, `value`.`unit` = unit,
    `value`.`typ` = typ, `value`.`pointpos` = pointpos, `value`.`page` = page, `value`.`line` = line, `value`.`alarm1` = alarm1,
    `value`.`alarm1_value` = alarm1_value, `value`.`alarm1_typ` = alarm1_typ, `value`.`alarm1_txt` = alarm1_txt,
    `value`.`alarm1_tOn` = alarm1_tOn, `value`.`alarm1_tOff` = alarm1_tOff,
    `value`.`alarm2` = alarm2, `value`.`alarm2_value` = alarm2_value, `value`.`alarm2_typ` = alarm2_typ,
    `value`.`alarm2_txt` = alarm2_txt, `value`.`deviceID` = deviceID,
    `value`.`alarm2_tOn` = alarm2_tOn, `value`.`alarm2_tOff` = alarm2_tOff,
    `value`.`channel` = channel
  WHERE `value`.`ValueID` = ValueID;
END$$

CREATE PROCEDURE `insertValue`(in name varchar(20), in nr_display TINYINT UNSIGNED,
  in unit TINYINT UNSIGNED, in typ TINYINT UNSIGNED, in pointpos TINYINT UNSIGNED, in line TINYINT UNSIGNED, in page TINYINT UNSIGNED, in alarm1 BIT,
  in alarm1_value FLOAT, in alarm1_typ TINYINT UNSIGNED, in alarm1_txt INT, in alarm1_tOn INT UNSIGNED, in alarm1_tOff INT UNSIGNED, in alarm2 BIT,
  in alarm2_value FLOAT, in alarm2_typ TINYINT UNSIGNED, in alarm2_txt INT, in deviceID INT, in alarm2_tOn INT UNSIGNED, in alarm2_tOff INT UNSIGNED,
  in channel TINYINT UNSIGNED, out ValueID INT)
BEGIN
  INSERT INTO `value` (
    `name`, `nr_display`, `unit`, `typ`, `pointpos`, `page`, `line`, `alarm1`, `alarm1_value`, `alarm1_typ`, `alarm1_txt`, `alarm1_tOn`, `alarm1_tOff`,
    `alarm2`, `alarm2_value`, `alarm2_typ`, `alarm2_txt`, `deviceID`, `alarm2_tOn`, `alarm2_tOff`, `channel`)
  VALUES (name, nr_display, unit, typ, pointpos, page, line, alarm1, alarm1_value, alarm1_typ, alarm1_txt, alarm1_tOn, alarm1_tOff, alarm2, alarm2_value,
    alarm2_typ, alarm2_txt, deviceID, alarm2_tOn, alarm2_tOff, channel);
  SELECT LAST_INSERT_ID() INTO ValueID;
END$$

CREATE PROCEDURE `updateValueAlarms`(IN iValueID INT,
  IN xAlarm1 BIT, IN fAlarm1Value FLOAT, IN u8Alarm1Typ TINYINT UNSIGNED, IN iAlarm1Txt INT, IN iAlarm1TOn INT UNSIGNED, IN iAlarm1TOff INT UNSIGNED,
  IN xAlarm2 BIT, IN fAlarm2Value FLOAT, IN u8Alarm2Typ TINYINT UNSIGNED, IN iAlarm2Txt INT, IN iAlarm2TOn INT UNSIGNED, IN iAlarm2TOff INT UNSIGNED)
BEGIN
  UPDATE `value`
  SET `alarm1` = xAlarm1, `alarm1_value` = fAlarm1Value, `alarm1_typ` = u8Alarm1Typ, `alarm1_txt` = iAlarm1Txt,
    `alarm1_tOn` = iAlarm1TOn, `alarm1_tOff` = iAlarm1TOff,
    `alarm2` = xAlarm2, `alarm2_value` = fAlarm2Value, `alarm2_typ` = u8Alarm2Typ, `alarm2_txt` = iAlarm2Txt,
    `alarm2_tOn` = iAlarm2TOn, `alarm2_tOff` = iAlarm2TOff
  WHERE `ValueID` = iValueID;
END$$

-- Deletes the value with its data and alarms.
CREATE PROCEDURE `deleteValue`(IN iValueID INT)
BEGIN
  DELETE FROM `data` WHERE `valueID` = iValueID;
  DELETE FROM `alarm_act` WHERE `ValueID` = iValueID;
  DELETE FROM `alarm` WHERE `ValueID` = iValueID;
  DELETE FROM `value` WHERE `ValueID` = iValueID;
END$$

-- measured data --------------------------------------------------------------------------------------------

CREATE PROCEDURE `insertPoint`(IN i64Timestamp BIGINT UNSIGNED, IN iValueID INT, IN fValue FLOAT, IN fMinValue FLOAT, IN fMaxValue FLOAT,
  IN xIsAlarm1 BIT, IN xIsAlarm2 BIT)
BEGIN
  INSERT INTO `data` (`timestamp`, `valueID`, `value`, `isAlarm1`, `isAlarm2`, `minValue`, `maxValue`)
    VALUES (i64Timestamp, iValueID, fValue, xIsAlarm1, xIsAlarm2, fMinValue, fMaxValue);
END$$

-- Deletes all data older than the given time (ticks).
CREATE PROCEDURE `deleteDataRange`(IN i64RangeEnd BIGINT UNSIGNED)
BEGIN
  DELETE FROM `data` WHERE `timestamp` < i64RangeEnd;
END$$

-- alarms ---------------------------------------------------------------------------------------------------

-- Opens an alarm; the new alarmID is unique in alarm_act and alarm (updateAlarmMove keeps it).
CREATE PROCEDURE `insertAlarm_act`(IN iValueID INT, IN u8AlarmKind TINYINT UNSIGNED, IN dtTimeSet DATETIME, OUT iAlarmID INT)
BEGIN
  SELECT GREATEST(IFNULL((SELECT MAX(`alarmID`) FROM `alarm_act`), 0), IFNULL((SELECT MAX(`alarmID`) FROM `alarm`), 0)) + 1 INTO iAlarmID;
  INSERT INTO `alarm_act` (`alarmID`, `ValueID`, `alarmKind`, `time_set`) VALUES (iAlarmID, iValueID, u8AlarmKind, dtTimeSet);
END$$

-- The alarm condition has gone.
CREATE PROCEDURE `updateAlarm_actGone`(IN iAlarmID INT, IN dtTimeReset DATETIME)
BEGIN
  UPDATE `alarm_act` SET `time_reset` = dtTimeReset WHERE `alarmID` = iAlarmID;
END$$

-- The operator has acknowledged the alarm.
CREATE PROCEDURE `updateAlarm_actReceipted`(IN iAlarmID INT, IN dtTimeQuit DATETIME, IN strUser VARCHAR(45))
BEGIN
  UPDATE `alarm_act` SET `time_quit` = dtTimeQuit, `user` = strUser WHERE `alarmID` = iAlarmID;
END$$

-- Moves the alarms that are gone and acknowledged into the history.
CREATE PROCEDURE `updateAlarmMove`()
BEGIN
  INSERT INTO `alarm` (`alarmID`, `ValueID`, `alarmKind`, `time_set`, `time_reset`, `time_quit`, `user`)
    SELECT `alarmID`, `ValueID`, `alarmKind`, `time_set`, `time_reset`, `time_quit`, `user` FROM `alarm_act`
    WHERE `time_reset` IS NOT NULL AND `time_quit` IS NOT NULL;
  DELETE FROM `alarm_act` WHERE `time_reset` IS NOT NULL AND `time_quit` IS NOT NULL;
END$$

-- Removes all alarm events the operator has acknowledged (server start).
CREATE PROCEDURE `deleteAlarmAct`()
BEGIN
  DELETE FROM `alarm_act` WHERE `time_quit` IS NOT NULL;
END$$

-- alarm texts ----------------------------------------------------------------------------------------------

-- Before V1.0 (UpdateDbV1_0 drops and re-creates it): sets the text of one culture.
CREATE PROCEDURE `updateAlarmDefValue`(IN ID INT, IN culture VARCHAR(10), IN inserttext VARCHAR(100))
BEGIN
  SET @strAlarmdefStatement = CONCAT('UPDATE `alarmdef` SET `', REPLACE(culture, '`', '``'), '` = ? WHERE `alarmTextID` = ?');
  SET @strAlarmdefText = inserttext;
  SET @iAlarmdefID = ID;
  PREPARE stmtAlarmdef FROM @strAlarmdefStatement;
  EXECUTE stmtAlarmdef USING @strAlarmdefText, @iAlarmdefID;
  DEALLOCATE PREPARE stmtAlarmdef;
END$$

-- Before V1.0 (UpdateDbV1_0 drops and re-creates it): inserts a text with a given ID.
CREATE PROCEDURE `insertAlarmDefValue`(IN ID INT, IN culture VARCHAR(10), IN inserttext VARCHAR(100))
BEGIN
  SET @strAlarmdefStatement = CONCAT('INSERT INTO `alarmdef` (`alarmTextID`, `', REPLACE(culture, '`', '``'), '`) VALUES (?, ?)');
  SET @strAlarmdefText = inserttext;
  SET @iAlarmdefID = ID;
  PREPARE stmtAlarmdef FROM @strAlarmdefStatement;
  EXECUTE stmtAlarmdef USING @iAlarmdefID, @strAlarmdefText;
  DEALLOCATE PREPARE stmtAlarmdef;
END$$

-- New alarm text with its text in one culture (the other cultures start empty).
CREATE PROCEDURE `insertalarmdef`(IN strCulture VARCHAR(10), IN strText VARCHAR(100))
BEGIN
  SET @strAlarmdefStatement = CONCAT('INSERT INTO `alarmdef` (`', REPLACE(strCulture, '`', '``'), '`) VALUES (?)');
  SET @strAlarmdefText = strText;
  PREPARE stmtAlarmdef FROM @strAlarmdefStatement;
  EXECUTE stmtAlarmdef USING @strAlarmdefText;
  DEALLOCATE PREPARE stmtAlarmdef;
END$$

-- Deletes an alarm text in all cultures; values using it fall back to the default text 1.
CREATE PROCEDURE `deleteAlarmdef`(IN iAlarmTextID INT)
BEGIN
  UPDATE `value` SET `alarm1_txt` = 1 WHERE `alarm1_txt` = iAlarmTextID;
  UPDATE `value` SET `alarm2_txt` = 1 WHERE `alarm2_txt` = iAlarmTextID;
  DELETE FROM `alarmdef` WHERE `alarmTextID` = iAlarmTextID;
END$$

-- Adds a culture: a text column named after it (existing texts start empty).
CREATE PROCEDURE `insertAlarmdefCulture`(IN strCulture VARCHAR(10))
BEGIN
  SET @strAlarmdefStatement = CONCAT('ALTER TABLE `alarmdef` ADD COLUMN `', REPLACE(strCulture, '`', '``'), '` VARCHAR(100) NOT NULL DEFAULT ''''');
  PREPARE stmtAlarmdef FROM @strAlarmdefStatement;
  EXECUTE stmtAlarmdef;
  DEALLOCATE PREPARE stmtAlarmdef;
END$$

-- Removes a culture column.
CREATE PROCEDURE `deleteAlarmdefCulture`(IN strCulture VARCHAR(10))
BEGIN
  SET @strAlarmdefStatement = CONCAT('ALTER TABLE `alarmdef` DROP COLUMN `', REPLACE(strCulture, '`', '``'), '`');
  PREPARE stmtAlarmdef FROM @strAlarmdefStatement;
  EXECUTE stmtAlarmdef;
  DEALLOCATE PREPARE stmtAlarmdef;
END$$

-- mail and SMS recipients ----------------------------------------------------------------------------------

CREATE PROCEDURE `insertMailRecipients`(IN strName VARCHAR(45), IN strEMailAddress VARCHAR(100), IN strCulture VARCHAR(10))
BEGIN
  INSERT INTO `mailrecipients` (`name`, `eMailAddress`, `alarmTextCulture`) VALUES (strName, strEMailAddress, strCulture);
END$$

CREATE PROCEDURE `updateMailRecipients`(IN strName VARCHAR(45), IN strEMailAddress VARCHAR(100), IN strCulture VARCHAR(10), IN iRecipientID INT)
BEGIN
  UPDATE `mailrecipients` SET `name` = strName, `eMailAddress` = strEMailAddress, `alarmTextCulture` = strCulture
  WHERE `RecipientID` = iRecipientID;
END$$

CREATE PROCEDURE `deleteMailRecipients`(IN iRecipientID INT)
BEGIN
  DELETE FROM `mailrecipients` WHERE `RecipientID` = iRecipientID;
END$$

CREATE PROCEDURE `insertSMSRecipients`(IN strName VARCHAR(45), IN strPhoneNumber VARCHAR(45), IN strCulture VARCHAR(10))
BEGIN
  INSERT INTO `smsrecipients` (`name`, `phoneNumber`, `alarmTextCulture`) VALUES (strName, strPhoneNumber, strCulture);
END$$

CREATE PROCEDURE `updateSmsRecipients`(IN strName VARCHAR(45), IN strPhoneNumber VARCHAR(45), IN strCulture VARCHAR(10), IN iRecipientID INT)
BEGIN
  UPDATE `smsrecipients` SET `name` = strName, `phoneNumber` = strPhoneNumber, `alarmTextCulture` = strCulture
  WHERE `RecipientID` = iRecipientID;
END$$

CREATE PROCEDURE `deleteSMSRecipients`(IN iRecipientID INT)
BEGIN
  DELETE FROM `smsrecipients` WHERE `RecipientID` = iRecipientID;
END$$

-- server errors --------------------------------------------------------------------------------------------

CREATE PROCEDURE `insertServerError`(IN dtTimeSet DATETIME, IN u16ErrorKind SMALLINT UNSIGNED, IN strErrorMessage VARCHAR(2000))
BEGIN
  INSERT INTO `servererror` (`time_set`, `ErrorKind`, `ErrorMessage`) VALUES (dtTimeSet, u16ErrorKind, strErrorMessage);
END$$

-- Removes old entries: keeps the newest 1000.
CREATE PROCEDURE `deleteServerError`()
BEGIN
  DECLARE iLastOldID INT;
  SELECT MAX(`ErrorID`) - 1000 INTO iLastOldID FROM `servererror`;
  DELETE FROM `servererror` WHERE `ErrorID` <= iLastOldID;
END$$

DELIMITER ;
