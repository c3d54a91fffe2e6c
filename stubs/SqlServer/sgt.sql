-- Stand-in for SQL Server: the ERP's (SGT) own tables, only the tables and columns that the
-- program's SQL reads. The program's own tables (stanyminimalne_*) are created by the program.
CREATE TABLE dok__Dokument (
    dok_Id int NOT NULL PRIMARY KEY,
    dok_Typ int NOT NULL,
    dok_DataWyst datetime NULL,
    dok_MagId int NULL,
    dok_OdbiorcaId int NULL
);
CREATE TABLE adr__Ewid (
    adr_Id int NOT NULL PRIMARY KEY,
    adr_IdObiektu int NOT NULL,
    adr_TypAdresu int NOT NULL,
    adr_Kod nvarchar(10) NULL,
    adr_NazwaPelna nvarchar(255) NULL,
    adr_Skrytka nvarchar(10) NULL,
    adr_NrDomu nvarchar(10) NULL,
    adr_NrLokalu nvarchar(10) NULL,
    adr_Symbol nvarchar(20) NULL,
    adr_NIP nvarchar(20) NULL
);
CREATE TABLE tw_Parametr (
    twp_Nazwa1 nvarchar(50) NULL,
    twp_Nazwa2 nvarchar(50) NULL,
    twp_Nazwa3 nvarchar(50) NULL,
    twp_Nazwa4 nvarchar(50) NULL,
    twp_Nazwa5 nvarchar(50) NULL,
    twp_Nazwa6 nvarchar(50) NULL,
    twp_Nazwa7 nvarchar(50) NULL,
    twp_Nazwa8 nvarchar(50) NULL
);
CREATE TABLE pd_Uzytkownik (
    uz_Id int NOT NULL PRIMARY KEY,
    uz_Identyfikator nvarchar(20) NOT NULL,
    uz_Imie nvarchar(20) NULL,
    uz_Nazwisko nvarchar(50) NULL
);
CREATE TABLE sl_Magazyn (
    mag_Id int NOT NULL PRIMARY KEY,
    mag_Symbol nvarchar(3) NOT NULL,
    mag_Nazwa nvarchar(50) NOT NULL
);
CREATE TABLE sl_GrupaTw (
    grt_Id int NOT NULL PRIMARY KEY,
    grt_Nazwa nvarchar(50) NOT NULL
);
CREATE TABLE sl_CechaTw (
    ctw_Id int NOT NULL PRIMARY KEY,
    ctw_Nazwa nvarchar(50) NOT NULL
);
CREATE TABLE kh__Kontrahent (
    kh_Id int NOT NULL PRIMARY KEY,
    kh_Symbol nvarchar(20) NOT NULL
);
CREATE TABLE tw__Towar (
    tw_Id int NOT NULL PRIMARY KEY,
    tw_Symbol nvarchar(20) NOT NULL,
    tw_Nazwa nvarchar(50) NOT NULL,
    tw_IdGrupa int NULL,
    tw_Pole1 nvarchar(50) NULL,
    tw_Pole2 nvarchar(50) NULL,
    tw_Pole3 nvarchar(50) NULL,
    tw_Pole4 nvarchar(50) NULL,
    tw_Pole5 nvarchar(50) NULL,
    tw_Pole6 nvarchar(50) NULL,
    tw_Pole7 nvarchar(50) NULL,
    tw_Pole8 nvarchar(50) NULL
);
CREATE TABLE tw_CechaTw (
    cht_IdTowar int NOT NULL,
    cht_IdCecha int NOT NULL
);
CREATE TABLE tw_Stan (
    st_TowId int NOT NULL,
    st_MagId int NOT NULL,
    st_Stan money NOT NULL,
    st_StanMin money NOT NULL
);
CREATE TABLE dok_Pozycja (
    ob_Id int NOT NULL PRIMARY KEY,
    ob_DokHanId int NOT NULL,
    ob_TowId int NOT NULL,
    ob_Ilosc money NOT NULL
);
