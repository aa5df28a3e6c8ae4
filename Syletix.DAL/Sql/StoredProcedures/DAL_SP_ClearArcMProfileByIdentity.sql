IF OBJECT_ID(N'dbo.DAL_SP_ClearArcMProfileByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcMProfileByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcMProfileByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchiveSMProfileRecDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
        AND SxMProfile = 0
GO
