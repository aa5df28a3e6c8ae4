IF OBJECT_ID(N'dbo.DAL_SP_GetDateRangesByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_GetDateRangesByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_GetDateRangesByMeasure
    @id int
AS
    SET NOCOUNT ON
    SELECT 'SmpArchiveMainDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveMainDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchiveSProfileRecDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND SxMProfile = 1
    UNION ALL
    SELECT 'SmpArchiveMProfileRecDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND SxMProfile = 0
    UNION ALL
    SELECT 'SmpArchiveLogDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveLogDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePQMainDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePQMainDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePQEventDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePQEventDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchiveElmerDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchiveElmerDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePmaxDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePmaxDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePqEventWaveDB' AS Name, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName = @id
GO
