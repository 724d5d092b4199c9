/*
 * Checks that Protocol.GetItemByKey picks "::"-separated items by zero-based index, including an
 * item with spaces and a message ending in a separator.
 */
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void GetItemByKeyReadsTheFirstMiddleAndLastItem()
        {
            Assert.Equal("login", Protocol.GetItemByKey("login::op::secret", 0));
            Assert.Equal("op", Protocol.GetItemByKey("login::op::secret", 1));
            Assert.Equal("secret", Protocol.GetItemByKey("login::op::secret", 2));
            Assert.Equal("Fan Speed", Protocol.GetItemByKey("slider::Fan Speed::3::", 1));
        }
    }
}
