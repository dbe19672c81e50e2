-- Схема базы программы; применяется, когда файл базы новый.
CREATE TABLE Region (Id INTEGER PRIMARY KEY, Code INTEGER NOT NULL, Name TEXT);
CREATE TABLE Inspectorate (Id INTEGER PRIMARY KEY, Region_Id INTEGER REFERENCES Region(Id), Code INTEGER, Name TEXT,
    LongPrintName TEXT, INN TEXT, KPP TEXT, OGRN TEXT, IsMain INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Inspector (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER REFERENCES Inspectorate(Id), Name TEXT);
CREATE TABLE RegionOption (Id INTEGER PRIMARY KEY, Name TEXT, ValueData TEXT);
CREATE TABLE UserRight (Id INTEGER PRIMARY KEY, Inspector_Id INTEGER REFERENCES Inspector(Id), Entity TEXT, Code TEXT);
CREATE TABLE SMEVQuestion (Id INTEGER PRIMARY KEY, Kind TEXT, Inspector_Id INTEGER, QuestionDate DATETIME,
    QuestionText TEXT, IsGotResult INTEGER NOT NULL DEFAULT 0, ResultDate DATETIME, ResultText TEXT, ShortResultText TEXT);
