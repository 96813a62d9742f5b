/*
 * Checks that GenericComparer orders items by its lambda and that GenericEqualityComparer settles
 * null pairs itself, calling its lambda only for two non-null strings.
 */
using System.Collections.Generic;
using Light2D;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Light2DTests
{
    [Fact]
    public void ComparersFollowTheirLambdasAndNullRules()
    {
        List<int> values = new List<int> { 1, 3, 2 };
        // Since y - x reverses the usual order, 1, 3, 2 sorts to 3, 2, 1.
        values.Sort(new GenericComparer<int>((x, y) => y - x));
        Assert.Equal(new[] { 3, 2, 1 }, values);

        int calls = 0;
        GenericEqualityComparer<string> comparer = new GenericEqualityComparer<string>(
            (x, y) => { calls++; return x.Length == y.Length; }, s => s.Length);
        Assert.True(comparer.Equals(null, null));
        Assert.False(comparer.Equals("a", null));
        Assert.False(comparer.Equals(null, "a"));
        // The counter is still zero, so none of the null cases reached the lambda.
        Assert.Equal(0, calls);
        Assert.True(comparer.Equals("ab", "cd"));
        Assert.False(comparer.Equals("ab", "c"));
        Assert.Equal(2, calls);
    }
}
