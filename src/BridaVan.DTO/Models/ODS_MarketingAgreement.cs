/*
 * Maps each row of V_ODS_MarketingAgreements onto one object through data-annotation Table and
 * Column attributes. Besides the agreement, carrier, insurance line, account and contact
 * identifiers, a row holds four parallel blocks of terms: Nbpo, Bpo, Bonus and Excess. Each block
 * has an integer agreement type, BI keeps, a pay-to level id and name, a percent bonus, a percent
 * split and a custom text. Each block's integer type is turned into text by its own enum, through
 * a read-only property that is computed on every read.
 */
using System;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace BridaVan.DTO.Models
{
    /// <summary>
    /// Each Column attribute names the exact source column, so renaming a property leaves the
    /// mapping intact, while editing a column string changes it.
    /// </summary>
    [Table("V_ODS_MarketingAgreements")]
    public class ODS_MarketingAgreement
    {
        [Column("bi_marketingagreementid")]
        public Guid Id { get; set; }

        [Column("bi_name")]
        public string AgreementName { get; set; }

        [Column("bi_effectivedate")]
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// Nullable, so a row with no termination date loads as null, while EffectiveDate must
        /// always hold a value.
        /// </summary>
        [Column("bi_terminationdate")]
        public DateTime? TerminationDate { get; set; }

        [Column("bi_account_carrierid")]
        public Guid CarrierId { get; set; }

        [Column("bi_account_carrieridname")]
        public string CarrierName { get; set; }

        [Column("bi_insurancelineid")]
        public Guid InsuranceLineId { get; set; }

        [Column("bi_insurancelineidname")]
        public string InsuranceLineName { get; set; }

        /// <summary>
        /// AccountId and ContactId are both nullable, so a row may carry either, both or neither;
        /// nothing in this class enforces which.
        /// </summary>
        [Column("bi_accountid")]
        public Guid? AccountId { get; set; }

        [Column("bi_accountidname")]
        public string AccountName { get; set; }


        [Column("bi_contactid")]
        public Guid? ContactId { get; set; }

        [Column("bi_contactidname")]
        public string ContactName { get; set; }


        [Column("bi_nbpo_agreementtype")]
        public int NbpoAgreementType { get; set; }

        /// <summary>
        /// Casts the stored integer to NbpoAgreementTypes and returns the member name. An integer
        /// with no matching member comes back as its digits unless the enum is marked Flags, so 7
        /// gives "7". Having no setter, it has no column and is recomputed on each read.
        /// </summary>
        public string NbpoAgreementTypeName
        {
            get
            {
                return ((NbpoAgreementTypes)NbpoAgreementType).ToString();
            }
        }

        /// <summary>
        /// The keeps and percentage terms in every block are nullable, so an unset term loads as
        /// null rather than zero, and readers must tell the two apart.
        /// </summary>
        [Column("bi_nbpo_bikeeps")]
        public decimal? NbpoBIKeeps { get; set; }

        [Column("bi_nbpo_paytolevel")]
        public Guid? NbpoPayToLevel { get; set; }

        [Column("bi_nbpo_paytolevelname")]
        public string NbpoPayToLevelName { get; set; }

        [Column("bi_nbpo_percentbonus")]
        public decimal? NbpoPercentBonus { get; set; }

        [Column("bi_nbpo_percentsplit")]
        public decimal? NbpoPercentSplit { get; set; }

        [Column("bi_nbpo_custom")]
        public string NbpoCustom { get; set; }


        [Column("bi_bpo_agreementtype")]
        public int BpoAgreementType { get; set; }
        /// <summary>
        /// Same cast-and-name pattern as NbpoAgreementTypeName, using BpoAgreementTypes.
        /// </summary>
        public string BpoAgreementTypeName
        {
            get
            {
                return ((BpoAgreementTypes)BpoAgreementType).ToString();
            }
        }

        [Column("bi_bpo_bikeeps")]
        public decimal? BpoBIKeeps { get; set; }

        [Column("bi_bpo_paytolevel")]
        public Guid? BpoPayToLevel { get; set; }

        [Column("bi_bpo_paytolevelname")]
        public string BpoPayToLevelName { get; set; }

        [Column("bi_bpo_percentbonus")]
        public decimal? BpoPercentBonus { get; set; }

        [Column("bi_bpo_percentsplit")]
        public decimal? BpoPercentSplit { get; set; }

        [Column("bi_bpo_custom")]
        public string BpoCustom { get; set; }


        [Column("bi_bonus_agreementtype")]
        public int BonusAgreementType { get; set; }
        /// <summary>
        /// Same cast-and-name pattern, using BonusAgreementTypes.
        /// </summary>
        public string BonusAgreementTypeName
        {
            get
            {
                return ((BonusAgreementTypes)BonusAgreementType).ToString();
            }
        }

        [Column("bi_bonus_bikeeps")]
        public decimal? BonusBIKeeps { get; set; }

        [Column("bi_bonus_paytolevel")]
        public Guid? BonusPayToLevel { get; set; }

        [Column("bi_bonus_paytolevelname")]
        public string BonusPayToLevelName { get; set; }

        [Column("bi_bonus_percentbonus")]
        public decimal? BonusPercentBonus { get; set; }

        [Column("bi_bonus_percentsplit")]
        public decimal? BonusPercentSplit { get; set; }

        [Column("bi_bonus_custom")]
        public string BonusCustom { get; set; }

        /// <summary>
        /// Typed as the CarrierBonusAssumptionSelection enum itself, so the column value is read
        /// straight into the enum rather than kept as an int with a separate name property.
        /// </summary>
        [Column("bi_carrier_bonus_assumption_selection")]
        public CarrierBonusAssumptionSelection BonusAssumptionSelection { get; set; }


        /// <summary>
        /// Nullable flag, so null (no value in the column) stays distinct from false.
        /// </summary>
        [Column("bi_DeferBonusClawback")]
        public bool? DeferBonusClawback { get; set; }


        [Column("bi_excess_agreementtype")]
        public int ExcessAgreementType { get; set; }
        /// <summary>
        /// Same cast-and-name pattern, using ExcessAgreementTypes.
        /// </summary>
        public string ExcessAgreementTypeName
        {
            get
            {
                return ((ExcessAgreementTypes)ExcessAgreementType).ToString();
            }
        }

        [Column("bi_excess_bikeeps")]
        public decimal? ExcessBIKeeps { get; set; }

        [Column("bi_excess_paytolevel")]
        public Guid? ExcessPayToLevel { get; set; }

        [Column("bi_excess_paytolevelname")]
        public string ExcessPayToLevelName { get; set; }

        [Column("bi_excess_percentbonus")]
        public decimal? ExcessPercentBonus { get; set; }

        [Column("bi_excess_percentsplit")]
        public decimal? ExcessPercentSplit { get; set; }

        [Column("bi_excess_custom")]
        public string ExcessCustom { get; set; }
        /// <summary>
        /// StateCode belongs to the agreement row, while ContractStateCode comes with ContractId
        /// from the cc_ columns; they are separate values and can differ.
        /// </summary>
        [Column("statecode")]
        public int StateCode { get; set; }
        [Column("cc_carriercontractid")]
        public Guid ContractId { get; set; }
        [Column("cc_statecode")]
        public int ContractStateCode { get; set; }
    }
}
