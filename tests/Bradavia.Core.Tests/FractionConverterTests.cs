using Bradavia.Core.Conversion;
using Xunit;

namespace Bradavia.Core.Tests
{
    public class FractionConverterTests
    {
        [Fact]
        public void Convert_RoundsToSixteenths()
        {
            Assert.Equal("2 5/16", BradaviaFractionConverter.Convert(2.3m));
        }
    }
}
