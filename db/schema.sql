-- The tables and the view that the model's mappings name; existing tables and their rows stay.
CREATE TABLE IF NOT EXISTS Customers (
    CustomerID text PRIMARY KEY,
    CompanyName text NOT NULL,
    ContactName text,
    ContactTitle text,
    Address text,
    City text,
    Region text,
    PostalCode text,
    Country text,
    Phone text,
    Fax text
);

CREATE TABLE IF NOT EXISTS Employees (
    EmployeeID integer PRIMARY KEY,
    FirstName text,
    LastName text,
    Title text
);

CREATE TABLE IF NOT EXISTS Orders (
    OrderID integer PRIMARY KEY,
    CustomerID text,
    EmployeeID integer,
    OrderDate timestamp,
    Freight numeric
);

CREATE OR REPLACE VIEW EmployeesView AS
    SELECT EmployeeID, FirstName || ' ' || LastName AS FullName, FirstName, LastName, Title
    FROM Employees;
