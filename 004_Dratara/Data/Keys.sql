-- The hardware-keys database (pl/keys.rta) that Connection.HWKeyConnectionString opens, in Jet SQL:
-- the keys the workstation has registered (HWKeySelect adds a row per FTDI serial). It ships empty.
CREATE TABLE HardwareKeys(HardwareKeyID AUTOINCREMENT(1,1), FTDISerial TEXT(50), Active YESNO, Name TEXT(50), Custom1 TEXT(255), Custom2 TEXT(255));
