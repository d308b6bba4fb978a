-- The tables of AlterioDBContext, named as Entity Framework maps them. Safe to load again.
CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE IF NOT EXISTS dbo."tbCategory" (
    "CatID" serial PRIMARY KEY,
    "CatNameVN" varchar(200),
    "CatNameEN" varchar(200),
    "CreateDate" timestamp,
    "UpdateDate" timestamp
);

CREATE TABLE IF NOT EXISTS dbo."tbSubCategory" (
    "SubID" serial PRIMARY KEY,
    "CatID" int4 NOT NULL REFERENCES dbo."tbCategory" ("CatID"),
    "SubNameVN" varchar(200),
    "SubNameEN" varchar(200),
    "SubDescriptionVN" text,
    "SubDescriptionEN" text,
    "CreateDate" timestamp,
    "UpdateDate" timestamp
);

CREATE TABLE IF NOT EXISTS dbo."tbProduct" (
    "ProductID" serial PRIMARY KEY,
    "SubID" int4 NOT NULL REFERENCES dbo."tbSubCategory" ("SubID"),
    "ProductNameVN" varchar(500),
    "ProductNameEN" varchar(500),
    "SpecificationVN" varchar(200),
    "SpecificationEN" varchar(200),
    "DescriptionVN" varchar(1000),
    "DescriptionEN" varchar(1000),
    "ProductUrl" text,
    "CreateDate" timestamp,
    "UpdateDate" timestamp
);

CREATE TABLE IF NOT EXISTS dbo."tbCompany" (
    "CompanyID" serial PRIMARY KEY,
    "CompanyNameVN" varchar(200),
    "CompanyNameEN" varchar(200),
    "AddressVN" varchar(200),
    "AddressEN" varchar(200),
    "Tel" varchar(20),
    "Fax" varchar(20),
    "Email" varchar(100),
    "Logo" text,
    "Banner" text,
    "Customer" text,
    "IntroductionVN" text,
    "IntroductionEN" text
);

CREATE TABLE IF NOT EXISTS dbo."tbExhibition" (
    "ExhID" serial PRIMARY KEY,
    "TitleVN" varchar(500),
    "TitleEN" varchar(500),
    "StartDate" timestamp,
    "EndDate" timestamp,
    "StartHour" int2 NOT NULL,
    "EndHour" int2 NOT NULL,
    "StartMinute" int2 NOT NULL,
    "EndMinute" int2 NOT NULL,
    "VenueVN" varchar(200),
    "VenueEN" varchar(200),
    "SubjectVN" text,
    "SubjectEN" text,
    "AttendedVN" varchar(200),
    "AttendedEN" varchar(200),
    "AreaVN" text,
    "AreaEN" text,
    "GuestAttendVN" varchar(200),
    "GuestAttendEN" varchar(200),
    "HolderVN" text,
    "HolderEN" text,
    "CooperateVN" text,
    "CooperateEN" text,
    "SponsorVN" text,
    "SponsorEN" text,
    "SponsorInfVN" text,
    "SponsorInfEN" text,
    "TargetVN" text,
    "TargetEN" text
);

CREATE TABLE IF NOT EXISTS dbo."tbRelax" (
    "RelaxID" serial PRIMARY KEY,
    "RelaxTitleVN" text,
    "RelaxTitleEN" text,
    "RelaxContentVN" text,
    "RelaxContentEN" text,
    "RelaxImg" text,
    "CreateDate" timestamp NOT NULL,
    "UpdateDate" timestamp NOT NULL
);

CREATE TABLE IF NOT EXISTS dbo."tbVideo" (
    "VideoID" serial PRIMARY KEY,
    "VideoTitleVN" varchar(100),
    "VideoTitleEN" varchar(100),
    "VideoDescriptionVN" varchar(1000),
    "VideoDescriptionEN" varchar(1000),
    "VideoURL" text,
    "Thumbnail" text,
    "CreateDate" timestamp,
    "UpdateDate" timestamp
);

CREATE TABLE IF NOT EXISTS dbo."tbLink" (
    "ID" serial PRIMARY KEY,
    "NameVN" varchar(200),
    "NameEN" varchar(200),
    "Link" varchar(200)
);

CREATE TABLE IF NOT EXISTS dbo."tbNews" ("NewsID" serial PRIMARY KEY);

CREATE TABLE IF NOT EXISTS dbo."tbFeatureEvent" ("FeatureID" serial PRIMARY KEY);

CREATE OR REPLACE VIEW dbo."vSubNavigation" AS
    SELECT s."SubID", c."CatID", c."CatNameVN", c."CatNameEN", s."SubNameVN", s."SubNameEN"
    FROM dbo."tbCategory" c JOIN dbo."tbSubCategory" s ON s."CatID" = c."CatID";
