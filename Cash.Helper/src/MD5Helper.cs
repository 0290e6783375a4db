/*
 * Computes MD5 digests of UTF-8 text and returns them as lowercase hex, uppercase hex, or a run of
 * decimal byte values. Md5String and ActQueryMd5 first flatten a dictionary into a "key=value&"
 * query string. Md5String sorts by key and appends an access_token pair, while ActQueryMd5 keeps
 * enumeration order and trims the trailing '&'. PassWordMd5 and Md5Encode render the digest as
 * hex, parse it back with Hex2Bytes, and reformat it through ByteArrayToString or
 * ByteArrayToHexString. AccessTokenEncryption and AccessTokenDecode wrap a token between random
 * GUID strings and cut it back out at fixed offsets.
 */
using Cash.LogManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Cash.Helper
{
    public static class MD5Helper
    {
        public static string Md5String(Dictionary<string, string> dic,string token)
        {
            // Sorting by key makes the signed string independent of insertion order, so equal sets
            // of pairs always give the same digest.
            dic = dic.OrderBy(a => a.Key).ToDictionary(o => o.Key, p => p.Value);
            var sbParams = new StringBuilder();
            foreach (var item in dic)
            {
                // Only null values are dropped and empty ones are kept: {b:"2", a:"", c:null} with
                // token T signs "a=&b=2&access_token=T".
                if (item.Value != null)
                {
                    sbParams.Append(item.Key + "=" + item.Value + "&");
                }
            }
            // The token pair is always last, so an empty dictionary signs just "access_token=T".
            sbParams.Append("access_token=" + token);

            var md5 = MD5.Create();
            var bs = md5.ComputeHash(Encoding.UTF8.GetBytes(sbParams.ToString()));
            var sb = new StringBuilder();
            foreach (var b in bs)
            {
                // "x2" writes each byte as two lowercase hex digits, so the 16 digest bytes give
                // 32 characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 密码MD5
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string PassWordMd5(string str)
        {
            var md5 = MD5.Create();

            var bs = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            var sb = new StringBuilder();
            foreach (var b in bs)
            {
                sb.Append(b.ToString("x2"));
            }
            // The hex round trip gives back the digest bytes, which are then written as unpadded
            // decimals: bytes 0x0A,0xFF become "10255". The result is 16 to 48 characters long.
            return ByteArrayToString(Hex2Bytes(sb.ToString()));
        }

        /// <summary>
        /// 主动查询MD5
        /// </summary>
        /// <returns></returns>
        public static string ActQueryMd5(Dictionary<string,string> dic)
        {
            var sb = new StringBuilder();
            // Pairs follow the dictionary's enumeration order unsorted, and both null and empty
            // values are skipped.
            foreach (var item in dic)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    sb.Append(item.Key + "=" + item.Value + "&");
                }
            }
            // Drops the final '&'. If no pair was appended, sb is empty and Remove(-1, 1) throws
            // ArgumentOutOfRangeException.
            sb.Remove(sb.Length - 1, 1);

            var md5  = MD5.Create();
            var bs   = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
            var sb2  = new StringBuilder();
            foreach (var b in bs)
            {
                sb2.Append(b.ToString("x2"));
            }
            return sb2.ToString().ToLower();
        }

        public static string ByteArrayToString(byte[] b)
        {
            var resultSb = new StringBuilder();
            for (var i = 0; i < b.Length; i++)
            {
                resultSb.Append(ByteToNumString(b[i]));
            }
            return resultSb.ToString();
        }

        private static byte[] Hex2Bytes(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                // Reads two characters per byte. An odd trailing character is ignored because the
                // length was halved with truncation, and non-hex characters throw FormatException.
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /**
            * 把字节流转换成一个数字字符串。
            */
        private static string ByteToNumString(byte b)
        {
            int _b = b;
            if (_b < 0)
            {
                _b = 256 + _b;
            }
            return _b.ToString();
        }

        public static string Md5Str(string str)
        {
            var md5 = MD5.Create();

            var bs = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            var sb = new StringBuilder();
            foreach (var b in bs)
            {
                sb.Append(b.ToString("x2"));
            }
            // Same digest as the lowercase hex forms, but as 32 uppercase characters.
            return sb.ToString().ToUpper();
        }

        #region MD5
        //16进制的各个数位
        static string[] hexDigits = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "a", "b", "c", "d", "e", "f" };
        // 返回形式为数字跟字符串 
        public static string Md5Encode(string str)
        {
            var md5 = MD5.Create();

            var bs = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            var sb = new StringBuilder();
            foreach (var b in bs)
            {
                sb.Append(b.ToString("x2"));
            }
            // Output matches Md5String-style lowercase hex, rebuilt digit by digit through the
            // hexDigits table.
            return ByteArrayToHexString(Hex2Bytes(sb.ToString()));

        }

        // 返回形式为数字跟字符串
        public static string ByteArrayToHexString(byte[] b)
        {
            //StringBuilder的主要作用:当频繁拼接字符串时提高效率
            StringBuilder resultSb = new StringBuilder();
            //遍历 将数组中的每个元素转成对应的字符串形式 进行拼接
            foreach (byte t in b)
            {
                resultSb.Append(ByteToHexString(t));
            }
            return resultSb.ToString();

        }
        // 转换byte到16进制(本质)
        private static String ByteToHexString(byte b)
        {
            int n = b;
            //变为正数
            if (n < 0)
                n = 256 + n;
            // n / 16
            int d1 = n / 16;
            // n % 16
            int d2 = n % 16;
            // High and low nibbles index the table: 0xAB = 171 gives d1 = 10 and d2 = 11, so "ab".
            return hexDigits[d1] + hexDigits[d2];

        }
        #endregion


        /// <summary>
        /// Each "N" GUID is 32 characters, so the token sits after 64 random characters and before
        /// 32 more.
        /// </summary>
        public static string AccessTokenEncryption(string accesstoken)
        {
            //随机生成3个32位的guid号，与key拼成新的字符串
            return Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N") + accesstoken + Guid.NewGuid().ToString("N");
        }

        public static string AccessTokenDecode(string accesstoken)
        {
            //解密获得原始key
            try
            {
                // Strips the 64-character prefix and 32-character suffix added by
                // AccessTokenEncryption. Input shorter than 96 characters, or null, throws; the
                // error is logged and "" is returned.
                return accesstoken.Substring(64, accesstoken.Length - 96);
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog(ex.ToString(),ex);
                return "";
            }
        }
    }
}
