-- appConnection: the schema of the remote (central) and of the local (station) database; both hold the same.
-- Tables keep their data when this file is loaded again; the procedures are replaced.
-- An agent is one record of the line: type 7 a production record (with its EP3 or EP4 checklist, or none yet),
-- type 3 a user. id_operation is the operation still to be synchronized: 0 once synchronized.

CREATE TABLE IF NOT EXISTS tb_agent (
  id_agent INT NOT NULL PRIMARY KEY,
  id_tp_agent SMALLINT NOT NULL,
  flag_active TINYINT(1) NOT NULL DEFAULT 1,
  date_time DATETIME NOT NULL,
  id_operation SMALLINT NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tb_users (
  id_agent INT NOT NULL PRIMARY KEY,
  full_name VARCHAR(80) NOT NULL,
  login VARCHAR(40) NOT NULL UNIQUE,
  password CHAR(40) NOT NULL,
  privilege_fe INT NOT NULL DEFAULT 0,
  privilege_db INT NOT NULL DEFAULT 0,
  gender VARCHAR(1),
  register_date DATETIME,
  active TINYINT(1) NOT NULL DEFAULT 1,
  insert_date_time DATETIME
);

-- Date of this side's last synchronism: one row.
CREATE TABLE IF NOT EXISTS tb_synchronism (
  id TINYINT NOT NULL PRIMARY KEY,
  update_date_time DATETIME NOT NULL
);
INSERT IGNORE INTO tb_synchronism (id, update_date_time) VALUES (1, NOW());

CREATE TABLE IF NOT EXISTS tb_checklist_ep3 (
  id_agent INT NOT NULL PRIMARY KEY,
  id_user INT NOT NULL,
  NumeroSerie INT,
  OrderPR SMALLINT,
  DataCalibracao DATETIME,
  DataNascimento DATETIME,
  VersaoHardware DECIMAL(6,2),
  VersaoFirmware DECIMAL(6,2),
  TipoEquipamento SMALLINT,
  TipoProduto SMALLINT,
  TipoTeste SMALLINT,
  pr_burning_time SMALLINT,
  pr_button1 TINYINT,
  pr_button2 TINYINT,
  pr_button3 TINYINT,
  pr_button4 TINYINT,
  pr_relay1_na TINYINT,
  pr_relay2_na TINYINT,
  pr_relay3_na TINYINT,
  pr_relay1_nf TINYINT,
  pr_relay2_nf TINYINT,
  pr_relay3_nf TINYINT,
  pr_sensor1_test000_calibration TINYINT,
  pr_sensor2_test000_calibration TINYINT,
  pr_sensor3_test000_calibration TINYINT,
  pr_sensor1_test200_calibration TINYINT,
  pr_sensor2_test200_calibration TINYINT,
  pr_sensor3_test200_calibration TINYINT,
  pr_sensor1_value000_calibration INT,
  pr_sensor2_value000_calibration INT,
  pr_sensor3_value000_calibration INT,
  pr_sensor1_value200_calibration INT,
  pr_sensor2_value200_calibration INT,
  pr_sensor3_value200_calibration INT,
  pr_sensor1_test000 TINYINT,
  pr_sensor2_test000 TINYINT,
  pr_sensor3_test000 TINYINT,
  pr_sensor1_test070 TINYINT,
  pr_sensor2_test070 TINYINT,
  pr_sensor3_test070 TINYINT,
  pr_sensor1_test170 TINYINT,
  pr_sensor2_test170 TINYINT,
  pr_sensor3_test170 TINYINT,
  pr_sensor1_test200 TINYINT,
  pr_sensor2_test200 TINYINT,
  pr_sensor3_test200 TINYINT,
  pr_sensor1_value000 INT,
  pr_sensor2_value000 INT,
  pr_sensor3_value000 INT,
  pr_sensor1_value070 INT,
  pr_sensor2_value070 INT,
  pr_sensor3_value070 INT,
  pr_sensor1_value170 INT,
  pr_sensor2_value170 INT,
  pr_sensor3_value170 INT,
  pr_sensor1_value200 INT,
  pr_sensor2_value200 INT,
  pr_sensor3_value200 INT,
  pr_leds_test TINYINT,
  pr_display0_test TINYINT,
  pr_display1_test TINYINT,
  pr_display2_test TINYINT,
  pr_leds_value VARCHAR(40),
  pr_display0_value VARCHAR(40),
  pr_display1_value VARCHAR(40),
  pr_display2_value VARCHAR(40),
  CodigoProduto VARCHAR(40),
  RelatorioGravado TINYINT,
  AdjustedValues TINYINT,
  InsertDateTime DATETIME
);

CREATE TABLE IF NOT EXISTS tb_checklist_ep4 (
  id_agent INT NOT NULL PRIMARY KEY,
  id_user INT NOT NULL,
  NumeroSerie INT,
  OrderPR SMALLINT,
  DataCalibracao DATETIME,
  DataNascimento DATETIME,
  VersaoHardware DECIMAL(6,2),
  VersaoFirmware DECIMAL(6,2),
  TipoEquipamento SMALLINT,
  TipoProduto SMALLINT,
  TipoTeste SMALLINT,
  pr_burning_time SMALLINT,
  pr_button1 TINYINT,
  pr_button2 TINYINT,
  pr_button3 TINYINT,
  pr_button4 TINYINT,
  pr_relay1_na TINYINT,
  pr_relay2_na TINYINT,
  pr_relay3_na TINYINT,
  pr_relay4_na TINYINT,
  pr_relay1_nf TINYINT,
  pr_relay2_nf TINYINT,
  pr_relay3_nf TINYINT,
  pr_relay4_nf TINYINT,
  pr_current_00ma TINYINT,
  pr_current_04ma TINYINT,
  pr_current_10ma TINYINT,
  pr_current_20ma TINYINT,
  pr_current_adma TINYINT,
  pr_output_00ma INT,
  pr_output_04ma INT,
  pr_output_10ma INT,
  pr_output_20ma INT,
  pr_output_adma INT,
  pr_sensor1_test000_calibration TINYINT,
  pr_sensor2_test000_calibration TINYINT,
  pr_sensor3_test000_calibration TINYINT,
  pr_sensor4_test000_calibration TINYINT,
  pr_sensor1_test200_calibration TINYINT,
  pr_sensor2_test200_calibration TINYINT,
  pr_sensor3_test200_calibration TINYINT,
  pr_sensor4_test200_calibration TINYINT,
  pr_sensor1_value000_calibration INT,
  pr_sensor2_value000_calibration INT,
  pr_sensor3_value000_calibration INT,
  pr_sensor4_value000_calibration INT,
  pr_sensor1_value200_calibration INT,
  pr_sensor2_value200_calibration INT,
  pr_sensor3_value200_calibration INT,
  pr_sensor4_value200_calibration INT,
  pr_sensor1_test000 TINYINT,
  pr_sensor2_test000 TINYINT,
  pr_sensor3_test000 TINYINT,
  pr_sensor4_test000 TINYINT,
  pr_sensor1_test070 TINYINT,
  pr_sensor2_test070 TINYINT,
  pr_sensor3_test070 TINYINT,
  pr_sensor4_test070 TINYINT,
  pr_sensor1_test170 TINYINT,
  pr_sensor2_test170 TINYINT,
  pr_sensor3_test170 TINYINT,
  pr_sensor4_test170 TINYINT,
  pr_sensor1_test200 TINYINT,
  pr_sensor2_test200 TINYINT,
  pr_sensor3_test200 TINYINT,
  pr_sensor4_test200 TINYINT,
  pr_sensor1_value000 INT,
  pr_sensor2_value000 INT,
  pr_sensor3_value000 INT,
  pr_sensor4_value000 INT,
  pr_sensor1_value070 INT,
  pr_sensor2_value070 INT,
  pr_sensor3_value070 INT,
  pr_sensor4_value070 INT,
  pr_sensor1_value170 INT,
  pr_sensor2_value170 INT,
  pr_sensor3_value170 INT,
  pr_sensor4_value170 INT,
  pr_sensor1_value200 INT,
  pr_sensor2_value200 INT,
  pr_sensor3_value200 INT,
  pr_sensor4_value200 INT,
  pr_leds_test TINYINT,
  pr_display0_test TINYINT,
  pr_display1_test TINYINT,
  pr_display2_test TINYINT,
  pr_leds_value VARCHAR(40),
  pr_display0_value VARCHAR(40),
  pr_display1_value VARCHAR(40),
  pr_display2_value VARCHAR(40),
  CodigoProduto VARCHAR(40),
  RelatorioGravado TINYINT,
  AdjustedValues TINYINT,
  InsertDateTime DATETIME
);


DROP PROCEDURE IF EXISTS pGetConnection;
CREATE PROCEDURE pGetConnection() SELECT 1 AS Connected;

DROP PROCEDURE IF EXISTS pGetSynchronismMainData;
CREATE PROCEDURE pGetSynchronismMainData()
  SELECT update_date_time AS UpdateDateTime, (SELECT COUNT(*) FROM tb_agent) AS NumberRecords
  FROM tb_synchronism WHERE id = 1;

DROP PROCEDURE IF EXISTS pGetSynchronismAgents;
CREATE PROCEDURE pGetSynchronismAgents()
  SELECT id_agent AS Agent, id_tp_agent AS AgentType, flag_active AS FlagActive, date_time AS `DateTime`,
         id_operation AS Operation
  FROM tb_agent WHERE id_operation <> 0 ORDER BY id_agent;

DROP PROCEDURE IF EXISTS pGetUsers;
CREATE PROCEDURE pGetUsers(IN iActive INT)
  SELECT id_agent AS IDAgent, active AS Active, full_name AS `Full Name`, login AS Login, password AS Password,
         privilege_fe AS `Code Privilege Front-End`, gender AS Gender, register_date AS `Register Date`
  FROM tb_users WHERE active = 1 OR iActive <> 1 ORDER BY id_agent;

DROP PROCEDURE IF EXISTS pGetUserIDAgent;
CREATE PROCEDURE pGetUserIDAgent(IN iIDAgent INT)
  SELECT full_name AS `Full Name`, login AS Login, password AS Password, privilege_fe AS `Code Privilege`,
         gender AS Gender, register_date AS `Register Date`
  FROM tb_users WHERE id_agent = iIDAgent;

DROP PROCEDURE IF EXISTS pGetLogin;
CREATE PROCEDURE pGetLogin(IN cLogin VARCHAR(40), IN cPassword VARCHAR(40))
  SELECT id_agent AS IDAgent, login AS Login, full_name AS `Full Name`, privilege_db AS `Code Privilege DB`,
         privilege_fe AS `Code Privilege Front-End`
  FROM tb_users WHERE login = cLogin AND password = cPassword AND active = 1;

DROP PROCEDURE IF EXISTS pGetProductionIDAgent;
CREATE PROCEDURE pGetProductionIDAgent(IN iIDAgent INT)
  SELECT NumeroSerie, OrderPR, TipoEquipamento FROM tb_checklist_ep3 WHERE id_agent = iIDAgent
  UNION ALL
  SELECT NumeroSerie, OrderPR, TipoEquipamento FROM tb_checklist_ep4 WHERE id_agent = iIDAgent;

-- Usuario is the login of the user who ran the test (empty when that user is unknown here).
DROP PROCEDURE IF EXISTS pGetProductionEP3_Synchronism;
CREATE PROCEDURE pGetProductionEP3_Synchronism(IN iSerialNumber INT, IN iOrder INT)
  SELECT c.*, u.login AS Usuario FROM tb_checklist_ep3 c LEFT JOIN tb_users u ON u.id_agent = c.id_user
  WHERE c.NumeroSerie = iSerialNumber AND c.OrderPR = iOrder;

DROP PROCEDURE IF EXISTS pGetProductionEP4_Synchronism;
CREATE PROCEDURE pGetProductionEP4_Synchronism(IN iSerialNumber INT, IN iOrder INT)
  SELECT c.*, u.login AS Usuario FROM tb_checklist_ep4 c LEFT JOIN tb_users u ON u.id_agent = c.id_user
  WHERE c.NumeroSerie = iSerialNumber AND c.OrderPR = iOrder;

DROP PROCEDURE IF EXISTS pUpdateSynchronized;
DELIMITER $$
CREATE PROCEDURE pUpdateSynchronized(IN iIDAgent INT)
BEGIN
  UPDATE tb_agent SET id_operation = 0 WHERE id_agent = iIDAgent;
  SELECT id_agent, id_operation FROM tb_agent WHERE id_agent = iIDAgent;
END $$
DELIMITER ;

DROP PROCEDURE IF EXISTS pUpdateSynchronizedTotal;
DELIMITER $$
CREATE PROCEDURE pUpdateSynchronizedTotal(IN dUpdate DATETIME)
BEGIN
  UPDATE tb_synchronism SET update_date_time = dUpdate WHERE id = 1;
  SELECT update_date_time AS `Update` FROM tb_synchronism WHERE id = 1;
END $$
DELIMITER ;

-- The _Method2 inserts store a record received from the other side as already synchronized, so it is
-- not listed back.
DROP PROCEDURE IF EXISTS pInsertOnlyAgent_Synchronism_Method2;
CREATE PROCEDURE pInsertOnlyAgent_Synchronism_Method2(IN iIDAgent INT, IN iIDTpAgent SMALLINT,
  IN bFlagActive TINYINT, IN dDateTime DATETIME, IN iIDOperation SMALLINT)
  REPLACE INTO tb_agent (id_agent, id_tp_agent, flag_active, date_time, id_operation)
  VALUES (iIDAgent, iIDTpAgent, bFlagActive, dDateTime, 0);

DROP PROCEDURE IF EXISTS pInsertUserIDAgent_Synchronism_Method2;
DELIMITER $$
CREATE PROCEDURE pInsertUserIDAgent_Synchronism_Method2(IN iIDAgent INT, IN iIDTpAgent SMALLINT,
  IN bFlagActive TINYINT, IN dDateTime DATETIME, IN iIDOperation SMALLINT, IN sFullName VARCHAR(80),
  IN cLogin VARCHAR(40), IN cPassword VARCHAR(40), IN iPrivilege INT, IN cGender VARCHAR(1),
  IN dDateRegistration DATETIME, IN dInsertDateTime DATETIME, OUT iResult SMALLINT)
BEGIN
  CALL pInsertOnlyAgent_Synchronism_Method2(iIDAgent, iIDTpAgent, bFlagActive, dDateTime, iIDOperation);
  REPLACE INTO tb_users (id_agent, full_name, login, password, privilege_fe, gender, register_date, active,
    insert_date_time)
  VALUES (iIDAgent, sFullName, cLogin, cPassword, iPrivilege, cGender, dDateRegistration, bFlagActive,
    dInsertDateTime);
  SET iResult = 1;
END $$
DELIMITER ;

DROP PROCEDURE IF EXISTS pInsertProductionEP3_Synchronism_Method2;
DELIMITER $$
CREATE PROCEDURE pInsertProductionEP3_Synchronism_Method2(
  IN iIDAgent INT,
  IN iIDTpAgent SMALLINT,
  IN bFlagActive TINYINT,
  IN dDateTime DATETIME,
  IN iIDOperation SMALLINT,
  IN iSerialNumber INT,
  IN iOrder SMALLINT,
  IN dCalibrationDate DATETIME,
  IN dBirthDate DATETIME,
  IN dVersionHardware DECIMAL(6,2),
  IN dVersionFirmware DECIMAL(6,2),
  IN iIDTpEquipment SMALLINT,
  IN iIDTpProduct SMALLINT,
  IN iIDUser SMALLINT,
  IN iIDTest SMALLINT,
  IN iBurningTime SMALLINT,
  IN iButton1 TINYINT,
  IN iButton2 TINYINT,
  IN iButton3 TINYINT,
  IN iButton4 TINYINT,
  IN iRelay1NA TINYINT,
  IN iRelay2NA TINYINT,
  IN iRelay3NA TINYINT,
  IN iRelay1NF TINYINT,
  IN iRelay2NF TINYINT,
  IN iRelay3NF TINYINT,
  IN iSensor1Test000Calibration TINYINT,
  IN iSensor2Test000Calibration TINYINT,
  IN iSensor3Test000Calibration TINYINT,
  IN iSensor1Test200Calibration TINYINT,
  IN iSensor2Test200Calibration TINYINT,
  IN iSensor3Test200Calibration TINYINT,
  IN dSensor1Value000Calibration INT,
  IN dSensor2Value000Calibration INT,
  IN dSensor3Value000Calibration INT,
  IN dSensor1Value200Calibration INT,
  IN dSensor2Value200Calibration INT,
  IN dSensor3Value200Calibration INT,
  IN iSensor1Test000 TINYINT,
  IN iSensor2Test000 TINYINT,
  IN iSensor3Test000 TINYINT,
  IN iSensor1Test070 TINYINT,
  IN iSensor2Test070 TINYINT,
  IN iSensor3Test070 TINYINT,
  IN iSensor1Test170 TINYINT,
  IN iSensor2Test170 TINYINT,
  IN iSensor3Test170 TINYINT,
  IN iSensor1Test200 TINYINT,
  IN iSensor2Test200 TINYINT,
  IN iSensor3Test200 TINYINT,
  IN dSensor1Value000 INT,
  IN dSensor2Value000 INT,
  IN dSensor3Value000 INT,
  IN dSensor1Value070 INT,
  IN dSensor2Value070 INT,
  IN dSensor3Value070 INT,
  IN dSensor1Value170 INT,
  IN dSensor2Value170 INT,
  IN dSensor3Value170 INT,
  IN dSensor1Value200 INT,
  IN dSensor2Value200 INT,
  IN dSensor3Value200 INT,
  IN iLEDsTest TINYINT,
  IN iDisplay0Test TINYINT,
  IN iDisplay1Test TINYINT,
  IN iDisplay2Test TINYINT,
  IN sLEDsValue VARCHAR(40),
  IN sDisplay0Value VARCHAR(40),
  IN sDisplay1Value VARCHAR(40),
  IN sDisplay2Value VARCHAR(40),
  IN sProductCode VARCHAR(40),
  IN iReportSaved TINYINT,
  IN iAdjustedValues TINYINT,
  IN dInsertDateTime DATETIME,
  OUT iResult SMALLINT)
BEGIN
  CALL pInsertOnlyAgent_Synchronism_Method2(iIDAgent, iIDTpAgent, bFlagActive, dDateTime, iIDOperation);
  REPLACE INTO tb_checklist_ep3 (id_agent, id_user, NumeroSerie, OrderPR, DataCalibracao, DataNascimento, VersaoHardware, VersaoFirmware, TipoEquipamento, TipoProduto, TipoTeste, pr_burning_time, pr_button1, pr_button2, pr_button3, pr_button4, pr_relay1_na, pr_relay2_na, pr_relay3_na, pr_relay1_nf, pr_relay2_nf, pr_relay3_nf, pr_sensor1_test000_calibration, pr_sensor2_test000_calibration, pr_sensor3_test000_calibration, pr_sensor1_test200_calibration, pr_sensor2_test200_calibration, pr_sensor3_test200_calibration, pr_sensor1_value000_calibration, pr_sensor2_value000_calibration, pr_sensor3_value000_calibration, pr_sensor1_value200_calibration, pr_sensor2_value200_calibration, pr_sensor3_value200_calibration, pr_sensor1_test000, pr_sensor2_test000, pr_sensor3_test000, pr_sensor1_test070, pr_sensor2_test070, pr_sensor3_test070, pr_sensor1_test170, pr_sensor2_test170, pr_sensor3_test170, pr_sensor1_test200, pr_sensor2_test200, pr_sensor3_test200, pr_sensor1_value000, pr_sensor2_value000, pr_sensor3_value000, pr_sensor1_value070, pr_sensor2_value070, pr_sensor3_value070, pr_sensor1_value170, pr_sensor2_value170, pr_sensor3_value170, pr_sensor1_value200, pr_sensor2_value200, pr_sensor3_value200, pr_leds_test, pr_display0_test, pr_display1_test, pr_display2_test, pr_leds_value, pr_display0_value, pr_display1_value, pr_display2_value, CodigoProduto, RelatorioGravado, AdjustedValues, InsertDateTime)
  VALUES (iIDAgent, iIDUser, iSerialNumber, iOrder, dCalibrationDate, dBirthDate, dVersionHardware, dVersionFirmware, iIDTpEquipment, iIDTpProduct, iIDTest, iBurningTime, iButton1, iButton2, iButton3, iButton4, iRelay1NA, iRelay2NA, iRelay3NA, iRelay1NF, iRelay2NF, iRelay3NF, iSensor1Test000Calibration, iSensor2Test000Calibration, iSensor3Test000Calibration, iSensor1Test200Calibration, iSensor2Test200Calibration, iSensor3Test200Calibration, dSensor1Value000Calibration, dSensor2Value000Calibration, dSensor3Value000Calibration, dSensor1Value200Calibration, dSensor2Value200Calibration, dSensor3Value200Calibration, iSensor1Test000, iSensor2Test000, iSensor3Test000, iSensor1Test070, iSensor2Test070, iSensor3Test070, iSensor1Test170, iSensor2Test170, iSensor3Test170, iSensor1Test200, iSensor2Test200, iSensor3Test200, dSensor1Value000, dSensor2Value000, dSensor3Value000, dSensor1Value070, dSensor2Value070, dSensor3Value070, dSensor1Value170, dSensor2Value170, dSensor3Value170, dSensor1Value200, dSensor2Value200, dSensor3Value200, iLEDsTest, iDisplay0Test, iDisplay1Test, iDisplay2Test, sLEDsValue, sDisplay0Value, sDisplay1Value, sDisplay2Value, sProductCode, iReportSaved, iAdjustedValues, dInsertDateTime);
  SET iResult = 1;
END $$
DELIMITER ;

DROP PROCEDURE IF EXISTS pInsertProductionEP4_Synchronism_Method2;
DELIMITER $$
CREATE PROCEDURE pInsertProductionEP4_Synchronism_Method2(
  IN iIDAgent INT,
  IN iIDTpAgent SMALLINT,
  IN bFlagActive TINYINT,
  IN dDateTime DATETIME,
  IN iIDOperation SMALLINT,
  IN iSerialNumber INT,
  IN iOrder SMALLINT,
  IN dCalibrationDate DATETIME,
  IN dBirthDate DATETIME,
  IN dVersionHardware DECIMAL(6,2),
  IN dVersionFirmware DECIMAL(6,2),
  IN iIDTpEquipment SMALLINT,
  IN iIDTpProduct SMALLINT,
  IN iIDUser SMALLINT,
  IN iIDTest SMALLINT,
  IN iBurningTime SMALLINT,
  IN iButton1 TINYINT,
  IN iButton2 TINYINT,
  IN iButton3 TINYINT,
  IN iButton4 TINYINT,
  IN iRelay1NA TINYINT,
  IN iRelay2NA TINYINT,
  IN iRelay3NA TINYINT,
  IN iRelay4NA TINYINT,
  IN iRelay1NF TINYINT,
  IN iRelay2NF TINYINT,
  IN iRelay3NF TINYINT,
  IN iRelay4NF TINYINT,
  IN iCurrent00mA TINYINT,
  IN iCurrent04mA TINYINT,
  IN iCurrent10mA TINYINT,
  IN iCurrent20mA TINYINT,
  IN iCurrentADmA TINYINT,
  IN dOutput00mA INT,
  IN dOutput04mA INT,
  IN dOutput10mA INT,
  IN dOutput20mA INT,
  IN dOutputADmA INT,
  IN iSensor1Test000Calibration TINYINT,
  IN iSensor2Test000Calibration TINYINT,
  IN iSensor3Test000Calibration TINYINT,
  IN iSensor4Test000Calibration TINYINT,
  IN iSensor1Test200Calibration TINYINT,
  IN iSensor2Test200Calibration TINYINT,
  IN iSensor3Test200Calibration TINYINT,
  IN iSensor4Test200Calibration TINYINT,
  IN dSensor1Value000Calibration INT,
  IN dSensor2Value000Calibration INT,
  IN dSensor3Value000Calibration INT,
  IN dSensor4Value000Calibration INT,
  IN dSensor1Value200Calibration INT,
  IN dSensor2Value200Calibration INT,
  IN dSensor3Value200Calibration INT,
  IN dSensor4Value200Calibration INT,
  IN iSensor1Test000 TINYINT,
  IN iSensor2Test000 TINYINT,
  IN iSensor3Test000 TINYINT,
  IN iSensor4Test000 TINYINT,
  IN iSensor1Test070 TINYINT,
  IN iSensor2Test070 TINYINT,
  IN iSensor3Test070 TINYINT,
  IN iSensor4Test070 TINYINT,
  IN iSensor1Test170 TINYINT,
  IN iSensor2Test170 TINYINT,
  IN iSensor3Test170 TINYINT,
  IN iSensor4Test170 TINYINT,
  IN iSensor1Test200 TINYINT,
  IN iSensor2Test200 TINYINT,
  IN iSensor3Test200 TINYINT,
  IN iSensor4Test200 TINYINT,
  IN dSensor1Value000 INT,
  IN dSensor2Value000 INT,
  IN dSensor3Value000 INT,
  IN dSensor4Value000 INT,
  IN dSensor1Value070 INT,
  IN dSensor2Value070 INT,
  IN dSensor3Value070 INT,
  IN dSensor4Value070 INT,
  IN dSensor1Value170 INT,
  IN dSensor2Value170 INT,
  IN dSensor3Value170 INT,
  IN dSensor4Value170 INT,
  IN dSensor1Value200 INT,
  IN dSensor2Value200 INT,
  IN dSensor3Value200 INT,
  IN dSensor4Value200 INT,
  IN iLEDsTest TINYINT,
  IN iDisplay0Test TINYINT,
  IN iDisplay1Test TINYINT,
  IN iDisplay2Test TINYINT,
  IN sLEDsValue VARCHAR(40),
  IN sDisplay0Value VARCHAR(40),
  IN sDisplay1Value VARCHAR(40),
  IN sDisplay2Value VARCHAR(40),
  IN sProductCode VARCHAR(40),
  IN iReportSaved TINYINT,
  IN iAdjustedValues TINYINT,
  IN dInsertDateTime DATETIME,
  OUT iResult SMALLINT)
BEGIN
  CALL pInsertOnlyAgent_Synchronism_Method2(iIDAgent, iIDTpAgent, bFlagActive, dDateTime, iIDOperation);
  REPLACE INTO tb_checklist_ep4 (id_agent, id_user, NumeroSerie, OrderPR, DataCalibracao, DataNascimento, VersaoHardware, VersaoFirmware, TipoEquipamento, TipoProduto, TipoTeste, pr_burning_time, pr_button1, pr_button2, pr_button3, pr_button4, pr_relay1_na, pr_relay2_na, pr_relay3_na, pr_relay4_na, pr_relay1_nf, pr_relay2_nf, pr_relay3_nf, pr_relay4_nf, pr_current_00ma, pr_current_04ma, pr_current_10ma, pr_current_20ma, pr_current_adma, pr_output_00ma, pr_output_04ma, pr_output_10ma, pr_output_20ma, pr_output_adma, pr_sensor1_test000_calibration, pr_sensor2_test000_calibration, pr_sensor3_test000_calibration, pr_sensor4_test000_calibration, pr_sensor1_test200_calibration, pr_sensor2_test200_calibration, pr_sensor3_test200_calibration, pr_sensor4_test200_calibration, pr_sensor1_value000_calibration, pr_sensor2_value000_calibration, pr_sensor3_value000_calibration, pr_sensor4_value000_calibration, pr_sensor1_value200_calibration, pr_sensor2_value200_calibration, pr_sensor3_value200_calibration, pr_sensor4_value200_calibration, pr_sensor1_test000, pr_sensor2_test000, pr_sensor3_test000, pr_sensor4_test000, pr_sensor1_test070, pr_sensor2_test070, pr_sensor3_test070, pr_sensor4_test070, pr_sensor1_test170, pr_sensor2_test170, pr_sensor3_test170, pr_sensor4_test170, pr_sensor1_test200, pr_sensor2_test200, pr_sensor3_test200, pr_sensor4_test200, pr_sensor1_value000, pr_sensor2_value000, pr_sensor3_value000, pr_sensor4_value000, pr_sensor1_value070, pr_sensor2_value070, pr_sensor3_value070, pr_sensor4_value070, pr_sensor1_value170, pr_sensor2_value170, pr_sensor3_value170, pr_sensor4_value170, pr_sensor1_value200, pr_sensor2_value200, pr_sensor3_value200, pr_sensor4_value200, pr_leds_test, pr_display0_test, pr_display1_test, pr_display2_test, pr_leds_value, pr_display0_value, pr_display1_value, pr_display2_value, CodigoProduto, RelatorioGravado, AdjustedValues, InsertDateTime)
  VALUES (iIDAgent, iIDUser, iSerialNumber, iOrder, dCalibrationDate, dBirthDate, dVersionHardware, dVersionFirmware, iIDTpEquipment, iIDTpProduct, iIDTest, iBurningTime, iButton1, iButton2, iButton3, iButton4, iRelay1NA, iRelay2NA, iRelay3NA, iRelay4NA, iRelay1NF, iRelay2NF, iRelay3NF, iRelay4NF, iCurrent00mA, iCurrent04mA, iCurrent10mA, iCurrent20mA, iCurrentADmA, dOutput00mA, dOutput04mA, dOutput10mA, dOutput20mA, dOutputADmA, iSensor1Test000Calibration, iSensor2Test000Calibration, iSensor3Test000Calibration, iSensor4Test000Calibration, iSensor1Test200Calibration, iSensor2Test200Calibration, iSensor3Test200Calibration, iSensor4Test200Calibration, dSensor1Value000Calibration, dSensor2Value000Calibration, dSensor3Value000Calibration, dSensor4Value000Calibration, dSensor1Value200Calibration, dSensor2Value200Calibration, dSensor3Value200Calibration, dSensor4Value200Calibration, iSensor1Test000, iSensor2Test000, iSensor3Test000, iSensor4Test000, iSensor1Test070, iSensor2Test070, iSensor3Test070, iSensor4Test070, iSensor1Test170, iSensor2Test170, iSensor3Test170, iSensor4Test170, iSensor1Test200, iSensor2Test200, iSensor3Test200, iSensor4Test200, dSensor1Value000, dSensor2Value000, dSensor3Value000, dSensor4Value000, dSensor1Value070, dSensor2Value070, dSensor3Value070, dSensor4Value070, dSensor1Value170, dSensor2Value170, dSensor3Value170, dSensor4Value170, dSensor1Value200, dSensor2Value200, dSensor3Value200, dSensor4Value200, iLEDsTest, iDisplay0Test, iDisplay1Test, iDisplay2Test, sLEDsValue, sDisplay0Value, sDisplay1Value, sDisplay2Value, sProductCode, iReportSaved, iAdjustedValues, dInsertDateTime);
  SET iResult = 1;
END $$
DELIMITER ;
