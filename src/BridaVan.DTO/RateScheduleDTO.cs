/*
 * Pairs a carrier name with its insurance lines. Its value equality compares the lines in order
 * through InsuranceLine.Equals and needs the same carrier name.
 */
using BridaVan.DTO.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVan.DTO
{
    public class RateScheduleDTO : IEquatable<RateScheduleDTO>
    {
        public string Carrier { get; set; }
        public List<InsuranceLine> InsuranceLines { get; set; }

        public bool Equals(RateScheduleDTO other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return (InsuranceLines == null && other.InsuranceLines == null || InsuranceLines != null && other.InsuranceLines != null && InsuranceLines.SequenceEqual(other.InsuranceLines)) && string.Equals(Carrier, other.Carrier);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes only the line count and the carrier name; for example, three lines and a
                // null Carrier give 3 * 397 ^ 0 = 1191.
                return ((InsuranceLines != null ? InsuranceLines.Count : 0) * 397) ^ (Carrier != null ? Carrier.GetHashCode() : 0);
            }
        }
    }
}
