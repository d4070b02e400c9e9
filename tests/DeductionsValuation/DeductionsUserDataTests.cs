/*
 * Checks that Total adds quantity times value over the high and medium lines.
 */
using Intuit.Dalvevik.Wte.IDImport;
using Xunit;

namespace Client.Tests.DeductionsValuation
{
    public class DeductionsUserDataTests
    {
        [Fact]
        public void TotalAddsHighAndMediumLinesAndSkipsAQuantityThatIsNotWhole()
        {
            // 3 × 10 + 2 × 4 = 38.
            Assert.Equal(38.0, new DeductionsUserData { HighQuantity = "3", HighValue = "10", MediumQuantity = "2", MedValue = "4" }.Total);
            // A quantity of 2.5 drops the medium line, leaving 3 × 10 = 30.
            Assert.Equal(30.0, new DeductionsUserData { HighQuantity = "3", HighValue = "10", MediumQuantity = "2.5", MedValue = "4" }.Total);
        }
    }
}
