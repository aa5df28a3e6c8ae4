IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPmaxByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPmaxByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPmaxByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchivePmaxDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
