using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using ICSharpCode.SharpZipLib.Zip;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Xunit;

namespace Enterprise.Tests.CashHelper
{
    public class CashHelperTests
    {
        [Fact]
        public void HashesAStringInTheThreeForms()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5Helper.Md5Str("abc"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Helper.Md5Encode("abc"));
            Assert.Equal("14418015260210791762141506312540225127114", MD5Helper.PassWordMd5("abc"));
        }

        [Fact]
        public void SignsRequestParameters()
        {
            // Sorted by key, null values left out, the token appended last.
            var dic = new Dictionary<string, string> { { "b", "2" }, { "c", null }, { "a", "1" } };
            Assert.Equal("1abb793332c129656ae73f5234801326", MD5Helper.Md5String(dic, "tk"));
            // Active query keeps the given order and leaves out empty values.
            var query = new Dictionary<string, string> { { "y", "2" }, { "x", "1" }, { "z", "" } };
            Assert.Equal("116fb7ad300d1ee62fd9253c08fdece8", MD5Helper.ActQueryMd5(query));

            var wrapped = MD5Helper.AccessTokenEncryption("token-123");
            Assert.NotEqual("token-123", wrapped);
            Assert.Equal("token-123", MD5Helper.AccessTokenDecode(wrapped));
        }

        [Fact]
        public void JavaPrivateKeyDecryptsWhatItsPublicKeyEncrypted()
        {
            var gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair pair = gen.GenerateKeyPair();
            string javaKey = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(pair.Private).GetDerEncoded());

