CREATE TABLE Reports (
    ReportCode int NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Arabic_Name nvarchar(200) NULL
);

CREATE TABLE ReportsAppModules (
    ReportCode int NOT NULL,
    AppModuleCode int NOT NULL,
    PRIMARY KEY (ReportCode, AppModuleCode)
);

CREATE TABLE EmailTemplate (
    EmailTemplateCode int NOT NULL PRIMARY KEY,
    Name nvarchar(200) NULL,
    Arabic_Name nvarchar(200) NULL,
    EmailTemplateTypeCode int NOT NULL,
    Subject nvarchar(500) NULL,
    Body nvarchar(4000) NULL,
    IsDefault bit NOT NULL,
    SubjectAppendCode int NULL,
    GeneralTypeCode tinyint NULL,
    JobTypeCode int NULL
);

CREATE TABLE LabelsName (
    LabelKey nvarchar(200) NOT NULL PRIMARY KEY,
    Name nvarchar(500) NULL,
    Arabic_Name nvarchar(500) NULL
);

CREATE TABLE ConfigParameter (
    ConfigKey nvarchar(200) NOT NULL PRIMARY KEY,
    ConfigValue nvarchar(4000) NULL
);
