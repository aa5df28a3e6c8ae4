IF OBJECT_ID(N'dbo.DAL_SP_ClearArcMProfileByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcMProfileByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcMProfileByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchiveSMProfileRecDB
    WHERE keymeasName = @id
        AND SxMProfile = 0
GO
