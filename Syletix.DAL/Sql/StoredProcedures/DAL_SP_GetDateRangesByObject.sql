IF OBJECT_ID(N'dbo.DAL_SP_GetDateRangesByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_GetDateRangesByObject
GO
CREATE PROCEDURE dbo.DAL_SP_GetDateRangesByObject
    @id int
AS
    SET NOCOUNT ON
    DECLARE @m TABLE (Id int PRIMARY KEY)
    INSERT INTO @m SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id
    SELECT 'SmpArchiveMainDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchiveSProfileRecDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName IN (SELECT Id FROM @m) AND SxMProfile = 1
    UNION ALL
    SELECT 'SmpArchiveMProfileRecDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName IN (SELECT Id FROM @m) AND SxMProfile = 0
    UNION ALL
    SELECT 'SmpArchiveLogDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveLogDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePQMainDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePQMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePQEventDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePQEventDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchiveElmerDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveElmerDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePmaxDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePmaxDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePqEventWaveDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName IN (SELECT Id FROM @m)
GO
