/*
 * Builds RSA signatures over request parameters. RSACalculateSign sorts the dictionary by key and
 * joins the non-blank pairs as key=value with '&'. It then hashes the UTF-8 text with SHA-1, signs
 * the hash with the class's private key using PKCS#1 v1.5 and returns Base64. The key is held as
 * Base64 DER text, so RSAPrivateKeyJava2DotNet first rewrites it through BouncyCastle into the
 * RSAKeyValue XML that RSACryptoServiceProvider.FromXmlString reads. RSAPublicKey does the same
 * for a public key. The key is parsed again on each signing call and nothing is cached.
 */
using Cash.LogManager;
using Cash.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;

namespace Cash.Helper
{
    public class RSAEncryption
    {
        //RSA公钥（count导出的公钥）
        private const string publickey = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQCGFt1YQPwQV1sGDyvBk6+wOzlgeWgdT8/Y5cLgip8/pw1TJndjO8Uq65yGI6CWIKiuysW5W5Wgs7E+CPabDNM14nz8e2EudnJC0Srox5MIPod/DfcOJjBfRcr17lfqpmpzkWjJNZnsJOXPhoVpi3dtnr3X/Kauslh91yfabzRfRwIDAQAB";
        //RSA私钥（count导出的私钥）
        private const string privatekey = "YOUR_RSA_PRIVATE_KEY";

        /// <summary>
        /// 获取RSA签名
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string RSACalculateSign(Dictionary<string, string> dic)
        {
            // Keys are ordered with the default string comparer before joining, so the same
            // parameters give the same text whatever order the caller added them in.
            dic = dic.OrderBy(a => a.Key).ToDictionary(o => o.Key, p => p.Value);

            StringBuilder content = new StringBuilder();
            foreach (var item in dic)
            {
                // A pair whose value is null, empty or whitespace is left out along with its key.
                // Example: {b=2, a=1, c=""} gives "a=1&b=2&", and after the trim below "a=1&b=2".
                if (item.Value != null && !string.IsNullOrWhiteSpace(item.Value))
                    content.Append(item.Key + "=" + item.Value + "&");
            }
            string signStr = content.ToString();
            // Drops the trailing separator. If every value was blank, the empty string is still
            // hashed and signed below.
            if (!string.IsNullOrWhiteSpace(signStr))
                signStr = signStr.TrimEnd('&');

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            // FromXmlString needs the XML key form, so the stored Base64 key goes through the
            // converter first. A key that is not a Base64 RSA CRT private key makes this throw to
            // the caller.
            rsa.FromXmlString(RSAPrivateKeyJava2DotNet(privatekey));


            RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
            // The formatter must be told SHA-1 so that its PKCS#1 DigestInfo matches the SHA-1
            // hash computed on the next lines.
            formatter.SetHashAlgorithm("SHA1");
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] data = sha1.ComputeHash(Encoding.UTF8.GetBytes(signStr));
            return Convert.ToBase64String(formatter.CreateSignature(data));
        }

        /// <summary>
        /// 由Java生成的Base64编码的RSA公钥转换.Net使用的XML格式
        /// </summary>
        /// <param name="publicKey">Java生成的Base64编码的RSA公钥</param>
        /// <returns>XML格式的RSA公钥</returns>
        private static string RSAPublicKey(string publicKey)
        {
            // 获取模和指数  

            var parameters = ((RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey)));
            // Modulus and exponent are written as unsigned big-endian bytes in Base64, without the
            // extra leading zero byte a signed form can carry.
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>",
                Convert.ToBase64String(parameters.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.Exponent.ToByteArrayUnsigned()));
        }

        /// <summary>         
        // 由Java生成的Base64编码的RSA私钥转换.Net使用的XML格式         
        /// </summary>         
        /// <param name="privateKey">Java生成的Base64编码的RSA私钥</param>         
        /// <returns>XML格式的RSA私钥</returns>           
        public static string RSAPrivateKeyJava2DotNet(string privateKey)
        {
            // PrivateKeyFactory parses the DER bytes of a PKCS#8 private key. The cast assumes an
            // RSA key with CRT parameters and throws InvalidCastException for any other key type.
            var parameters = ((RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey)));
            // XML names differ from the BouncyCastle ones: Exponent receives the public exponent,
            // D the private exponent, and InverseQ the QInv coefficient.
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>",
               Convert.ToBase64String(parameters.Modulus.ToByteArrayUnsigned()),
               Convert.ToBase64String(parameters.PublicExponent.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.P.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.Q.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.DP.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.DQ.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.QInv.ToByteArrayUnsigned()),
                Convert.ToBase64String(parameters.Exponent.ToByteArrayUnsigned()));
        }
    }
}
