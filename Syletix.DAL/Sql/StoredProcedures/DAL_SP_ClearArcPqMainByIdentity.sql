IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPqMainByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPqMainByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPqMainByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchivePQMainDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
