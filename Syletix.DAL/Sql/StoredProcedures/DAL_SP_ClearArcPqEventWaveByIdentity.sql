IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPqEventWaveByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPqEventWaveByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPqEventWaveByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchivePqEventWaveDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
