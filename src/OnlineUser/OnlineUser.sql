-- The OnlineUser database for a real SQL Server: the visits table and the procedures that
-- dal/OnlineUserClass runs through bal/BalExe.
CREATE DATABASE OnlineUser;
GO
USE OnlineUser;
GO
CREATE TABLE visits (
    id INT IDENTITY PRIMARY KEY,
    ip NVARCHAR(255) NOT NULL,
    visitdate DATE NOT NULL
);
GO
CREATE PROCEDURE onlineuser @ip NVARCHAR(255) AS
    SET NOCOUNT ON;
    INSERT INTO visits (ip, visitdate) VALUES (@ip, CAST(GETDATE() AS DATE));
GO
CREATE PROCEDURE selectomnlineuseer AS
    SELECT COUNT(*) FROM visits WHERE visitdate = CAST(GETDATE() AS DATE);
GO
CREATE PROCEDURE yesterdayonline AS
    SELECT COUNT(*) FROM visits WHERE visitdate = DATEADD(DAY, -1, CAST(GETDATE() AS DATE));
GO
CREATE PROCEDURE viweall AS
    SELECT COUNT(*) FROM visits;
GO
