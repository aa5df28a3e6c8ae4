IF OBJECT_ID(N'dbo.DAL_SP_ClearArcSProfileByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcSProfileByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcSProfileByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchiveSMProfileRecDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
        AND SxMProfile = 1
GO
