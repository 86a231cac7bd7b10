/*
 * Holds four decimal figures in private backing fields. Each property reads and writes its field
 * directly, with no validation or rounding. A field that was never set reads as zero, the decimal
 * default.
 */
namespace BridaVan.DTO.Models
{
    public class Analytics
    {
        private decimal _agreementORDue;
        private decimal _orFromCarrier;
        private decimal _bonusDue;
        private decimal _bonusAccrual;

        public decimal AgreementORDue
        {
            get { return _agreementORDue; }
            set { _agreementORDue = value; }
        }

        public decimal ORFromCarrier
        {
            get { return _orFromCarrier; }
            set { _orFromCarrier = value; }
        }

        public decimal BonusDue
        {
            get { return _bonusDue; }
            set { _bonusDue = value; }
        }

        public decimal BonusAccrual
        {
            get { return _bonusAccrual; }
            set { _bonusAccrual = value; }
        }
    }
}
