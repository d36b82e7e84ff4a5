/*
 * Encrypts and decrypts serial-number strings with DES, each method using one of three static
 * 8-character keys that doubles as its IV. Ciphertext is carried as uppercase hex with two digits
 * per byte. Both encrypt methods produce that form, and DecryptSNList parses it back to bytes
 * before decrypting. Each method uses only its own key, so text encrypted with one key cannot be
 * decrypted correctly with another.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace IxneZa
{
    class DBEncrypt
    {
        /// <summary>
        /// Each key string must encode to exactly 8 bytes, the DES key and block size, or assigning
        /// Key and IV throws.
        /// </summary>
        static string sKey2 = "KEYPLHD1";

        static string sKeyUpdate = "KEYPLHD2";

        static string sKey_DB = "KEYPLHD3";

        /// <summary>
        /// 解密SN号（接收本机的授权文件时使用）
        /// </summary>
        /// <param name="strDecrypt"></param>
        /// <returns></returns>
        public static string DecryptSNList(string strDecrypt)
        {
            try
            {
                DESCryptoServiceProvider dc = new DESCryptoServiceProvider();
                // Parses pairs of hex digits, so "0AFF" becomes bytes 0x0A and 0xFF. An odd
                // trailing digit is dropped by the integer division.
                byte[] tmpbyte = new byte[strDecrypt.Length / 2];
                for (int i = 0; i < strDecrypt.Length / 2; i++)
                {
                    int sfint = System.Convert.ToInt32(strDecrypt.Substring(i * 2, 2), 16);
                    byte sfbyte = (byte)sfint;
                    tmpbyte[i] = sfbyte;
                }


                dc.Key = Encoding.ASCII.GetBytes(sKey2);
                dc.IV = Encoding.ASCII.GetBytes(sKey2);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, dc.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(tmpbyte, 0, tmpbyte.Length);
                // FlushFinalBlock strips the default PKCS7 padding and throws on a wrong key or
                // damaged input. The catch turns that into the fixed fallback string.
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray(), 0, ms.ToArray().Length);
            }
            catch
            {
                // Every failure, including malformed hex, returns this fixed string instead of
                // throwing, so callers see an ordinary string rather than an exception.
                return "11111111111";
            }
        }

        /// <summary>
        /// 更新包序列号加密
        /// </summary>
        /// <param name="strEncrypt"></param>
        /// <returns></returns>
        public static string EncryptUpgrade(string strEncrypt)
        {
            DESCryptoServiceProvider dc = new DESCryptoServiceProvider();
            // Plaintext bytes come from the system default code page, so non-ASCII text can
            // encrypt differently on machines with different code pages.
            byte[] tmpStr = Encoding.Default.GetBytes(strEncrypt);
            
            dc.Key = Encoding.UTF8.GetBytes(sKeyUpdate);
            dc.IV = Encoding.UTF8.GetBytes(sKeyUpdate);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, dc.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(tmpStr, 0, tmpStr.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();

            // Each ciphertext byte becomes two uppercase hex digits. With PKCS7 padding the output
            // is a multiple of 16 digits; for example, an 11-character ASCII serial pads to 16
            // bytes, which gives 32 digits.
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString(); //将生成的字符串作为方法的返回值
        }

        /// <summary>
        /// 加密序列号
        /// </summary>
        /// <returns></returns>
        public static string EncryptDBList(string strEncrypt)
        {
            DESCryptoServiceProvider dc = new DESCryptoServiceProvider();
            // Same scheme as EncryptUpgrade but keyed with sKey_DB. DB.UpdateDBPwdKey stores this
            // hex text in the database.
            byte[] tmpStr = Encoding.Default.GetBytes(strEncrypt);

            dc.Key = Encoding.ASCII.GetBytes(sKey_DB);
            dc.IV = Encoding.ASCII.GetBytes(sKey_DB);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, dc.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(tmpStr, 0, tmpStr.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString(); //将生成的字符串作为方法的返回值
        }
    }
}
