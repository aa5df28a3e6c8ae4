IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPqEventByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPqEventByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPqEventByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchivePQEventDB
    WHERE keymeasName = @id
GO
