IF OBJECT_ID(N'dbo.DAL_SP_WaitFor', N'P') IS NOT NULL
    DROP PROCEDURE dbo.DAL_SP_WaitFor
GO
CREATE PROCEDURE dbo.DAL_SP_WaitFor
    @delay char(8) = '00:00:05'
AS
    WAITFOR DELAY @delay
GO
