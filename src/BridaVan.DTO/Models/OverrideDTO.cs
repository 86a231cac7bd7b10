/*
 * Carries premium, spread, override, carrier payment and bonus figures for one calculation, with
 * formula text and an error list; only TotalBonusAmount is computed here.
 */
using System.Collections.Generic;

namespace BridaVan.DTO
{
    public class OverrideDTO
    {
        public decimal Premium { get; set; }
        public decimal TotalPercentSpread { get; set; }
        public decimal TotalDollarSpread { get; set; }
        public decimal OverridePercent { get; set; }
        public decimal OverrideAmount { get; set; }
        public decimal CarrierPaymentAmount { get; set; }
        public decimal CarrierPaymentPercent { get; set; }
        public decimal TotalPercent { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalBonusPercent { get; set; }
        /// <summary>
        /// Percent is on a 0–100 scale: Premium 10000 with TotalBonusPercent 2.5 gives 10000 *
        /// 0.025 = 250.
        /// </summary>
        public decimal TotalBonusAmount => Premium * (TotalBonusPercent / 100);
        public decimal BonusOverridePercentage { get; set; }
        public decimal BonusOverrideAmount { get; set; }
        public string NonBonusFormula { get; set; }
        public string BonusFormula { get; set; }
        public List<string> Errors { get; set; }
    }
}
