IF OBJECT_ID(N'dbo.DAL_SP_ClearArcLogByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcLogByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcLogByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchiveLogDB
    WHERE keymeasName = @id
GO
