IF OBJECT_ID(N'dbo.DAL_SP_ClearArcPmaxByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcPmaxByObject
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcPmaxByObject
    @id int
AS
    DELETE FROM dbo.SmpArchivePmaxDB
    WHERE keymeasName IN (SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id)
GO
