-- Zastępstwo: baza ERP (SQL Server) na PostgreSQL. Tabele ERP, których używa program, z kolumnami,
-- które czyta i zapisuje, oraz to, czego PostgreSQL potrzebuje, by przyjąć wysyłany T-SQL bez zmian:
-- GetDate(), "+" między tekstami, porównanie kolumn bit (boolean) z 0 i 1. "select top N" zamienia
-- klasa Infra.Bazy.PostgreSQL (stubs/PostgreSQL.cs).
CREATE FUNCTION getdate() RETURNS timestamp AS $$ SELECT localtimestamp $$ LANGUAGE sql STABLE;
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
CREATE FUNCTION bit_rowne(boolean, integer) RETURNS boolean AS $$ SELECT $1 = ($2 <> 0) $$ LANGUAGE sql IMMUTABLE;
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bit_rowne);

CREATE TABLE FAFaktNag (
    RejestrFaktur varchar, NrFaktury int, FormatNumeruFaktury varchar, ZnakRozdzielajacy varchar,
    RokSprzedazy int, MiesiacSprzedazy int, DataSprzedazy timestamp, DataWystawienia timestamp,
    SposobZaplaty varchar, NazwaSposobuZaplaty varchar, TypZaplaty varchar, TerminZaplaty timestamp,
    WystawilUpowazniony varchar, Wydrukowano boolean, ZamowienieOferta varchar, SrodekTransportu varchar,
    Pole30 varchar, TekstDodatkowy varchar, WalutaSymbol varchar, WalutaKwota numeric(14,2),
    WalutaPrzelwZl numeric(10,4), NrTabeliKursow varchar, NrParag int, NrKasyFis varchar, PrzetranDoFK boolean,
    PlatnikSySlow varchar, PlatnikSyKth varchar, PlatnikTypKth char(1), PlatnikSyKraj varchar,
    PlatnikNaSkrKth varchar, PlatnikNaKth1 varchar, PlatnikNaKth2 varchar, PlatnikNaKth3 varchar,
    PlatnikNaKth4 varchar, PlatnikNaKth5 varchar, PlatnikNaKth6 varchar, PlatnikKodPoczt varchar,
    PlatnikPoczta varchar, PlatnikMiejscowosc varchar, PlatnikUlica varchar, PlatnikNrDomu varchar,
    PlatnikNrLokalu varchar, PlatnikNIP varchar,
    OdbiorcaSySlow varchar, OdbiorcaSyKth varchar, OdbiorcaTypKth char(1), OdbiorcaSyKraj varchar,
    OdbiorcaNaSkrKth varchar, OdbiorcaNaKth1 varchar, OdbiorcaNaKth2 varchar, OdbiorcaNaKth3 varchar,
    OdbiorcaNaKth4 varchar, OdbiorcaNaKth5 varchar, OdbiorcaNaKth6 varchar, OdbiorcaKodPoczt varchar,
    OdbiorcaPoczta varchar, OdbiorcaMiejscowosc varchar, OdbiorcaUlica varchar, OdbiorcaNrDomu varchar,
    OdbiorcaNrLokalu varchar, OdbiorcaNIP varchar,
    MiejsceWystawienia varchar, Oper varchar, DataCzas timestamp,
    PRIMARY KEY (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy));

CREATE TABLE FAFaktNagDodInfo (
    RejestrFaktur varchar, NrFaktury int, RokSprzedazy int, MiesiacSprzedazy int,
    RozliczonaZaliczka boolean, Sporzadzil varchar, Sprzedawca varchar, Odebral varchar,
    NrZamowienia varchar, Uwagi varchar, KwotaZaliczki numeric(14,2), DataZaliczki timestamp,
    CzynszKlucz varchar, CzynszAdres varchar, CzynszOpis varchar, Oper varchar, DataCzas timestamp,
    PRIMARY KEY (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy));

CREATE TABLE FAFaktPoz (
    RejestrFaktur varchar, NrFaktury int, RokSprzedazy int, MiesiacSprzedazy int, Lp int, NrLinii int,
    KodCennika varchar, NazwaCennika varchar, KodPozycjiCennikowej varchar,
    NazwaPozycji1 varchar, NazwaPozycji2 varchar, NazwaPozycji3 varchar, NazwaPozycji4 varchar,
    NazwaPozycji5 varchar, JednostkaMiary varchar, Ilosc numeric(14,4), CenaJednostkowa numeric(14,5),
    CenaPoUpuscie numeric(14,5), CenIleMiejscDzies int, UpustProcent numeric(4,1), UpustWartosc numeric(14,2),
    NettoWartosc numeric(14,2), VatProcent numeric(4,1), VatWartosc numeric(14,2), PozVat int,
    PozycjaZaliczkowa boolean, SWW varchar, SyMag int, SyMat varchar, SyZak int, Tekst varchar, WyrCen int,
    Oper varchar, DataCzas timestamp,
    PRIMARY KEY (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp));

