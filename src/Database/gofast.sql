-- Schema of the GoFast database: the fourteen tables that src/SQL reads and writes, and the
-- lookup rows whose ids and descriptions the code names. Load it into an empty database, e.g.
--   mysql gofast_main < src/Database/gofast.sql
-- Table names are lower case; run the server with lower_case_table_names=1, as MySQL on Windows
-- does, since the SQL also names them in mixed case (Profile, User, UserType).

DROP TABLE IF EXISTS userorder, userestafetavehicle, usernotification, userrating, favorite,
    report, userconfig, rating, orderstate, reportstate, vehicletype, profile, usertype, user;

CREATE TABLE user (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Username VARCHAR(100),
    Email VARCHAR(150),
    Password TEXT,
    Name VARCHAR(150),
    Gender INT,
    BornDate DATETIME,
    Address VARCHAR(255),
    ZipCode INT,
    Rating DOUBLE NOT NULL DEFAULT 0,
    Nif BIGINT,
    ProfielPicture TEXT,
    LocLatitude DOUBLE,
    LocLongitude DOUBLE
);

CREATE TABLE usertype (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Descri VARCHAR(100)
);

CREATE TABLE profile (
    UserID INT NOT NULL,
    UserTypeID INT NOT NULL,
    DateCreate DATETIME,
    PRIMARY KEY (UserID, UserTypeID)
);

CREATE TABLE vehicletype (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Descri VARCHAR(100)
);

CREATE TABLE reportstate (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Descri VARCHAR(100)
);

CREATE TABLE orderstate (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Descri VARCHAR(100)
);

CREATE TABLE rating (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Descri VARCHAR(100),
    Value INT,
    Color VARCHAR(50)
);

CREATE TABLE userconfig (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Descri VARCHAR(100),
    Value VARCHAR(255),
    UserID INT
);

CREATE TABLE report (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Reason TEXT,
    DateReport DATETIME,
    ClienteID INT,
    EstafetaID INT,
    ReportStateID INT
);

CREATE TABLE favorite (
    ClienteID INT NOT NULL,
    EstafetaID INT NOT NULL,
    DateAdded DATETIME,
    PRIMARY KEY (ClienteID, EstafetaID)
);

CREATE TABLE userrating (
    ClienteID INT NOT NULL,
    EstafetaID INT NOT NULL,
    RatingID INT,
    RatingDate DATETIME,
    PRIMARY KEY (ClienteID, EstafetaID)
);

CREATE TABLE usernotification (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(150),
    Descri TEXT,
    DateReceived DATETIME,
    Reception BOOLEAN,
    UserSendID INT,
    UserReciveID INT
);

CREATE TABLE userestafetavehicle (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Data DATETIME,
    Matricula VARCHAR(20),
    UserEstafetaID INT,
    VeiculoID INT
);

CREATE TABLE userorder (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    UserClientID INT,
    UserEstafetaID INT,
    OrderStateID INT,
    Obs TEXT,
    Reference VARCHAR(50),
    Weight DOUBLE
);

-- SQLUser.GetLogin accepts only type 4; SQLUser.GetAllRating lists type 7 (couriers).
INSERT INTO usertype (ID, Descri) VALUES (4, 'Administrador'), (5, 'Cliente'), (7, 'Estafeta');
-- WindowReportUser sets a handled report to state 4.
INSERT INTO reportstate (ID, Descri) VALUES (3, 'Por Tratar'), (4, 'Tratada');
-- WindowDashboard counts orders in state 4 (in progress) and 5 (delivered).
INSERT INTO orderstate (ID, Descri) VALUES (4, 'Em Andamento'), (5, 'Entregue');
