IF OBJECT_ID(N'dbo.DAL_SP_ClearArcSProfileByObject', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_ClearArcSProfileByObject
GO
CREATE PROCEDURE dbo.DAL_SP_ClearArcSProfileByObject
    @id int
AS
    DELETE FROM dbo.SmpArchiveSMProfileRecDB
    WHERE keymeasName IN (SELECT m.Id FROM dbo.SmpMeasNameDB m
        INNER JOIN dbo.SmpIdentifyDB i ON i.Id = m.identifyDB WHERE i.objekt = @id)
        AND SxMProfile = 1
GO
