/*
 * Defines schedule pieces with value equality: an InsuranceLine holds Products and dates, an
 * Excess holds InsuredAgeDetail age bands, and each band holds Levels. Each Equals compares its
 * own scalar fields and walks its child list with SequenceEqual, which uses the elements' default
 * equality, so comparison cascades down the tree. Each GetHashCode mixes in only the child list's
 * count, never its contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BridaVan.DTO.Models
{
    public class Excess : IEquatable<Excess>
    {
        public string Name { get; set; }

        public List<InsuredAgeDetail> InsuredAges { get; set; }

        public bool Equals(Excess other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Two null lists match, but a null list never matches an empty one. Non-null lists
            // match only with equal counts and pairwise-equal elements in the same order.
            return (this.InsuredAges == null && other.InsuredAges == null || this.InsuredAges != null && other.InsuredAges != null && this.InsuredAges.SequenceEqual(other.InsuredAges)) && String.Equals(this.Name, other.Name);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: two InsuredAges and a null Name give 2 * 397 ^ 0 = 794. Unchecked lets
                // the multiply wrap instead of throwing on overflow.
                return ((this.InsuredAges != null ? this.InsuredAges.Count : 0) * 397) ^ (this.Name != null ? this.Name.GetHashCode() : 0);
            }
        }
    }

    public class InsuranceLine : IEquatable<InsuranceLine>
    {
        public string Name { get; set; }

        public DateTime? EffectiveDate { get; set; }
        public DateTime? TerminationDate { get; set; }

        public List<Product> Products { get; set; }

        public bool Equals(InsuranceLine other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Nullable dates compare by value, so two null dates are equal and a null date never
            // equals a set one.
            return (this.Products == null && other.Products == null || this.Products != null && other.Products != null && this.Products.SequenceEqual(other.Products)) &&
                   String.Equals(this.Name, other.Name) &&
                   this.EffectiveDate.Equals(other.EffectiveDate) &&
                   this.TerminationDate.Equals(other.TerminationDate);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (this.Products != null ? this.Products.Count : 0);
                hashCode = (hashCode * 397) ^ (this.Name != null ? this.Name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.EffectiveDate.GetHashCode());
                hashCode = (hashCode * 397) ^ (this.TerminationDate.GetHashCode());
                return hashCode;
            }
        }
    }

    public class InsuredAgeDetail : IEquatable<InsuredAgeDetail>
    {
        public int? AgeStart { get; set; }
        public int? AgeEnd { get; set; }
        public List<Level> Levels { get; set; }

        public bool Equals(InsuredAgeDetail other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return (this.Levels == null && other.Levels == null || this.Levels != null && other.Levels != null && this.Levels.SequenceEqual(other.Levels)) && this.AgeStart == other.AgeStart && this.AgeEnd == other.AgeEnd;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (this.Levels != null ? this.Levels.Count : 0);
                // The lifted == in Equals treats two null bounds as equal, and a null int? hashes
                // to 0. Example: no Levels, AgeStart 18 and AgeEnd null give (0 * 397) ^ 18 = 18,
                // then 18 * 397 ^ 0 = 7146.
                hashCode = (hashCode * 397) ^ (this.AgeStart.GetHashCode());
                hashCode = (hashCode * 397) ^ (this.AgeEnd.GetHashCode());
                return hashCode;
            }
        }
    }
}
