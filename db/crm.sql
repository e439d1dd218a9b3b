CREATE TABLE Customers (Id char(36) PRIMARY KEY, PictureLogoUrl text, PictureBackgroundUrl text);
CREATE TABLE AspNetUsers (Id varchar(128) PRIMARY KEY, CustomerId char(36), UserName varchar(256) NOT NULL UNIQUE, Email text,
  EmailConfirmed tinyint(1) NOT NULL DEFAULT 0, PasswordHash text, SecurityStamp text, PhoneNumber text,
  PhoneNumberConfirmed tinyint(1) NOT NULL DEFAULT 0, TwoFactorEnabled tinyint(1) NOT NULL DEFAULT 0,
  LockoutEndDateUtc datetime, LockoutEnabled tinyint(1) NOT NULL DEFAULT 0, AccessFailedCount int NOT NULL DEFAULT 0);
CREATE TABLE AspNetRoles (Id varchar(128) PRIMARY KEY, Name varchar(256) NOT NULL UNIQUE);
CREATE TABLE AspNetUserRoles (UserId varchar(128), RoleId varchar(128), PRIMARY KEY (UserId, RoleId));
CREATE TABLE AspNetUserClaims (Id int AUTO_INCREMENT PRIMARY KEY, UserId varchar(128) NOT NULL, ClaimType text, ClaimValue text);
CREATE TABLE AspNetUserLogins (LoginProvider varchar(128), ProviderKey varchar(128), UserId varchar(128), PRIMARY KEY (LoginProvider, ProviderKey, UserId));
CREATE TABLE InvitedUsers (Id char(36) PRIMARY KEY, CustomerId char(36));
CREATE TABLE Meetings (Id int AUTO_INCREMENT PRIMARY KEY, Subject text, StartTime datetime NOT NULL, EndTime datetime NOT NULL);
CREATE TABLE AspNetUserMeetings (Id int AUTO_INCREMENT PRIMARY KEY, AspNetUserId varchar(128), MeetingId int NOT NULL);
CREATE TABLE Companies (Id char(36) PRIMARY KEY, CustomerId char(36), Email text, Name text, City text, Country text, ZipCode text, Phone text, StreetName text);
CREATE TABLE Contacts (Id char(36) PRIMARY KEY, AspNetUsersId varchar(128), Name text, Email text, MobilePhone text, WorkPhone text, Picture text, PictureBytes longblob);

SET @customer = '00000000-0000-0000-0000-00000000c001';
INSERT INTO Customers VALUES (@customer, 'http://localhost:8080/Content/logo.png', 'http://localhost:8080/Content/background.png');
INSERT INTO Companies VALUES ('00000000-0000-0000-0000-00000000c002', @customer, 'info@northwind.example', 'Northwind', 'Seattle', 'USA', '98101', '555-0100', '1 Main Street');
INSERT INTO AspNetUsers (Id, CustomerId, UserName, Email, PasswordHash, SecurityStamp) VALUES
  ('admin', @customer, 'admin@crm.example', 'admin@crm.example', 'AM5BHz0Ajd9jMA6aG7XsnnSp5qTBlZwObUqus5+T6jJZNNiZN/kYxM7Uvk/jLZMiLg==', 'seed-admin'),
  ('user', @customer, 'user@crm.example', 'user@crm.example', 'AAURqKTU+jpaHIzLADarFYg05JnVZggd7XOMC+i/CE+tftU96kgwxg9X37bVFSiaRA==', 'seed-user');
INSERT INTO AspNetRoles VALUES ('admin-role', 'Admin');
INSERT INTO AspNetUserRoles VALUES ('admin', 'admin-role');
INSERT INTO Meetings (Id, Subject, StartTime, EndTime) VALUES
  (1, 'Kick-off', CURDATE() + INTERVAL 9 HOUR, CURDATE() + INTERVAL 10 HOUR),
  (2, 'Budget review', CURDATE() + INTERVAL 2 DAY + INTERVAL 14 HOUR, CURDATE() + INTERVAL 2 DAY + INTERVAL 15 HOUR);
INSERT INTO AspNetUserMeetings (AspNetUserId, MeetingId) VALUES ('admin', 1), ('admin', 2);
INSERT INTO Contacts (Id, AspNetUsersId, Name, Email, MobilePhone, WorkPhone, Picture) VALUES
  ('00000000-0000-0000-0000-00000000c003', 'admin', 'Ann Lee', 'ann@example.com', '555-0101', '555-0102', '/Content/logo.png');
