IF OBJECT_ID(N'dbo.DAL_SP_StatsByDateAndMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_StatsByDateAndMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_StatsByDateAndMeasure
    @dateStart datetime,
    @dateStop datetime,
    @id int
AS
    SET NOCOUNT ON
    SELECT 'SmpArchiveMainDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchiveMainDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
    UNION ALL
    SELECT 'SmpArchiveSProfileRecDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop AND SxMProfile = 1
    UNION ALL
    SELECT 'SmpArchiveMProfileRecDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop AND SxMProfile = 0
    UNION ALL
    SELECT 'SmpArchiveLogDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchiveLogDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
    UNION ALL
    SELECT 'SmpArchivePQMainDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchivePQMainDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
    UNION ALL
    SELECT 'SmpArchivePQEventDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchivePQEventDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
    UNION ALL
    SELECT 'SmpArchiveElmerDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchiveElmerDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
    UNION ALL
    SELECT 'SmpArchivePmaxDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchivePmaxDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
    UNION ALL
    SELECT 'SmpArchivePqEventWaveDB' AS Name, COUNT(*) AS cnt, MIN(keyTime) AS MINTIME, MAX(keyTime) AS MAXTIME
    FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName = @id AND keyTime >= @dateStart AND keyTime <= @dateStop
GO
