-- The central store of the _centrale windows (pb.txt TIPB:mysql) and of the stand-in's central
-- pages: one MariaDB database. Applied at every start, so each statement may run again.
CREATE DATABASE IF NOT EXISTS selnodex CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'selnodex'@'localhost' IDENTIFIED BY 'selnodex';
GRANT ALL ON selnodex.* TO 'selnodex'@'localhost';
USE selnodex;

-- Central points: the values are kept as the program writes them (quoted text).
CREATE TABLE IF NOT EXISTS clienti (
  id_client INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL,
  harta VARCHAR(255), adresa VARCHAR(255), x VARCHAR(255), y VARCHAR(255), d VARCHAR(255),
  t VARCHAR(255), tip VARCHAR(255), lat VARCHAR(255), lon VARCHAR(255), up VARCHAR(255),
  REZ1 VARCHAR(255), REZ2 VARCHAR(255), REZ3 VARCHAR(255), REZ4 VARCHAR(255), REZ5 VARCHAR(255),
  detalii TEXT, P1 TEXT, P2 TEXT, P3 TEXT, P4 TEXT, P5 TEXT, P6 TEXT, P7 TEXT, P8 TEXT, P9 TEXT,
  P10 TEXT, drepturi TEXT, programe TEXT, lastmod DATETIME,
  UNIQUE KEY (firma, denumire));

-- The points' properties P1..P10: tip is Text or Stoc(obj,um;...).
CREATE TABLE IF NOT EXISTS proprietati (
  firma VARCHAR(255) NOT NULL, numar VARCHAR(10) NOT NULL, denumire VARCHAR(255), tip TEXT,
  PRIMARY KEY (firma, numar));

-- Point types and the code of their picture (image/GIF/<code>.gif).
CREATE TABLE IF NOT EXISTS puncte_definite (
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL, cod_imagine VARCHAR(255),
  PRIMARY KEY (firma, denumire));

-- Central geofences (tip 0 area, 1 line); their files are uploaded under geozone/<id>.*
CREATE TABLE IF NOT EXISTS geozone (
  id INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL, harta VARCHAR(255), tip TINYINT,
  UNIQUE KEY (firma, denumire));

-- Central groups of points and programs; their files are uploaded under grupuri/, programe/.
CREATE TABLE IF NOT EXISTS grupuri (
  id INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL,
  UNIQUE KEY (firma, denumire));
CREATE TABLE IF NOT EXISTS programe (
  id INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL,
  UNIQUE KEY (firma, denumire));

INSERT IGNORE INTO puncte_definite (firma, denumire, cod_imagine) VALUES
  ('Transport Demo SRL', 'client', '3'), ('Transport Demo SRL', 'depozit', '4');

-- Templates of central groups and programs, and route-sheet templates (TFP); their files are
-- uploaded under tgrupuri/, tprograme/, tfp/ (a day's route sheet under fp/<yyyy-MM-dd>.txt).
CREATE TABLE IF NOT EXISTS tgrupuri (
  id INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL,
  UNIQUE KEY (firma, denumire));
CREATE TABLE IF NOT EXISTS tprograme (
  id INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL,
  UNIQUE KEY (firma, denumire));
CREATE TABLE IF NOT EXISTS tfp (
  id INT AUTO_INCREMENT PRIMARY KEY,
  firma VARCHAR(255) NOT NULL, denumire VARCHAR(255) NOT NULL,
  UNIQUE KEY (firma, denumire));
