/*
 * Represents a named product with an optional bonus rate and a list of options, and compares them
 * by value.
 */
namespace BridaVan.DTO.Models
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class Product : IEquatable<Product>
	{
		public string Name { get; set; }
		public decimal? BonusRate { get; set; }
		public List<Option> Options { get; set; }

		public bool Equals(Product other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Two null lists match, and a null list never matches a non-null one. Non-null lists
			// must hold equal elements in the same order, judged by Option's own equality.
			if ((this.Options == null && other.Options == null || this.Options != null && other.Options != null && this.Options.SequenceEqual(other.Options))
				&& string.Equals(this.Name, other.Name)
				&& this.BonusRate == other.BonusRate)
			{
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Only the option count goes into the hash, not the option contents, so products whose
			// lists differ only in content still hash the same.
			return (((this.Options != null ? this.Options.Count : 0) * 397)
				^ (this.Name != null ? this.Name.GetHashCode() : 0)) * 397
				^ this.BonusRate.GetHashCode();
		}
	}
}
