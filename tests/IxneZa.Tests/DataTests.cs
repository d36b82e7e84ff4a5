/*
 * Tests the database and encoding helpers. The first test points Program._strProgramPath at a
 * fresh temporary folder before it builds a DB, then makes a table by hand and checks what
 * UpdateDBPwdKey stores there and how ExecuteCommand reports failures. The other tests pin down
 * DES output as hex, 16-bit big-endian numbers and sums, hex round trips, and the range of device
 * error codes that have texts.
 */
using System;
using System.Data.SQLite;
using Xunit;

namespace IxneZa.Tests
{
    public class DataTests
    {
        // The encrypted serial goes into the password-protected database.
        [Fact]
        public void UpdateDBPwdKeyWritesTheEncryptedSerialIntoTheEncryptedDatabase()
        {
            // The path is set before DB is constructed. The folder starts empty, so the table and
            // its one empty row are made here to give UpdateDBPwdKey a row to change.
            Program._strProgramPath = FirmwareWindowTests.TempFolder();
            var db = new DB();
            db.ExecuteCommand(db.ConnectionString, "create table Key_blank_Sec (ModelName6 text)");
            db.ExecuteCommand(db.ConnectionString, "insert into Key_blank_Sec values ('')");
            db.UpdateDBPwdKey("  SN0042 ", "type");
            using (var conn = new SQLiteConnection(db.ConnectionString))
            using (var comm = new SQLiteCommand("select ModelName6 from Key_blank_Sec", conn))
            {
                conn.Open();
                Assert.Equal(DBEncrypt.EncryptDBList("SN0042"), comm.ExecuteScalar());
            }
            string withoutPassword = "Data Source=" + Program._strProgramPath + "\\SECWin32";
            Assert.Equal(-1, db.ExecuteCommand(withoutPassword, "update Key_blank_Sec set ModelName6 = ''"));
            Assert.Equal(-1, db.ExecuteCommand(db.ConnectionString, "update Missing_Table set x = 1"));
            // Closes the pooled SQLite connections so the database file is not left held open
            // after the test.
            SQLiteConnection.ClearAllPools();
        }

        // Serial encryption.
        [Fact]
        public void EncryptionsGiveHexOfWholeDesBlocksAndBadInputDecryptsToOnes()
        {
            string db = DBEncrypt.EncryptDBList("SN0042"), upgrade = DBEncrypt.EncryptUpgrade("SN0042");
            // Every 16 uppercase hex digits are one 8-byte DES block, so the pattern accepts only
            // a whole number of blocks.
            Assert.Matches("^([0-9A-F]{16})+$", db);
            Assert.Matches("^([0-9A-F]{16})+$", upgrade);
            Assert.NotEqual(db, upgrade);
            // Text that is not hex is expected to decrypt to eleven '1' characters instead of
            // throwing.
            Assert.Equal("11111111111", DBEncrypt.DecryptSNList("not hex"));
        }

        // Conversions and device error texts.
        [Fact]
        public void NumbersAndSumsAreLow16BitsBigEndian()
        {
            // Only the low 16 bits of 0x51234 are kept, 0x1234, written high byte first.
            Assert.Equal(new byte[] { 0x12, 0x34 }, DataClass.intTobyte(0x51234));
            byte[] block = new byte[300];
            for (int i = 0; i < block.Length; i++)
            {
                block[i] = 0xFF;
            }
            // Worked sum: 300 × 0xFF = 76500 = 0x12AD4; its low 16 bits, 0x2AD4, give the bytes 2A
            // D4.
            Assert.Equal(new byte[] { 0x2A, 0xD4 }, DataClass.CheckSum(block));
        }

        [Fact]
        public void HexConversionsRoundTrip()
        {
            byte[] bytes = { 0x0A, 0xFF, 0x01 };
            // ByteToHexStr puts a space after every byte, the last one included; byteToHexStr
            // joins the bytes without spaces; strToToHexByte reads the spaced form back.
            Assert.Equal("0A FF 01 ", DataClass.ByteToHexStr(bytes));
            Assert.Equal("0AFF01", DataClass.byteToHexStr(bytes));
            Assert.Equal(bytes, DataClass.strToToHexByte("0A FF 01"));
            // With true the pairs come out lowercase and comma separated. The odd-length "OK064"
            // gains a trailing 20, a space, which the round trip on 293 keeps; the even-length
            // text on 294 comes back unchanged.
            Assert.Equal("4f,4b,30,36,34,20", DataClass.ToHex("OK064", "ASCII", true));
            Assert.Equal("OK064 ", DataClass.UnHex(DataClass.ToHex("OK064", "ASCII", false), "ASCII"));
            Assert.Equal("\tOK\n", DataClass.UnHex(DataClass.ToHex("\tOK\n", "ASCII", false), "ASCII"));
            Assert.Throws<ArgumentException>(() => DataClass.UnHex("4G4B", "ASCII"));
        }

        [Fact]
        public void ErrorCodesHaveTextsOnlyFrom225To230()
        {
            // Codes 225 to 230 each have a non-empty text; 224 and 231, just outside that range,
            // give the empty string.
            Assert.Equal("数据编号错误", DataClass.GetErrCode(226));
            Assert.Equal("Flash写入失败", DataClass.GetErrCode(230));
            for (int code = 225; code <= 230; code++)
            {
                Assert.NotEqual("", DataClass.GetErrCode(code));
            }
            Assert.Equal("", DataClass.GetErrCode(224));
            Assert.Equal("", DataClass.GetErrCode(231));
        }
    }
}
