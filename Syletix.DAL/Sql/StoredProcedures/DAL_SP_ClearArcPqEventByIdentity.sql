IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPqEventByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPqEventByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPqEventByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchivePQEventDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
