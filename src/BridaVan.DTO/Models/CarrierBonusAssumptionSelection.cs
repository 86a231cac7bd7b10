/*
 * None is int.MaxValue, so it cannot collide with the other two explicit values.
 */
namespace BridaVan.DTO.Models;

public enum CarrierBonusAssumptionSelection
{
    Expected = 157570000,
    Current = 157570001,
    None = int.MaxValue
}
