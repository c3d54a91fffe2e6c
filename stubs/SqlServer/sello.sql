-- Stand-in for SQL Server: the auction tool's (Sello) own tables, only what the program reads.
CREATE TABLE au__Auction (
    au_Id int NOT NULL PRIMARY KEY,
    au_Symbol nvarchar(20) NULL
);
