using System;
using System.IO;
using Cash.Common;
using Cash.Common.Global;
using Xunit;

namespace Enterprise.Tests.CashCommon
{
    public class LocalResourcesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cashini" + Guid.NewGuid().ToString("N"));

        static LocalResourcesTests()
        {
            CashHome.Ensure();
        }

        public LocalResourcesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WrittenSettingIsReadBack()
        {
            string ini = Path.Combine(dir, "Config.ini");
            Assert.True(LocalResources.Write(GlobalData.SecSettings, "FailInterval", "800", ini));
            Assert.True(LocalResources.Write(GlobalData.SecOthers, "ip", "127.0.0.1", ini));
            Assert.True(LocalResources.Write(GlobalData.SecSettings, "FailInterval", "900", ini));

            Assert.Equal("900", LocalResources.Read(GlobalData.SecSettings, "FailInterval", ini));
            Assert.Equal("127.0.0.1", LocalResources.Read(GlobalData.SecOthers, "ip", ini));

            Assert.True(LocalResources.DeleteKey(GlobalData.SecSettings, "FailInterval", ini));
            Assert.Equal("", LocalResources.Read(GlobalData.SecSettings, "FailInterval", ini));
            LocalResources.DeleteSection(GlobalData.SecOthers, ini);
            Assert.Equal("", LocalResources.Read(GlobalData.SecOthers, "ip", ini));
        }

        [Fact]
        public void MissingFileGivesEmptyValuesAndCheckFieldFillsOnlyEmptyOnes()
        {
            string ini = Path.Combine(dir, "absent.ini");
            Assert.Equal("", LocalResources.Read(GlobalData.SecSettings, "ScreenStyle", ini));

            LocalResources.CheckField(GlobalData.SecSettings, ini, "ScreenStyle", "1");
            Assert.Equal("1", LocalResources.Read(GlobalData.SecSettings, "ScreenStyle", ini));
            LocalResources.CheckField(GlobalData.SecSettings, ini, "ScreenStyle", "2");
            Assert.Equal("1", LocalResources.Read(GlobalData.SecSettings, "ScreenStyle", ini));
        }

        [Fact]
        public void PullsTheAmountOutOfReceiptText()
        {
            Assert.Equal("12.50", Discern.AnalysisMoney("QA 12.50X 7"));
            Assert.Equal("1234.00", Discern.AnalysisMoney("合计 total:   1,234.00 元"));
            Assert.Equal("", Discern.AnalysisMoney("TOTAL 6"));
            Assert.Equal("", Discern.AnalysisMoney("  "));
        }
    }
}
