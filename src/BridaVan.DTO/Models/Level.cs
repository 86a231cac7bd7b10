/*
 * Level compares by value: two levels are equal when their Name strings match ordinally and their
 * Rates match, where two null rates are equal and null never equals a number.
 */
using System;

namespace BridaVan.DTO.Models
{
    public class Level : IEquatable<Level>
    {
        public string Name { get; set; }
        public decimal? Rate { get; set; }

        public bool Equals(Level other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (string.Equals(Name, other.Name))
            {
                return Rate == other.Rate;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash uses the same two fields as Equals, so equal levels get equal hashes; a
            // null Name counts as 0.
            return ((this.Name != null ? this.Name.GetHashCode() : 0) * 397) ^ Rate.GetHashCode();
        }
    }
}
