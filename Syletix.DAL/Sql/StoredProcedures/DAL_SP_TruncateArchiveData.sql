IF OBJECT_ID(N'dbo.DAL_SP_TruncateArchiveData', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_TruncateArchiveData
GO
CREATE PROCEDURE dbo.DAL_SP_TruncateArchiveData
    @dateStart datetime,
    @dateEnd datetime
AS
    DELETE FROM dbo.SmpArchiveMainDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchiveSMProfileRecDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchiveLogDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchivePQMainDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchivePQEventDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchiveElmerDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchivePmaxDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
    DELETE FROM dbo.SmpArchivePqEventWaveDB WHERE keyTime >= @dateStart AND keyTime <= @dateEnd
GO
