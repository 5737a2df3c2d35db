/*
 * Checks that PrintRow.Add appends each column, so Columns lists the columns in the order they
 * were added.
 */
using Common;
using Xunit;

namespace CommonTests
{
    public class PrintRowTests
    {
        [Fact]
        public void AddKeepsTheOrderTheColumnsAreAddedIn()
        {
            PrintRow row = new PrintRow();
            PrintColumn name = new PrintColumn { Value = "名称" };
            PrintColumn weight = new PrintColumn { Value = "重量" };
            PrintColumn unit = new PrintColumn { Value = "kg" };

            row.Add(name);
            row.Add(weight);
            row.Add(unit);

            // Assert.Equal compares the sequences element by element, so a wrong order or a
            // missing or extra column fails.
            Assert.Equal(new[] { name, weight, unit }, row.Columns);
        }
    }
}
