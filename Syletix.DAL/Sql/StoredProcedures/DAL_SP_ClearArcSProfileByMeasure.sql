IF OBJECT_ID(N'dbo.DAL_SP_ClearArcSProfileByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcSProfileByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcSProfileByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchiveSMProfileRecDB
    WHERE keymeasName = @id
        AND SxMProfile = 1
GO
