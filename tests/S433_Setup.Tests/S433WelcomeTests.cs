using S433_Setup.Data;
using Xunit;

namespace S433_Setup.Tests
{
    public class S433WelcomeTests
    {
        [Fact]
        public void DeviceNameIsTheQuotedTextWhereverItsFirstQuoteIs()
        {
            S433Welcome welcome = S433Welcome.FromDump(S433Parser.AnswerStatus.Ok, "(c)OOO'BRIVONEX' 2026 M'STUB-433'v0.1 stand-in modem");
            Assert.Equal("STUB-433", welcome.Device);
            Assert.Equal("v0.1 stand-in modem", welcome.Version);
        }
    }
}
