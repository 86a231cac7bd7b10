/*
 * Names a premium type and holds its ordered policy terms; equality and hashing follow the same
 * pattern as Option, one level down.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace BridaVan.DTO.Models
{
    public class PremiumType : IEquatable<PremiumType>
    {
        public string Name { get; set; }
        public List<PolicyTerm> PolicyTerms { get; set; }

        public bool Equals(PremiumType other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Terms are matched in order through PolicyTerm.Equals; both lists null counts as
            // equal, while one null and one empty does not.
            return (PolicyTerms == null && other.PolicyTerms == null || PolicyTerms != null && other.PolicyTerms != null && PolicyTerms.SequenceEqual(other.PolicyTerms)) && string.Equals(Name, other.Name);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses only the term count and the name, so it stays consistent with
                // Equals without walking the nested terms.
                return ((PolicyTerms != null ? PolicyTerms.Count : 0) * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }
    }
}