CREATE TABLE FAFaktPozDodInfo (
    RejestrFaktur varchar, NrFaktury int, RokSprzedazy int, MiesiacSprzedazy int, Lp int,
    KluczInfo varchar, RozliczonaZaliczka boolean, RejestrFakturZal varchar, NrFakturyZal int,
    RokSprzedazyZal int, MiesiacSprzedazyZal int, LpZal int, Oper varchar, DataCzas timestamp,
    PRIMARY KEY (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp));

CREATE TABLE FAPozCen (
    KodCennika varchar, KodPozycjiCennikowej varchar, NazwaPozycji1 varchar, NazwaPozycji2 varchar,
    NazwaPozycji3 varchar, NazwaPozycji4 varchar, NazwaPozycji5 varchar, JednostkaMiary varchar,
    VATProcent numeric(4,1), SWW varchar, MaxUpust numeric(4,1), Cena1 numeric(14,5), Cena2 numeric(14,5),
    Cena3 numeric(14,5), Cena4 numeric(14,5), Cena5 numeric(14,5), Oper varchar, DataCzas timestamp,
    PRIMARY KEY (KodCennika, KodPozycjiCennikowej));

CREATE TABLE FARejFakt (
    RejestrFaktur varchar PRIMARY KEY, Nazwa varchar, SposobNumeracji varchar, FormatNumeruFaktury varchar,
    ZnakRozdzielenia varchar, RejFiskal boolean, OdBrutto boolean, RejWalut boolean, Zaliczki boolean,
    RejKorekt boolean, NrWlasny boolean, IleNaWskaznik int, WspolnaNumeracja boolean, TrescDoFK varchar,
    Oper varchar, DataCzas timestamp);

CREATE TABLE FAParGlob (NazwaParam varchar PRIMARY KEY, WartoscParam varchar);

CREATE TABLE CZNaliczeniaMc (
    Rok int, Mc int, KodBudynku varchar, NrDomu varchar, NrLokalu varchar, LpLokatora int, NrDowodu varchar);

CREATE TABLE XSlKth (
    SySlow varchar, SyKth varchar, TypKth char(1), SyKraj varchar, NaSkrKth varchar,
    NaKth1 varchar, NaKth2 varchar, NaKth3 varchar, NaKth4 varchar, NaKth5 varchar, NaKth6 varchar,
    KodPoczt varchar, Ulica varchar, NrDomu varchar, NrLokalu varchar, NIP varchar,
    IdMiejscowosc int, IdPocztaMiejsc int,
    PRIMARY KEY (SySlow, SyKth));

CREATE TABLE XSlKthExtId (
    SySlow varchar, SyKth varchar, ExtId1 varchar, ExtId2 varchar, ExtId3 varchar, ExtId4 varchar,
    Oper varchar, DataCzas timestamp,
    PRIMARY KEY (SySlow, SyKth));

CREATE TABLE XSlMiast (IdMiasta int PRIMARY KEY, NMiasta varchar);

CREATE TABLE XTabVat (SyTabVat int, SyVat varchar, ProcVat numeric(4,1), PozVat int, PRIMARY KEY (SyTabVat, SyVat));

CREATE TABLE XIDokDoD (NrDokumentu varchar, Info2 varchar, KwotaBrutto numeric(14,2));

CREATE TABLE FKRSAquaZaplaty (
    IdZaplaty serial PRIMARY KEY, IdKth bigint, SySlowERP varchar, SyKthERP varchar, DataZap timestamp,
    IdFaktury varchar, KwotaZap numeric(14,2), Opis varchar, Przekazano boolean, Oper varchar, DataCzas timestamp);

INSERT INTO XTabVat VALUES (3, '0%', 0, 1), (3, '23%', 23, 2), (3, '8%', 8, 3), (3, '5%', 5, 4), (3, 'ZW', 0, 5),
    (4, '0%', 0, 1), (4, '23%', 23, 2), (4, '8%', 8, 3), (4, '5%', 5, 4), (4, 'ZW', 0, 5);
