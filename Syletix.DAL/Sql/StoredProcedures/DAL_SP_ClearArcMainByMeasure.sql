IF OBJECT_ID(N'dbo.DAL_SP_ClearArcMainByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcMainByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcMainByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchiveMainDB
    WHERE keymeasName = @id
GO
