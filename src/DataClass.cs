/*
 * Converts between bytes, numbers, text and several hex text formats. These are space-separated
 * uppercase pairs, unseparated uppercase, %-prefixed lowercase without zero padding, and lowercase
 * comma-separated. Convert10To16 and strToToHexByte chain together, so CheckSum and intTobyte both
 * yield the low 16 bits of a number as two bytes, high byte first. GetErrCode maps a small set of
 * device error codes to messages.
 */
using System;
using System.Text;
using System.Globalization;

namespace IxneZa
{
    class DataClass
    {
        /// <summary>
        /// Byte转换为十六进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static String ByteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Every byte, including the last, is followed by a space, so {0x1A, 0x02}
                    // gives "1A 02 ". A null array yields an empty string.
                    returnStr += bytes[i].ToString("X2") + " ";
                }
            }
            return returnStr;
        }

        private string StringToHexString(string s, Encoding encode)
        {
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)//逐字节变为16进制字符，以%隔开
            {
                // Convert.ToString in base 16 gives lowercase digits without a leading zero, so
                // byte 0x0A becomes "%a". HexStringToString still parses that form.
                result += "%" + Convert.ToString(b[i], 16);
            }
            return result;
        }
        public string HexStringToString(string hs, Encoding encode)
        {
            string strHex = hs;

            //把字符串按%拆分
            string[] chars = strHex.Split(new Char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] b = new byte[chars.Length];
            //逐个字符变为16进制字节数据
            for (int i = 0; i < chars.Length; i++)
            {
                // Each piece must be a hex value no larger than FF, otherwise Convert.ToByte
                // throws.
                b[i] = Convert.ToByte(chars[i], 16);
            }
            //按照指定编码将字节数组变为字符串
            return encode.GetString(b);
        }       

        //返回十六进制数据
        public static byte[] strToToHexByte(string hexString)
		{
			// Spaces are stripped first, so "01 2C" and "012C" both yield {0x01, 0x2C}.
			hexString = hexString.Replace(" ","");
			if((hexString.Length%2)!=0)
				hexString += " ";
			byte[] returnBytes = new byte[hexString.Length/2];
			for (int i=0;i<returnBytes.Length;i++)
				returnBytes[i] = Convert.ToByte(hexString.Substring(i*2,2),16);
			return returnBytes;
		}

        /// <summary>
        /// 字节转十六进制字符
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string byteToHexStr(byte[] bytes)
        {

            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;

        }        

        //整数转十六进制，长度为2位
        public static byte[] intTobyte(uint n)
        {
            // Only the low 16 bits of n survive. For example, 300 becomes "01 2C" and then {0x01,
            // 0x2C}, and 70000 (0x11170) gives {0x11, 0x70}.
            return DataClass.strToToHexByte(DataClass.Convert10To16(n));
        }

        /// <summary>
        /// 计算数据校验值
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        public static byte[] CheckSum(byte[] buf)
        {
            // The uint sum wraps past 4294967295, and only its low 16 bits are returned, high byte
            // first. For example, {0xFF, 0xFF, 0x02} sums to 512 = 0x0200 and gives {0x02, 0x00}.
            uint sum = 0;
            foreach (byte b in buf)
            {
                sum += b;
            }
            return strToToHexByte(DataClass.Convert10To16(sum));
        }
        /// <summary>
        /// 十进制转十六进制
        /// </summary>
        /// <param name="nNum"></param>
        /// <returns></returns>
        public static string Convert10To16(uint nNum)
        {
            string result = "";
            // GetBytes on a uint always returns 4 bytes, so the length check always passes. On
            // little-endian machines bytes[1] is the high byte of the low word, and bytes[2] and
            // bytes[3] are dropped.
            byte[] bytes = BitConverter.GetBytes(nNum);
            if (bytes.Length >= 2)
            {
                result += bytes[1].ToString("X2") + " ";
                result += bytes[0].ToString("X2");
            }
            return result;
        }

        public static string GetErrCode(int nErrCode)
        {
            string strErrInf = "";
            // Only codes 225 to 230 have text; any other code returns an empty string.
            switch (nErrCode)
            {
                case 225:
                    strErrInf = "发送C的过程中数据格式错误";
                    break;
                case 226:
                    strErrInf = "数据编号错误";
                    break;
                case 227:
                    strErrInf = "数据反码错误";
                    break;
                case 228:
                    strErrInf = "校验值错误";
                    break;
                case 229:
                    strErrInf = "Flash擦除失败";
                    break;
                case 230:
                    strErrInf = "Flash写入失败";
                    break;
            }
            return strErrInf;
        }

        /// <summary>
        /// 转换16进制
        /// </summary>
        /// <param name="s"></param>
        /// <param name="charset"></param>
        /// <param name="fenge"></param>
        /// <returns></returns>
        public static String ToHex(String s, String charset, Boolean fenge)
        {
            // Padding is applied to the characters before encoding. For example, "abc" becomes
            // "abc " and, in ASCII with fenge true, yields "61,62,63,20".
            if ((s.Length % 2) != 0)
            {
                s += " ";//空格
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            byte[] bytes = chs.GetBytes(s);
            String str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                str += String.Format("{0:X2}", bytes[i]);
                if (fenge && (i != bytes.Length - 1))
                {
                    str += ",";
                }
            }
            // X2 formats uppercase, but the whole result is lowercased here.
            return str.ToLower();
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        /// <param name="hex"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public static String UnHex(String hex, String charset)
        {
            if (hex == null)
                throw new ArgumentNullException("hex");
            // Commas, newlines, backslashes and spaces are removed, so ToHex output with
            // separators parses back.
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\\", "");
            hex = hex.Replace(" ", "");
            // For example, "616" becomes "61620" and is parsed as 0x61 and 0x62, with the final
            // "0" dropped by the integer division.
            if (hex.Length % 2 != 0)
            {
                hex += "20";//空格
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    // 每两个字符是一个 byte。  
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2),
                    System.Globalization.NumberStyles.HexNumber);
                }

                catch
                {
                    // Rethrow an exception with custom message.  
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            // GetEncoding throws when charset is not a recognized encoding name.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            return chs.GetString(bytes);
        }
    }
}