            var engine = new Pkcs1Encoding(new RsaEngine());
            engine.Init(true, pair.Public);
            byte[] plain = Encoding.UTF8.GetBytes("收款 12.50");
            byte[] cipher = engine.ProcessBlock(plain, 0, plain.Length);

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(RSAEncryption.RSAPrivateKeyJava2DotNet(javaKey));
                Assert.Equal(plain, rsa.Decrypt(cipher, false));
            }
        }

        [Fact]
        public void ZipsAFolderAndUnzipsItBack()
        {
            string root = Path.Combine(Path.GetTempPath(), "cashzip" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            try
            {
                string zip = Path.Combine(root, "pack.zip");
                SharpZipHelper.PackFiles(zip, src);
                string dest = Path.Combine(root, "out") + Path.DirectorySeparatorChar;
                Assert.True(SharpZipHelper.UnpackFiles(zip, dest));
                Assert.Equal("alpha", File.ReadAllText(Path.Combine(dest, "a.txt")));
                Assert.Equal("beta", File.ReadAllText(Path.Combine(dest, "sub", "b.txt")));

                // An entry that climbs out of the target folder is skipped.
                string evil = Path.Combine(root, "evil.zip");
                using (var zs = new ZipOutputStream(File.Create(evil)))
                {
                    zs.PutNextEntry(new ZipEntry("../escaped.txt"));
                    zs.Write(new byte[] { 1 }, 0, 1);
                }
                Assert.True(SharpZipHelper.UnpackFiles(evil, Path.Combine(root, "out2") + Path.DirectorySeparatorChar));
                Assert.False(File.Exists(Path.Combine(root, "escaped.txt")));

                Assert.False(SharpZipHelper.UnpackFiles(Path.Combine(root, "missing.zip"), dest));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void UnzipsIntoAFolderGivenWithoutATrailingSeparator()
        {
            string root = Path.Combine(Path.GetTempPath(), "cashzip" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "src");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            try
            {
                string zip = Path.Combine(root, "pack.zip");
                SharpZipHelper.PackFiles(zip, src);
                string dest = Path.Combine(root, "out");
                Assert.True(SharpZipHelper.UnpackFiles(zip, dest));
                Assert.Equal("alpha", File.ReadAllText(Path.Combine(dest, "a.txt")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void RoundsMoneyByTheCashierSetting()
        {
            Assert.Equal("12.37", StringHelper.RoundMoney("12.37", RoundSetting.DoNothing));
            Assert.Equal("12.30", StringHelper.RoundMoney("12.37", RoundSetting.FloorPercent));
            Assert.Equal("12.00", StringHelper.RoundMoney("12.37", RoundSetting.FloorTenth));
            Assert.Equal("12.40", StringHelper.RoundMoney("12.37", RoundSetting.RoundPercent));
            Assert.Equal("12.00", StringHelper.RoundMoney("12.37", RoundSetting.RoundTenth));
            Assert.Equal("0.00", StringHelper.RoundMoney(null, RoundSetting.RoundTenth));
            Assert.Equal("abc", StringHelper.RoundMoney("abc", RoundSetting.RoundTenth));
        }

        [Fact]
        public void ShowsCodesAndNamesAsText()
        {
            Assert.Equal("微信支付", StringHelper.PayWayMsg("1"));
            Assert.Equal("微信支付", StringHelper.PayWayMsg("010"));
            Assert.Equal("其他支付", StringHelper.PayWayMsg(null));
            Assert.Equal("分抹零", StringHelper.GetEnumDesc(RoundSetting.FloorPercent));
            Assert.Equal("A（B）", StringHelper.GetDisPlayName(new UserInfoModel { User_Name = "A", Nick_Name = "B" }));
            Assert.Equal("A（138）", StringHelper.GetDisPlayName(new UserInfoModel { User_Name = "A", Login_Phone = "138" }));
            Assert.Equal("A（-）", StringHelper.GetDisPlayName(new UserInfoModel { User_Name = "A" }));
        }

        [Fact]
        public void ReplyCountsAsSuccessOnlyWhenBothCodesAreOk()
        {
            var ok = RequestHelper.ResponseCheck<BaseModel>("{\"return_code\":\"01\",\"result_code\":\"01\",\"trace_no\":\"T9\"}");
            Assert.True(ok.success);
            Assert.Equal("T9", ok.trace_no);

            var refused = RequestHelper.ResponseCheck<BaseModel>("{\"return_code\":\"01\",\"result_code\":\"02\",\"return_msg\":\"余额不足\",\"trace_no\":\"T9\"}");
            Assert.False(refused.success);
            Assert.Equal("余额不足", refused.return_msg);
            Assert.Null(refused.trace_no);

            Assert.Equal("网络异常", RequestHelper.ResponseCheck<BaseModel>("").return_msg);
            Assert.False(RequestHelper.ResponseCheck<BaseModel>("<html>").success);
        }

        [Fact]
        public void AnOkReplyWhoseBodyDoesNotFitIsAFailure()
        {
            var reply = RequestHelper.ResponseCheck<StoreList>("{\"return_code\":\"01\",\"result_code\":\"01\",\"return_msg\":\"成功\",\"store_list\":\"none\"}");
            Assert.False(reply.success);
            Assert.Equal("网络异常", reply.return_msg);
        }

        [Fact]
        public void PrinterCodeCommandsKeepTheirHighBytes()
        {
            // Barcode height 0xFE and a QR length byte above 0x7F reach the printer unchanged.
            Assert.Equal(new byte[] { 0x1D, 0x48, 2, 0x1D, 0x77, 2, 0x1D, 0x68, 0xFE, 0x1D, 0x6B, 0x49, 5, (byte)'{', (byte)'B', (byte)'1', (byte)'2', (byte)'3', 0x0A, 0x00 },
                PrintHelper.getBarcodeCmd("123"));
            byte[] qr = PrintHelper.getQrCodeCmd(new string('a', 130));
            Assert.Equal(0x85, qr[28]);
            Assert.Equal(25 + 8 + 130 + 8, qr.Length);
        }

        [Fact]
        public void TimeOutIsReportedOnlyForASlowAction()
        {
            Assert.False(TaskExHelper.MethodExcTimeOut(() => { }, 5000));
            bool timedOut = false;
            var release = new ManualResetEvent(false);
            Assert.True(TaskExHelper.MethodExcTimeOut(() => release.WaitOne(), 50, timeOut: () => timedOut = true));
            release.Set();
            Assert.True(timedOut);
        }

        [Fact]
        public void AFailingActionIsNotReportedAsTimedOut()
        {
            bool timedOut = false;
            Assert.False(TaskExHelper.MethodExcTimeOut(() => { throw new InvalidOperationException("offline"); }, 5000, timeOut: () => timedOut = true));
            Assert.False(timedOut);
        }
    }
}
