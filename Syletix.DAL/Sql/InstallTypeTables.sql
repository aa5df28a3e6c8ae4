-- Rows of the event-type tables (SQL Server). XPO creates the tables (ServiceBll.UpdateSchema)
-- before SyletixDAL.installTypeTables runs this script; rows already present are kept.
--
-- EventTypeDB (log events, key Num): only the codes that SmpArchiveLogDB.Additionalc tells apart.
INSERT INTO dbo.EventTypeDB (Num, Name)
SELECT v.Num, v.Name
FROM (VALUES
    (4, N'Event 0x0004: version'),
    (111, N'Event 0x006F: error code'),
    (512, N'Event 0x0200: address'),
    (513, N'Event 0x0201: address'),
    (514, N'Event 0x0202: address'),
    (515, N'Event 0x0203: address'),
    (516, N'Event 0x0204: address'),
    (517, N'Event 0x0205: address'),
    (518, N'Event 0x0206: address')
) AS v (Num, Name)
WHERE NOT EXISTS (SELECT 1 FROM dbo.EventTypeDB e WHERE e.Num = v.Num)
GO
-- PqEventTypeDB (power-quality events, key Id): the code names no event type number, so no rows
-- are installed; SmpArchivePQEventDB adds an "Undefined typ:N" row for each number it meets.
