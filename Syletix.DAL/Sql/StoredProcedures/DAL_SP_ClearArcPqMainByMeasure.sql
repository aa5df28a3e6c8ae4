IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPqMainByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPqMainByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPqMainByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchivePQMainDB
    WHERE keymeasName = @id
GO
