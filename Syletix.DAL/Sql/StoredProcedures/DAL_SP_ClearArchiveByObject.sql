IF OBJECT_ID(N'dbo.DAL_SP_ClearArchiveByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArchiveByObject
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArchiveByObject
    @id int
AS
    DECLARE @m TABLE (Id int PRIMARY KEY)
    INSERT INTO @m SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id
    DELETE FROM dbo.SmpArchiveMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchiveLogDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePQMainDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePQEventDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchiveElmerDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePmaxDB WHERE keymeasName IN (SELECT Id FROM @m)
    DELETE FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName IN (SELECT Id FROM @m)
GO
