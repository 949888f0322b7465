// The hand's arrangement: FPF.CardsRuler splits a dealt hand into the groups the hand is shown in.
using System.Linq;
using Xunit;

public class CardsRulerTests
{
    [Theory]
    [InlineData("5 5 5 5 9 9 9", "5555|999")]                       // fours, then threes
    [InlineData("2 7 10 2 7 10 12 17 20", "2710|2710|121720")]      // 二七十 as often as it stands, 大 too
    [InlineData("1 2 3 8 9 10 11 12 13 18 19 20", "123|8910|111213|181920")] // runs, small and big
    [InlineData("13 13 3 4 4 14", "13133|4414")]                   // a big pair with its small card, and the other way
    [InlineData("6 6 16 16", "66|1616")]                            // pairs
    [InlineData("1 4 11 15 16 18 20", "1411|151618|20")]           // leftovers in threes, the rest last
    public void SplitsTheHandIntoGroups(string hand, string groups)
    {
        var cards = hand.Split(' ').Select(int.Parse).ToList();
        var split = FPF.CardsRuler(cards);
        Assert.Equal(groups, string.Join("|", split.Values.Select(g => string.Concat(g))));
    }
}
