IF OBJECT_ID(N'dbo.DAL_SP_ClearArcElmerByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcElmerByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcElmerByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchiveElmerDB
    WHERE keymeasName = @id
GO
