/*
 * Severity steps in rising order, from None at zero to Error at three.
 */
namespace BridaVan.DTO;

public enum SeverityLevel
{
    None,
    Info,
    Warning,
    Error
}
