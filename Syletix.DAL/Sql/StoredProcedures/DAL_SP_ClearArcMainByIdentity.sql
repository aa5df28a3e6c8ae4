IF OBJECT_ID(N'dbo.DAL_SP_ClearArcMainByIdentity', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcMainByIdentity
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcMainByIdentity
    @id int
AS
    DELETE FROM dbo.SmpArchiveMainDB
    WHERE keymeasName IN (SELECT Id FROM dbo.SmpMeasNameDB WHERE identifyDB = @id)
GO
