-- Schema of the site's SQLite database; the build creates App_Data/ExchangeMessages.db from it.

-- The messages that the exchanges broadcast, one row a message.
CREATE TABLE ExchangeMessage (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    SegmentId INTEGER NOT NULL,   -- FT.TradingBL.ExchangeSegment
    MessageTime TEXT NOT NULL,    -- local time, yyyy-MM-dd HH:mm:ss
    Message TEXT NOT NULL
);
CREATE INDEX IX_ExchangeMessage_Segment ON ExchangeMessage (SegmentId, MessageTime);

-- The exchange codes of User.ExchangesAllowed and their segments.
CREATE TABLE ExchangeSegment (
    Exchange TEXT PRIMARY KEY,
    SegmentId INTEGER NOT NULL
);
INSERT INTO ExchangeSegment (Exchange, SegmentId) VALUES
    ('NSE', 1), ('FNO', 2), ('BSE', 3), ('BFO', 4), ('MCXFUT', 5), ('NCDEXFUT', 6),
    ('NSELSPT', 7), ('MCXSXCURFUT', 8), ('MCXSXEQ', 9), ('MCXSXFAO', 10), ('DSEEQ', 11),
    ('NMCEFUT', 12), ('NSECDS', 13), ('UCXFUT', 14), ('DGCXFUT', 15), ('BFXFUT', 16), ('NSEOTS', 17);
