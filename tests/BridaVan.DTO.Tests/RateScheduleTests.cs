using System.Collections.Generic;
using BridaVan.DTO.Models;
using Xunit;

namespace BridaVan.DTO.Tests;

public class RateScheduleTests
{
    [Fact]
    public void AlikeSchedulesBuiltApartAreEqual()
    {
        Assert.True(Schedule(5m).Equals(Schedule(5m)));
    }

    [Fact]
    public void OneChangedLevelRateMakesSchedulesUnequal()
    {
        Assert.False(Schedule(5m).Equals(Schedule(5.01m)));
    }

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
