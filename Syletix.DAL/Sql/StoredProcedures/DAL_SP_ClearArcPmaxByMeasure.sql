IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPmaxByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPmaxByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPmaxByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchivePmaxDB
    WHERE keymeasName = @id
GO
