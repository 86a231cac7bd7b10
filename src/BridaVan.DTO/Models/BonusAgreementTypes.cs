/*
 * Kinds of bonus agreement; unlike the sibling agreement enums, it has no PayToLevel and adds
 * PercentBonus.
 */
namespace BridaVan.DTO.Models;

public enum BonusAgreementTypes
{
    PercentSplit = 157570001,
    BIKeeps = 157570002,
    PercentBonus = 157570003,
    None = 157570004,
    Custom = 157570005
}
