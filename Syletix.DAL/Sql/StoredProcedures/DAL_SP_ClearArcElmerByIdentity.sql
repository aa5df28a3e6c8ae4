IF OBJECT_ID(N'dbo.DAL_SP_ClearArcElmerByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcElmerByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcElmerByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchiveElmerDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
