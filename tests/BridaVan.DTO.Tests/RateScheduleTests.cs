/*
 * Checks structural equality and hashing of rate schedules through every nesting level, from
 * insurance line down to the rate of a level. Schedule() builds a one-path tree on each call, so
 * two calls with the same rate give equal but separate objects.
 */
using System.Collections.Generic;
using BridaVan.DTO.Models;
using Xunit;

namespace BridaVan.DTO.Tests;

public class RateScheduleTests
{
    [Fact]
    public void AlikeSchedulesBuiltApartAreEqual()
    {
        // The two trees share no references, so equality has to compare nested lists by content.
        Assert.True(Schedule(5m).Equals(Schedule(5m)));
    }

    [Fact]
    public void AlikeSchedulesBuiltApartHashAlikeAtEveryDepth()
    {
        var first = Schedule(5m);
        var second = Schedule(5m);
        // HashSet lookup finds the second schedule only if its hash matches the first's and Equals
        // also agrees.
        Assert.Contains(second, new HashSet<RateScheduleDTO> { first });

        // Pairs the first child at each level of both trees so the hash check covers every depth,
        // not only the top.
        var line = (first.InsuranceLines[0], second.InsuranceLines[0]);
        var product = (line.Item1.Products[0], line.Item2.Products[0]);
        var option = (product.Item1.Options[0], product.Item2.Options[0]);
        var premiumType = (option.Item1.PremiumTypes[0], option.Item2.PremiumTypes[0]);
        var term = (premiumType.Item1.PolicyTerms[0], premiumType.Item2.PolicyTerms[0]);
        var excess = (term.Item1.Excesses[0], term.Item2.Excesses[0]);
        var age = (excess.Item1.InsuredAges[0], excess.Item2.InsuredAges[0]);
        Assert.Equal(line.Item1.GetHashCode(), line.Item2.GetHashCode());
        Assert.Equal(product.Item1.GetHashCode(), product.Item2.GetHashCode());
        Assert.Equal(option.Item1.GetHashCode(), option.Item2.GetHashCode());
        Assert.Equal(premiumType.Item1.GetHashCode(), premiumType.Item2.GetHashCode());
        Assert.Equal(term.Item1.GetHashCode(), term.Item2.GetHashCode());
        Assert.Equal(excess.Item1.GetHashCode(), excess.Item2.GetHashCode());
        Assert.Equal(age.Item1.GetHashCode(), age.Item2.GetHashCode());
    }

    [Fact]
    public void UnsetListsCompareWithoutThrowing()
    {
        // A null list equals a null list without throwing, but a null list never equals an empty
        // one, in either order.
        Assert.True(new Option { Name = "A" }.Equals(new Option { Name = "A" }));
        Assert.False(new Option { Name = "A" }.Equals(new Option { Name = "A", PremiumTypes = new List<PremiumType>() }));
        Assert.True(new PremiumType { Name = "Single" }.Equals(new PremiumType { Name = "Single" }));
        Assert.False(new PremiumType { Name = "Single", PolicyTerms = new List<PolicyTerm>() }.Equals(new PremiumType { Name = "Single" }));
        Assert.True(new PolicyTerm { PolicyYearStart = 1 }.Equals(new PolicyTerm { PolicyYearStart = 1 }));
        Assert.False(new PolicyTerm { PolicyYearStart = 1 }.Equals(new PolicyTerm { PolicyYearStart = 1, Excesses = new List<Excess>() }));
    }

    [Fact]
    public void OneChangedLevelRateMakesSchedulesUnequal()
    {
        // A change of 0.01 in the deepest rate is enough to make the schedules unequal.
        Assert.False(Schedule(5m).Equals(Schedule(5.01m)));
    }

    /// <summary>
    /// Every list has a single entry, so each depth has exactly one child to compare.
    /// </summary>
    private static RateScheduleDTO Schedule(decimal rate) => new()
    {
        Carrier = "Example Life",
        InsuranceLines = new List<InsuranceLine> { new() { Name = "Annuity", Products = new List<Product> { new()
        {
            Name = "Index Plus", BonusRate = 1m, Options = new List<Option> { new() { Name = "A", PremiumTypes = new List<PremiumType> { new()
            {
                Name = "Single", PolicyTerms = new List<PolicyTerm> { new() { PolicyYearStart = 1, PolicyYearEnd = 10, Excesses = new List<Excess> { new()
                {
                    Name = "Base", InsuredAges = new List<InsuredAgeDetail> { new() { AgeStart = 0, AgeEnd = 80, Levels = new List<Level> { new() { Name = "Street", Rate = rate } } } }
                } } } }
            } } } }
        } } } }
    };
}
