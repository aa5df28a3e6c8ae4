IF OBJECT_ID(N'dbo.DAL_SP_ClearArcLogByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcLogByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcLogByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchiveLogDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
