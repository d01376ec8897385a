using UnityEngine;
using Xunit;

namespace KittyTarot.Tests
{
    public class WindowTests
    {
        [Fact]
        public void IconOpensAndClosesTheWindow()
        {
            using Table table = new Table();
            Assert.False(table.Open);
            table.Icon();
            Assert.True(table.Open);
            table.Icon();
            Assert.False(table.Open);
        }
    }
}
