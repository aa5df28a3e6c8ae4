IF OBJECT_ID(N'dbo.DAL_SP_ClearArcMainByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcMainByObject
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcMainByObject
    @id int
AS
    DELETE FROM dbo.SmpArchiveMainDB
    WHERE keymeasName IN (SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id)
GO
