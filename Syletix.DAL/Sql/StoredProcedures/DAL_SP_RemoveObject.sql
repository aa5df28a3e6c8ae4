IF OBJECT_ID(N'dbo.DAL_SP_RemoveObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_RemoveObject
GO
CREATE PROCEDURE dbo.DAL_SP_RemoveObject
    @id int
AS
    EXEC dbo.DAL_SP_ClearArchiveByObject @id
    DELETE FROM dbo.SmpMeasNameDB
    WHERE identifyDB IN (SELECT Id FROM dbo.SmpIdentifyDB WHERE objekt = @id)
    DELETE FROM dbo.SmpIdentifyDB WHERE objekt = @id
    DELETE FROM dbo.SmpObjectDB WHERE Id = @id
GO
