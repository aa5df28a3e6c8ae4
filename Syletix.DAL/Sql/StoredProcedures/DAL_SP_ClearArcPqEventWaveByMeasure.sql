IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPqEventWaveByMeasure', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPqEventWaveByMeasure
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPqEventWaveByMeasure
    @id int
AS
    DELETE FROM dbo.SmpArchivePqEventWaveDB
    WHERE keymeasName = @id
GO
