create table Category (CategoryId INTEGER primary key, Name TEXT);
create table Product (ProdId INTEGER primary key, CategoryId INTEGER, Name TEXT, InStock DOUBLE, Cost DOUBLE, UnitWeight DOUBLE, Photo INTEGER);
create table OrderTbl (ProdId INTEGER primary key, Name TEXT, Num INTEGER, Cost DOUBLE, SumInLine DOUBLE, UnitWeight DOUBLE, Weight DOUBLE);
