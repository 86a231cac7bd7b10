/*
 * Holds one carrier's decimal totals on an invoice; an Invoice keeps a list of these in
 * CarrierTotals.
 */
namespace BridaVan.DTO.Models
{
    public class InvoiceCarrierTotals
    {
        public string CarrierName { get; set; }
        public decimal AgreementORDue { get; set; }
        public decimal BonusDue { get; set; }
        public decimal BIOverrideReceived { get; set; }
        public decimal BonusAccrual { get; set; }
        public decimal ExpectedBonus { get; set; }
    }
}
