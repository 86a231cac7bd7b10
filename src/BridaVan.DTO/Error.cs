/*
 * Pairs a message with a severity and gives it value equality, with a hash built from the same two
 * fields.
 */
using System;

namespace BridaVan.DTO;

public class Error : IEquatable<Error>
{
    public string Message { get; set; }
    public SeverityLevel SeverityLevel { get; set; }

    public bool Equals(Error other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return string.Equals(Message, other.Message) && SeverityLevel == other.SeverityLevel;
    }

    public override bool Equals(object obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Requires the exact same runtime type, so a subclass instance never equals a plain Error.
        if (obj.GetType() != this.GetType())
        {
            return false;
        }

        return Equals((Error) obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The unchecked block lets the multiply by 397 wrap on overflow instead of throwing.
            return ((Message != null ? Message.GetHashCode() : 0) * 397) ^ (int) SeverityLevel;
        }
    }
}
