IF OBJECT_ID(N'dbo.DAL_SP_ClearArcLogByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcLogByObject
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcLogByObject
    @id int
AS
    DELETE FROM dbo.SmpArchiveLogDB
    WHERE keymeasName IN (SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id)
GO
