-- FrontOffice database (SQLite, opened through the SQLite3 ODBC driver): the tables and columns
-- the FrontOffice adapter's SQL uses, and a few rows of seed data.
CREATE TABLE Account (
	AccountID INTEGER PRIMARY KEY AUTOINCREMENT,
	Name VARCHAR(255) NOT NULL,
	M_Street VARCHAR(255), M_Number VARCHAR(255), M_City VARCHAR(255), M_PostalCode VARCHAR(255), M_Country VARCHAR(255),
	S_Street VARCHAR(255), S_Number VARCHAR(255), S_City VARCHAR(255), S_PostalCode VARCHAR(255), S_Country VARCHAR(255),
	ModifyDate DATETIME, ModifyUser VARCHAR(255));
CREATE TABLE RelationClassifier (
	RelationClassifierID INTEGER PRIMARY KEY AUTOINCREMENT,
	RelationClassifier VARCHAR(50));
CREATE TABLE AccountReference (
	AccountReferenceID INTEGER PRIMARY KEY AUTOINCREMENT,
	AccountID INTEGER, IdentityApplicationName VARCHAR(50), IdentityName VARCHAR(50), IdentityValue VARCHAR(50),
	RelationClassifierID INTEGER, Message VARCHAR(255));
CREATE TABLE Product (
	ProductID INTEGER PRIMARY KEY AUTOINCREMENT,
	Name VARCHAR(50), ReferencePrice DOUBLE, Status BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0, Description VARCHAR(255), Unit VARCHAR(50));
CREATE TABLE Quotation (
	QuotationID INTEGER PRIMARY KEY AUTOINCREMENT,
	AccountID INTEGER, DateOfEntry DATETIME, Rejected BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0, Reason VARCHAR(255));
CREATE TABLE QuotationLineItem (
	QuotationLineItemID INTEGER PRIMARY KEY AUTOINCREMENT,
	QuotationID INTEGER, ProductID INTEGER, NumberOfUnits INTEGER);

INSERT INTO Account (Name, M_Street, M_Number, M_City, M_PostalCode, M_Country, S_Street, S_Number, S_City, S_PostalCode, S_Country, ModifyDate, ModifyUser) VALUES
	('Alder Trading', 'Main Street', '1', 'Springfield', '1000', 'USA', 'Main Street', '1', 'Springfield', '1000', 'USA', '2024-01-10 09:00:00.000', 'Admin'),
	('Dogwood Retail', 'Rue Royale', '5', 'Bruxelles', '1000', 'Belgium', 'Rue Royale', '5', 'Bruxelles', '1000', 'Belgium', '2024-06-01 14:00:00.000', 'Admin'),
	('Elm Logistics', 'Harbour Lane', '9', 'Hamburg', '20095', 'Germany', 'Harbour Lane', '9', 'Hamburg', '20095', 'Germany', '2024-06-02 15:00:00.000', 'Admin');
INSERT INTO RelationClassifier (RelationClassifier) VALUES ('Customer'), ('Partner');
INSERT INTO AccountReference (AccountID, IdentityApplicationName, IdentityName, IdentityValue, RelationClassifierID) VALUES
	(1, 'BackOfficeAdapter', 'CustomerID', '1', 1);
INSERT INTO Product (Name, ReferencePrice, Status, Description, Unit) VALUES
	('Desk', 250, 1, 'Office desk', 'piece'),
	('Chair', 80, 1, 'Office chair', 'piece');
INSERT INTO Quotation (AccountID, DateOfEntry, Rejected) VALUES (1, '2024-06-10 10:00:00.000', 0), (2, '2024-06-11 10:00:00.000', 0);
INSERT INTO QuotationLineItem (QuotationID, ProductID, NumberOfUnits) VALUES (1, 1, 3), (1, 2, 6), (2, 2, 1);
