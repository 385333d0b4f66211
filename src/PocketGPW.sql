-- The program's database: the watch list (Stocks) with the indices it starts with, and the price
-- alerts of its rows (Alerts). The build runs this script when there is no database beside the
-- program.
CREATE TABLE Stocks (
    StockId NVARCHAR(12) NOT NULL PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL,
    Type NCHAR(1) NOT NULL,
    Time NVARCHAR(20),
    Open NUMERIC,
    Low NUMERIC,
    High NUMERIC,
    Last NUMERIC,
    Change REAL,
    TurnoverValue NUMERIC,
    Volume INT,
    Alert BIT,
    Note NVARCHAR(1000)
);

CREATE TABLE Alerts (
    AlertId INTEGER PRIMARY KEY AUTOINCREMENT,
    StockId NVARCHAR(12) NOT NULL REFERENCES Stocks (StockId),
    Parameter NVARCHAR(20) NOT NULL,
    Comparision NVARCHAR(2) NOT NULL,
    Value NUMERIC NOT NULL
);

-- A removed row takes its alerts with it.
CREATE TRIGGER StocksDelete AFTER DELETE ON Stocks
BEGIN
    DELETE FROM Alerts WHERE StockId = OLD.StockId;
END;

INSERT INTO Stocks (StockId, Name, Type) VALUES ('PL9999999995', 'WIG', 'I');
INSERT INTO Stocks (StockId, Name, Type) VALUES ('PL9999999987', 'WIG20', 'I');
INSERT INTO Stocks (StockId, Name, Type) VALUES ('PL9999999912', 'mWIG40', 'I');
INSERT INTO Stocks (StockId, Name, Type) VALUES ('PL9999999979', 'sWIG80', 'I');
