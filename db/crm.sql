CREATE TABLE Customers (Id char(36) PRIMARY KEY, PictureLogoUrl text, PictureBackgroundUrl text);
CREATE TABLE AspNetUsers (Id varchar(128) PRIMARY KEY, CustomerId char(36), UserName varchar(256) NOT NULL UNIQUE, Email text,
  EmailConfirmed bool DEFAULT 0, PasswordHash text, SecurityStamp text, PhoneNumber text, PhoneNumberConfirmed bool DEFAULT 0,
  TwoFactorEnabled bool DEFAULT 0, LockoutEndDateUtc datetime, LockoutEnabled bool DEFAULT 0, AccessFailedCount int DEFAULT 0);
CREATE TABLE AspNetRoles (Id text, Name text);
CREATE TABLE AspNetUserRoles (UserId text, RoleId text);
CREATE TABLE AspNetUserClaims (Id int AUTO_INCREMENT PRIMARY KEY, UserId text, ClaimType text, ClaimValue text);
CREATE TABLE AspNetUserLogins (LoginProvider text, ProviderKey text, UserId text);
CREATE TABLE InvitedUsers (Id char(36) PRIMARY KEY, CustomerId char(36));
CREATE TABLE Meetings (Id int AUTO_INCREMENT PRIMARY KEY, Subject text, StartTime datetime, EndTime datetime);
CREATE TABLE AspNetUserMeetings (Id int AUTO_INCREMENT PRIMARY KEY, AspNetUserId text, MeetingId int);
CREATE TABLE Companies (Id char(36) PRIMARY KEY, CustomerId char(36), Email text, Name text, City text, Country text, ZipCode text, Phone text, StreetName text);
CREATE TABLE Contacts (Id char(36) PRIMARY KEY, AspNetUsersId text, Name text, Email text, MobilePhone text, WorkPhone text, Picture text, PictureBytes blob);

SET @c = UUID();
INSERT INTO Customers VALUES (@c, 'http://localhost:8080/Content/logo.png', 'http://localhost:8080/Content/background.png');
INSERT INTO Companies VALUES (UUID(), @c, 'info@northwind.example', 'Northwind', 'Seattle', 'USA', '98101', '555-0100', '1 Main Street');
INSERT INTO AspNetUsers (Id, CustomerId, UserName, Email, PasswordHash, SecurityStamp) VALUES
  ('admin', @c, 'admin@crm.example', 'admin@crm.example', 'AM5BHz0Ajd9jMA6aG7XsnnSp5qTBlZwObUqus5+T6jJZNNiZN/kYxM7Uvk/jLZMiLg==', 'admin'),
  ('user', @c, 'user@crm.example', 'user@crm.example', 'AAURqKTU+jpaHIzLADarFYg05JnVZggd7XOMC+i/CE+tftU96kgwxg9X37bVFSiaRA==', 'user');
INSERT INTO AspNetRoles VALUES ('admin', 'Admin');
INSERT INTO AspNetUserRoles VALUES ('admin', 'admin');
INSERT INTO Meetings VALUES (1, 'Kick-off', CURDATE() + INTERVAL 9 HOUR, CURDATE() + INTERVAL 10 HOUR),
  (2, 'Budget review', CURDATE() + INTERVAL 62 HOUR, CURDATE() + INTERVAL 63 HOUR);
INSERT INTO AspNetUserMeetings VALUES (1, 'admin', 1), (2, 'admin', 2);
INSERT INTO Contacts VALUES (UUID(), 'admin', 'Ann Lee', 'ann@example.com', '555-0101', '555-0102', '/Content/logo.png', NULL);
