IF OBJECT_ID(N'dbo.DAL_SP_RemoveIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_RemoveIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_RemoveIdentity
    @id int
AS
    EXEC dbo.DAL_SP_ClearArchiveByIdentity @id
    DELETE FROM dbo.SmpMeasNameDB WHERE identifyDB = @id
    DELETE FROM dbo.SmpIdentifyDB WHERE Id = @id
GO
