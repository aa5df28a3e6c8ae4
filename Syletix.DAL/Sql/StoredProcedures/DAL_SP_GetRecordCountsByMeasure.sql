IF OBJECT_ID(N'dbo.DAL_SP_GetRecordCountsByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_GetRecordCountsByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_GetRecordCountsByMeasure
    @id int
AS
    SET NOCOUNT ON
    SELECT 'SmpArchiveMainDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveMainDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchiveSProfileRecDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND SxMProfile = 1
    UNION ALL
    SELECT 'SmpArchiveMProfileRecDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id AND SxMProfile = 0
    UNION ALL
    SELECT 'SmpArchiveLogDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveLogDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePQMainDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePQMainDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePQEventDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePQEventDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchiveElmerDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchiveElmerDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePmaxDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePmaxDB WHERE keymeasName = @id
    UNION ALL
    SELECT 'SmpArchivePqEventWaveDB' AS Name, COUNT(*) AS cnt FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName = @id
GO
