-- BackOffice database (SQLite, opened through the SQLite3 ODBC driver): the tables and columns
-- the BackOffice adapter's SQL uses, and a few rows of seed data.
CREATE TABLE Customer (
	CustomerID INTEGER PRIMARY KEY AUTOINCREMENT,
	Name VARCHAR(50), TaxCode VARCHAR(50), PaymentTerms VARCHAR(50),
	M_Street VARCHAR(50), M_Number VARCHAR(50), M_City VARCHAR(50), M_PostalCode VARCHAR(50), M_Country VARCHAR(50),
	S_Street VARCHAR(50), S_Number VARCHAR(50), S_City VARCHAR(50), S_PostalCode VARCHAR(50), S_Country VARCHAR(50),
	AvailableCredit DOUBLE, CreditLimit DOUBLE,
	CreateDate DATETIME, DeleteDate DATETIME);
CREATE TABLE Product (
	ProductID INTEGER PRIMARY KEY AUTOINCREMENT,
	Name VARCHAR(50), UnitPrice DOUBLE, Status BIT NOT NULL DEFAULT 0,
	ModifyDate DATETIME, Unit VARCHAR(50), Description VARCHAR(255));
CREATE TABLE SalesOrder (
	SalesOrderID INTEGER PRIMARY KEY AUTOINCREMENT,
	CustomerID INTEGER, DateOfEntry DATETIME, Amount DOUBLE,
	S_Street VARCHAR(50), S_Number VARCHAR(50), S_City VARCHAR(50), S_PostalCode VARCHAR(50), S_Country VARCHAR(50));
CREATE TABLE SalesOrderLineItem (
	SalesOrderLineItemID INTEGER PRIMARY KEY AUTOINCREMENT,
	SalesOrderID INTEGER, ProductID INTEGER, NumberOfUnits INTEGER, Price DOUBLE);

INSERT INTO Customer (Name, TaxCode, PaymentTerms, M_Street, M_Number, M_City, M_PostalCode, M_Country, S_Street, S_Number, S_City, S_PostalCode, S_Country, AvailableCredit, CreditLimit, CreateDate) VALUES
	('Alder Trading', 'AT-1001', '30 days net', 'Main Street', '1', 'Springfield', '1000', 'USA', 'Main Street', '1', 'Springfield', '1000', 'USA', 5000, 10000, '2024-01-10 09:00:00.000'),
	('Birch Supplies', 'BS-2002', '14 days net', 'Hauptstrasse', '12', 'Wien', '1010', 'Austria', 'Hauptstrasse', '12', 'Wien', '1010', 'Austria', 2000, 2000, '2024-02-15 10:30:00.000'),
	('Cedar Works', 'CW-3003', '30 days net', 'Market Road', '7', 'Leeds', 'LS1', 'UK', 'Market Road', '7', 'Leeds', 'LS1', 'UK', 0, 1000, '2024-03-01 08:15:00.000');
UPDATE Customer SET DeleteDate = '2024-04-01 12:00:00.000' WHERE Name = 'Cedar Works';
INSERT INTO Product (Name, UnitPrice, Status, ModifyDate, Unit, Description) VALUES
	('Desk', 250, 1, '2024-01-05 09:00:00.000', 'piece', 'Office desk'),
	('Chair', 80, 1, '2024-01-06 09:00:00.000', 'piece', 'Office chair'),
	('Lamp', 35.5, 0, '2024-01-07 09:00:00.000', 'piece', 'Desk lamp (discontinued)');
INSERT INTO SalesOrder (CustomerID, DateOfEntry, Amount, S_Street, S_Number, S_City, S_PostalCode, S_Country) VALUES
	(1, '2024-05-02 11:00:00.000', 660, 'Main Street', '1', 'Springfield', '1000', 'USA'),
	(1, '2024-06-12 10:00:00.000', 160, 'Main Street', '1', 'Springfield', '1000', 'USA');
INSERT INTO SalesOrderLineItem (SalesOrderID, ProductID, NumberOfUnits, Price) VALUES (1, 1, 2, 250), (1, 2, 2, 80), (2, 2, 2, 80);
