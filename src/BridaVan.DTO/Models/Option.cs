/*
 * Names an option and holds its ordered list of PremiumType entries, with value equality so two
 * options built separately can be compared.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace BridaVan.DTO.Models
{
    public class Option : IEquatable<Option>
    {
        public string Name { get; set; }
        public List<PremiumType> PremiumTypes { get; set; }

        public bool Equals(Option other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Both lists must be null, or hold equal elements in the same order as checked through
            // PremiumType.Equals; a null list never equals an empty one.
            return (PremiumTypes == null && other.PremiumTypes == null || PremiumTypes != null && other.PremiumTypes != null && PremiumTypes.SequenceEqual(other.PremiumTypes)) && string.Equals(Name, other.Name);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only the list count and the name are hashed, so equal options always share a
                // hash without walking the nested elements.
                return ((PremiumTypes != null ? PremiumTypes.Count : 0) * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }
    }
}
