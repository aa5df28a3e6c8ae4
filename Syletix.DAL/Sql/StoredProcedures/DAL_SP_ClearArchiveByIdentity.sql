IF OBJECT_ID(N'dbo.DAL_SP_ClearArchiveByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArchiveByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArchiveByIdentity
    @id int
AS
    DECLARE @m TABLE (Id int PRIMARY KEY)
    INSERT INTO @m SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id
    DELETE FROM dbo.SmpArchiveMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchiveLogDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePQMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePQEventDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchiveElmerDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePmaxDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName IN (SELECT Id FROM @m)
GO
