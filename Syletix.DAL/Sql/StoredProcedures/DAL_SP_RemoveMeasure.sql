IF OBJECT_ID(N'dbo.DAL_SP_RemoveMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_RemoveMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_RemoveMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchiveMainDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchiveSMProfileRecDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchiveLogDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchivePQMainDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchivePQEventDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchiveElmerDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchivePmaxDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpArchivePqEventWaveDB WHERE keymeasName = @id
    DELETE FROM dbo.SmpMeasNameDB WHERE Id = @id
GO
