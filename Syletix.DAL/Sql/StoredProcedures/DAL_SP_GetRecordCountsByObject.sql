IF OBJECT_ID(N'dbo.DAL_SP_GetRecordCountsByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_GetRecordCountsByObject
GO
CREATE PROCEDURE dbo.DAL_SP_GetRecordCountsByObject
    @id int
AS
    SET NOCOUNT ON
    DECLARE @m TABLE (Id int PRIMARY KEY)
    INSERT INTO @m SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id
    SELECT 'SmpArchiveMainDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchiveSProfileRecDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName IN (SELECT Id FROM @m) AND SxMProfile = 1
    UNION ALL
    SELECT 'SmpArchiveMProfileRecDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName IN (SELECT Id FROM @m) AND SxMProfile = 0
    UNION ALL
    SELECT 'SmpArchiveLogDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveLogDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePQMainDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePQMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePQEventDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePQEventDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchiveElmerDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveElmerDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePmaxDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePmaxDB WHERE keymeasName IN (SELECT Id FROM @m)
    UNION ALL
    SELECT 'SmpArchivePqEventWaveDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName IN (SELECT Id FROM @m)
GO
