/*
 * Defines a key/value holder and a small SQLite helper. DB builds a connection string for a
 * database file named SECWin32 in the program folder, using the Description field as its password.
 * ExecuteCommand runs one non-query statement on a fresh connection per call. UpdateDBPwdKey uses
 * it to write a DES-encrypted serial number into the Key_blank_Sec table.
 */
using System;
using System.Data.SQLite;

namespace IxneZa
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    public class SandData
    {
        /// <summary>
        /// Both fields start as empty strings, so an instance built with the parameterless
        /// constructor reads back empty strings rather than null.
        /// </summary>
        private string key = "";
        private object value = "";
        public SandData()
        {

        }

        public SandData(string m_key, object m_value)
        {
            key = m_key;
            value = m_value;
        }


        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        public object Value
        {
            get { return value; }
            // this.value is required here because the setter's implicit parameter is also named
            // value and would otherwise shadow the field.
            set { this.value = value; }
        }
    }

    class DB
    {
        /// <summary>
        /// Used as the database password in ConnectionString and assigned only by the constructor.
        /// </summary>
        private string Description;
        public DB()
        {
            Description = "DB_PASSWORD_PLACEHOLDER";
        }
        public string ConnectionString
        {
            get
            {
                // Pooling=true keeps closed connections in a pool. FailIfMissing=false makes
                // opening create an empty database when the file does not exist.
                string cs = Program._strProgramPath + "\\" + "SECWin32";
                string sqlstr = String.Format("Data Source={0};Pooling=true;FailIfMissing=false;Password={1}", cs, Description);
                return sqlstr;
            }
        }
        /// <summary>
        /// Returns the affected row count, or -1 when SQLite throws; other exception types
        /// propagate. The finally block closes the connection before the using blocks dispose it.
        /// </summary>
        public int ExecuteCommand(string connectionString, string SQLString)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand comm = new SQLiteCommand(SQLString, conn))
                {
                    try
                    {
                        conn.Open();
                        int rows = comm.ExecuteNonQuery();
                        return rows;
                    }
                    catch (System.Data.SQLite.SQLiteException)
                    {
                        return -1;
                    }
                    finally
                    {
                        if (conn.State == System.Data.ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新数据库中加密后的序列号
        /// </summary>
        public void UpdateDBPwdKey(string strSN, string strModelType)
        {
            // The statement has no WHERE clause, so every row of Key_blank_Sec receives the same
            // ModelName6 value. The serial is trimmed before encryption.
            string strSQl = "update  Key_blank_Sec set ModelName6 ='" + DBEncrypt.EncryptDBList(strSN.Trim()) + "'";
            ExecuteCommand(ConnectionString, strSQl);
            // Closes the idle pooled connections left by Pooling=true, so none of them keeps the
            // database file open after the update.
            SQLiteConnection.ClearAllPools();

        }

    }
}
