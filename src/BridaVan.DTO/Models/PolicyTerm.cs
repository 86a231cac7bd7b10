/*
 * Describes a span of policy years together with the excess entries that apply to it, and can be
 * compared by value.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace BridaVan.DTO.Models
{
    public class PolicyTerm : IEquatable<PolicyTerm>
    {
        
        public int? PolicyYearStart { get; set; }
        public int? PolicyYearEnd { get; set; }
        public List<Excess> Excesses { get; set; }

        public bool Equals(PolicyTerm other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Excesses are compared in order by SequenceEqual with the default equality for
            // Excess; both null counts as a match, but a null list and an empty one do not.
            return (Excesses == null && other.Excesses == null || Excesses != null && other.Excesses != null && Excesses.SequenceEqual(other.Excesses))
                && PolicyYearStart == other.PolicyYearStart
                && PolicyYearEnd == other.PolicyYearEnd;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only the excess count and the two years are hashed, and a null year hashes to 0,
                // so equal terms always share a hash.
                return (((Excesses != null ? Excesses.Count : 0) * 397) ^ PolicyYearStart.GetHashCode()) * 397 ^ PolicyYearEnd.GetHashCode();
            }
        }
    }
}
