-- Schema of the SMS database sytanor.db3 (SQLite). Tables and columns are the names of
-- SytaNorSQL's Enum* enums. Guids are lowercase text, dates "s" text (yyyy-MM-ddTHH:mm:ss),
-- flags BOOLEAN (0/1).
CREATE TABLE manifest (
  property TEXT PRIMARY KEY NOT NULL,
  value TEXT);
INSERT INTO manifest (property, value) VALUES ('schemaVersion', '15');

CREATE TABLE fronta (
  smsid TEXT PRIMARY KEY NOT NULL,
  idproduct TEXT NOT NULL DEFAULT '',
  iddatabase TEXT NOT NULL DEFAULT '',
  idambulance TEXT NOT NULL DEFAULT '',
  iduser INTEGER NOT NULL DEFAULT 0,
  nameuser TEXT NOT NULL DEFAULT '',
  idpac INTEGER NOT NULL DEFAULT 0,
  insurancepac TEXT NOT NULL DEFAULT '',
  forenamepac TEXT NOT NULL DEFAULT '',
  surnamepac TEXT NOT NULL DEFAULT '',
  datetime TEXT NOT NULL DEFAULT '',
  mobileterm TEXT NOT NULL DEFAULT '',
  text TEXT NOT NULL DEFAULT '',
  serverusername TEXT NOT NULL DEFAULT '',
  validfrom TEXT NOT NULL DEFAULT '0001-01-01T00:00:00',
  validto TEXT NOT NULL DEFAULT '9999-12-31T23:59:59',
  autonommodedt TEXT NOT NULL DEFAULT '0001-01-01T00:00:00',
  smscontext TEXT NOT NULL DEFAULT '');

CREATE TABLE archiv (
  smsid TEXT PRIMARY KEY NOT NULL,
  idproduct TEXT NOT NULL DEFAULT '',
  idambulance TEXT NOT NULL DEFAULT '',
  iddatabase TEXT NOT NULL DEFAULT '',
  iduser INTEGER NOT NULL DEFAULT 0,
  nameuser TEXT NOT NULL DEFAULT '',
  idpac INTEGER NOT NULL DEFAULT 0,
  insurancepac TEXT NOT NULL DEFAULT '',
  forenamepac TEXT NOT NULL DEFAULT '',
  surnamepac TEXT NOT NULL DEFAULT '',
  datetime TEXT NOT NULL DEFAULT '',
  mobileterm TEXT NOT NULL DEFAULT '',
  text TEXT NOT NULL DEFAULT '',
  serverusername TEXT NOT NULL DEFAULT '',
  datetimeserver TEXT NOT NULL DEFAULT '',
  statussms INTEGER NOT NULL DEFAULT -1,
  datetimestatus TEXT NOT NULL DEFAULT '0001-01-01T00:00:00',
  deleted BOOLEAN NOT NULL DEFAULT 0,
  validfrom TEXT NOT NULL DEFAULT '',
  validto TEXT NOT NULL DEFAULT '',
  sendplan TEXT NOT NULL DEFAULT '0001-01-01T00:00:00',
  smsidexternal TEXT NOT NULL DEFAULT '',
  idprovider INTEGER NOT NULL DEFAULT 1,
  inautonommode BOOLEAN NOT NULL DEFAULT 0,
  smscontext TEXT NOT NULL DEFAULT '',
  replysmsid TEXT,
  replysmsresult INTEGER NOT NULL DEFAULT -1);

CREATE TABLE dosle (
  smsid TEXT PRIMARY KEY NOT NULL,
  mobileoriginate TEXT NOT NULL DEFAULT '',
  text TEXT NOT NULL DEFAULT '',
  smsidkonzulta TEXT NOT NULL DEFAULT '',
  receivetimekonzulta TEXT NOT NULL DEFAULT '',
  mobileterminate TEXT NOT NULL DEFAULT '',
  idproduct TEXT NOT NULL DEFAULT '',
  iddatabase TEXT NOT NULL DEFAULT '',
  idambulance TEXT NOT NULL DEFAULT '',
  serverusername TEXT NOT NULL DEFAULT '',
  receivetimecgm TEXT NOT NULL DEFAULT '',
  idpac INTEGER NOT NULL DEFAULT 0,
  insurancepac TEXT NOT NULL DEFAULT '',
  forenamepac TEXT NOT NULL DEFAULT '',
  surnamepac TEXT NOT NULL DEFAULT '',
  viewed INTEGER NOT NULL DEFAULT 0,
  idprovider INTEGER NOT NULL DEFAULT 0,
  deleted BOOLEAN NOT NULL DEFAULT 0);

CREATE TABLE phrases (
  phraseid TEXT PRIMARY KEY NOT NULL,
  idproduct TEXT NOT NULL DEFAULT '',
  idambulance TEXT NOT NULL DEFAULT '',
  iddatabase TEXT NOT NULL DEFAULT '',
  name TEXT NOT NULL DEFAULT '',
  text TEXT NOT NULL DEFAULT '');

CREATE TABLE configsms (
  recordId INTEGER PRIMARY KEY NOT NULL,
  fromEbooking BOOLEAN NOT NULL DEFAULT 0,
  maxAutonomSms INTEGER NOT NULL DEFAULT 0);
