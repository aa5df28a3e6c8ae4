IF OBJECT_ID(N'dbo.spDropDataTables', N'P') IS NOT NULL
    DROP PROCEDURE dbo.spDropDataTables
GO
CREATE PROCEDURE dbo.spDropDataTables
AS
    DECLARE @sql nvarchar(max)
    SET @sql = N''
    SELECT @sql = @sql + N'ALTER TABLE ' + QUOTENAME(OBJECT_SCHEMA_NAME(parent_object_id)) + N'.'
        + QUOTENAME(OBJECT_NAME(parent_object_id)) + N' DROP CONSTRAINT ' + QUOTENAME(name) + N';'
    FROM sys.foreign_keys
    SELECT @sql = @sql + N'DROP TABLE ' + QUOTENAME(SCHEMA_NAME(schema_id)) + N'.' + QUOTENAME(name) + N';'
    FROM sys.tables WHERE is_ms_shipped = 0
    EXEC sp_executesql @sql
GO
