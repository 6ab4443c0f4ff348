-- The program's Access file: the tables and column types that FullMethod.CheckStructureTableOffline
-- expects. DataAccess makes the file from this text where it does not exist yet.
-- A Yes/No (BIT) column holds No where a row leaves it out, as in Access.
CREATE TABLE [Kharid] (
    [Code] GUID,
    [HCFaslTypeCode] TINYINT,
    [HCYearCode] INT,
    [IsSent] BIT DEFAULT 0
);

CREATE TABLE [Kharid_Detail] (
    [Radif] INT,
    [IsHagholAmalKari] BIT DEFAULT 0,
    [KalaKhadamatName] TEXT,
    [KalaCode] INT,
    [BargashtType] BIT DEFAULT 0,
    [Price] TEXT,
    [MaliatArzeshAfzoodeh] TEXT,
    [AvarezArzeshAfzoodeh] TEXT,
    [ForoushandePostCode] TEXT,
    [ForoushandePerCityCode] TEXT,
    [ForoushandeTell] TEXT,
    [ForoushandeAddress] TEXT,
    [ForoushandeName] TEXT,
    [ForoushandeLastNameSherkatName] TEXT,
    [ForoushandeEconomicNO] TEXT,
    [ForoushandeNationalCode] TEXT,
    [HCForoushandeTypeCode] TINYINT,
    [ForoushandeHozeh] INT,
    [StateCode] TINYINT,
    [CityCode] INT,
    [IsSent] BIT DEFAULT 0,
    [TempKey] GUID,
    [HCForoushandeType1Code] TINYINT,
    [Sarjam] BIT DEFAULT 0,
    [Takhfif] BIT DEFAULT 0
);

CREATE TABLE [Foroush] (
    [Code] GUID,
    [HCFaslTypeCode] TINYINT,
    [HCYearCode] INT,
    [IsSent] BIT DEFAULT 0
);

CREATE TABLE [Foroush_Detail] (
    [Radif] INT,
    [IsHagholAmalKari] BIT DEFAULT 0,
    [KalaKhadamatName] TEXT,
    [KalaCode] INT,
    [BargashtType] BIT DEFAULT 0,
    [Price] TEXT,
    [MaliatArzeshAfzoodeh] TEXT,
    [AvarezArzeshAfzoodeh] TEXT,
    [KharidarPostCode] TEXT,
    [KharidarPerCityCode] TEXT,
    [KharidarTell] TEXT,
    [KharidarAddress] TEXT,
    [KharidarName] TEXT,
    [KharidarLastNameSherkatName] TEXT,
    [KharidarEconomicNO] TEXT,
    [KharidarNationalCode] TEXT,
    [HCKharidarTypeCode] TINYINT,
    [KharidarHozeh] INT,
    [StateCode] TINYINT,
    [CityCode] INT,
    [IsSent] BIT DEFAULT 0,
    [TempKey] GUID,
    [HCKharidarType1Code] TINYINT,
    [Sarjam] BIT DEFAULT 0,
    [Takhfif] BIT DEFAULT 0
);

CREATE TABLE [Gharardad] (
    [Code] GUID,
    [HCFaslTypeCode] TINYINT,
    [HCYearCode] INT,
    [IsSent] BIT DEFAULT 0
);

CREATE TABLE [Gharardad_Detail] (
    [Radif] INT,
    [GharardadDate] TEXT,
    [GharardadNumber] TEXT,
    [GharardadSubject] TEXT,
    [BargashtType] BIT DEFAULT 0,
    [PaymentDescription] TEXT,
    [PaymentImpurePrice] TEXT,
    [TotalPrice] TEXT,
    [MaliatArzeshAfzoodeh] TEXT,
    [AvarezArzeshAfzoodeh] TEXT,
    [MaliatMaksooreh] TEXT,
    [TarafGaradadNationalCode] TEXT,
    [TarafGaradadEconomicNO] TEXT,
    [HCTarafGaradadTypeCode] TINYINT,
    [TarafGaradadPostCode] TEXT,
    [TarafGaradadPerCodeCity] TEXT,
    [TarafGaradadTell] TEXT,
    [TarafGaradadAddress] TEXT,
    [TarafGaradadName] TEXT,
    [TarafGharardadLastNameSherkatName] TEXT,
    [TarafGaradadHozeh] INT,
    [StateCode] TINYINT,
    [CityCode] INT,
    [IsSent] BIT DEFAULT 0,
    [TempKey] GUID,
    [HcTarafGharardadType1Code] TINYINT,
    [Takhfif] BIT DEFAULT 0
);

CREATE TABLE [Emtenae] (
    [Code] GUID,
    [HCMounthTypeCode] TINYINT,
    [HCYearCode] INT,
    [IsSent] BIT DEFAULT 0
);

CREATE TABLE [Emtenae_Detail] (
    [Radif] INT,
    [KharidarName] TEXT,
    [KharidarAddress] TEXT,
    [KalaKhadamatName] TEXT,
    [KharidDate] TEXT,
    [KharidPrice] TEXT,
    [IsSent] BIT DEFAULT 0,
    [TempKey] GUID,
    [BargashtType] BIT DEFAULT 0,
    [MaliatArzeshAfzoodeh] TEXT,
    [AvarezArzeshAfzoodeh] TEXT,
    [StateCode] TINYINT,
    [CityCode] INT,
    [HCKharidarTypeCode] TINYINT,
    [Takhfif] BIT DEFAULT 0
);

CREATE TABLE [Moshakhasat] (
    [ID] INT,
    [companyNameField] TEXT,
    [oldEconomicNoField] TEXT,
    [newEconomicNoField] TEXT,
    [nationalCodeField] TEXT,
    [taxPayerTypeField] TEXT,
    [postalCodeField] TEXT,
    [telCodeField] TEXT,
    [telNoField] TEXT,
    [faxNoField] TEXT,
    [registrationNoField] TEXT,
    [Address] TEXT,
    [ShahrCode] DECIMAL,
    [EdareKolCode] TINYINT,
    [UserName] TEXT,
    [SabteNam] TINYINT,
    [MoadyName] TEXT,
    [Tabeiat] TINYINT,
    [MobileNo] TEXT
);

CREATE TABLE [Zone] (
    [ShahrCode] DECIMAL,
    [Shahr] TEXT,
    [Ostan] TEXT,
    [OstanCode] INT
);

CREATE TABLE [EdareKol] (
    [EdareKolCode] TINYINT,
    [EdareKolName] TEXT,
    [OstanCode] INT
);
