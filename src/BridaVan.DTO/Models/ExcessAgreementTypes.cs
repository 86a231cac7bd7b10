/*
 * Kinds of agreement with the same names and values as BpoAgreementTypes.
 */
namespace BridaVan.DTO.Models;

public enum ExcessAgreementTypes
{
    PayToLevel = 157570000,
    PercentSplit = 157570001,
    BIKeeps = 157570002,
    None = 157570004,
    Custom = 157570005
}
