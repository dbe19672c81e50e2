/*
 * Holds a refund request for a ГИС ГМП payment and tells bound views of each change through
 * INotifyPropertyChanged. Every property setter passes its backing field to Set, which stores the
 * value and raises PropertyChanged with the property's name only when the value differs. Money is
 * a rubles view of RefundApplicationAmount, kept in kopecks: the amount setter also raises an
 * event for Money, and the Money setter writes through the amount setter, so either path notifies
 * both names.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Заявка на возврат платежа ГИС ГМП.</summary>
    public class GISGMPRefund : DomainObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields, one per property; in this class each is assigned only inside Set, so no
        /// write bypasses the change event.
        /// </summary>
        private long? _person_Id;
        /// <summary>
        /// Inspector and inspectorate ids are not nullable, so a new refund holds 0 in them, while
        /// the person id starts as null.
        /// </summary>
        private long _inspector_Id;
        private long _inspectorate_Id;
        private string _refundId;
        private DateTime? _refundDocDate;
        private string _version;
        private string _changeStatus;
        private bool _isSended;
        private string _refundStatusText;
        private string _budgetLevel;
        private string _kbk;
        private string _okato;
        private string _refundApplicationAppNum;
        private DateTime? _refundApplicationAppDate;
        private string _refundApplicationPaymentIdentificationDataTypeSystemIdentifier;
        /// <summary>
        /// Named with the same Cyrillic letter as its property.
        /// </summary>
        private string _refundApplicationСashType;
        private string _refundApplicationPurpose;
        /// <summary>
        /// Kopecks; Money has no field and is always computed from this one.
        /// </summary>
        private long? _refundApplicationAmount;
        private string _refundBasisDocKind;
        private string _refundBasisDocNumber;
        private DateTime? _refundBasisDocDate;
        private string _refundPayeePayerName;
        private string _refundPayeePayerIdentifier;
        private string _refundPayeePayerBankBik;
        private string _refundPayeePayerBankName;
        private string _refundPayeePayerBankAccountNumber;
        private string _refundPayeePayerBankCorrespondentBankAccount;
        private string _refundPayeePayerBankPayeeAccount;
        private string _refundPayeePayerKBK;
        private string _refundPayeePayerOKTMO;
        private string _refundPayerName;
        private string _refundPayerINN;
        private string _refundPayerKPP;
        private string _refundPayerOGRN;
        private string _refundPayerUBP;

        /// <summary>
        /// Raised by OnPropertyChanged; stays null until a handler subscribes, which
        /// OnPropertyChanged checks for.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public long? Person_Id
        {
            get { return _person_Id; }
            // CallerMemberName fills in the property name, so this raises PropertyChanged for
            // "Person_Id" without a string literal.
            set { Set(ref _person_Id, value); }
        }

        public long Inspector_Id
        {
            get { return _inspector_Id; }
            // Setting 0 on a new refund matches the default and raises nothing.
            set { Set(ref _inspector_Id, value); }
        }

        public long Inspectorate_Id
        {
            get { return _inspectorate_Id; }
            set { Set(ref _inspectorate_Id, value); }
        }

        /// <summary>Уникальный идентификатор возврата.</summary>
        public string RefundId
        {
            get { return _refundId; }
            // Set compares before writing: assigning the same RefundId twice raises
            // PropertyChanged only the first time.
            set { Set(ref _refundId, value); }
        }

        /// <summary>Дата формирования возврата.</summary>
        public DateTime? RefundDocDate
        {
            get { return _refundDocDate; }
            set { Set(ref _refundDocDate, value); }
        }

        /// <summary>Версия ГИС ГМП, по которой возврат отправляется.</summary>
        public string Version
        {
            get { return _version; }
            set { Set(ref _version, value); }
        }

        /// <summary>Статус изменения: 1 - новый, 2 - изменение, 3 - аннулирование, 4 - деаннулирование.</summary>
        public string ChangeStatus
        {
            get { return _changeStatus; }
            // Strings are compared by content, so assigning an equal but separate string instance
            // raises no event.
            set { Set(ref _changeStatus, value); }
        }

        /// <summary>Возврат принят ГИС ГМП хотя бы раз.</summary>
        public bool IsSended
        {
            get { return _isSended; }
            set { Set(ref _isSended, value); }
        }

        /// <summary>Статус возврата из последнего ответа ГИС ГМП.</summary>
        public string RefundStatusText
        {
            get { return _refundStatusText; }
            set { Set(ref _refundStatusText, value); }
        }

        /// <summary>Уровень бюджета (код из GISSGMPRefundHelper.listBudgetLevel).</summary>
        public string BudgetLevel
        {
            get { return _budgetLevel; }
            set { Set(ref _budgetLevel, value); }
        }

        public string KBK
        {
            get { return _kbk; }
            set { Set(ref _kbk, value); }
        }

        /// <summary>ОКТМО.</summary>
        public string OKATO
        {
            get { return _okato; }
            set { Set(ref _okato, value); }
        }

        /// <summary>Номер заявки на возврат в ТОФК.</summary>
        public string RefundApplicationAppNum
        {
            get { return _refundApplicationAppNum; }
            set { Set(ref _refundApplicationAppNum, value); }
        }

        /// <summary>Дата заявки на возврат в ТОФК.</summary>
        public DateTime? RefundApplicationAppDate
        {
            get { return _refundApplicationAppDate; }
            // Dates compare by value, so re-assigning the same date raises no event, while moving
            // between null and a date does.
            set { Set(ref _refundApplicationAppDate, value); }
        }

        /// <summary>УИП возвращаемого платежа.</summary>
        public string RefundApplicationPaymentIdentificationDataTypeSystemIdentifier
        {
            get { return _refundApplicationPaymentIdentificationDataTypeSystemIdentifier; }
            set { Set(ref _refundApplicationPaymentIdentificationDataTypeSystemIdentifier, value); }
        }

        // The "С" of Сash is Cyrillic, as the view model and the form spell it.
        /// <summary>Вид средств для осуществления возврата (код из GISSGMPRefundHelper.listCashType).</summary>
        public string RefundApplicationСashType
        {
            // The event carries the property name as declared, Cyrillic letter included, so
            // handlers matching on a Latin spelling will not see it.
            get { return _refundApplicationСashType; }
            set { Set(ref _refundApplicationСashType, value); }
        }

        /// <summary>Назначение платежа.</summary>
        public string RefundApplicationPurpose
        {
            get { return _refundApplicationPurpose; }
            set { Set(ref _refundApplicationPurpose, value); }
        }

        /// <summary>Сумма возврата в копейках.</summary>
        public long? RefundApplicationAmount
        {
            get { return _refundApplicationAmount; }
            set
            {
                // Set returns true only when the stored kopecks changed; then a second event names
                // Money so views bound to rubles refresh as well. Example: 12345 after null raises
                // RefundApplicationAmount, then Money.
                if (Set(ref _refundApplicationAmount, value))
                {
                    OnPropertyChanged("Money");
                }
            }
        }

        /// <summary>Сумма возврата в рублях.</summary>
        public decimal Money
        {
            // A null amount reads as 0 rubles; 12345 kopecks reads as 123.45.
            get { return (RefundApplicationAmount ?? 0) / 100m; }
            // Writes through the amount setter, so both events fire. Math.Round on decimal rounds
            // halves to even: 1.005 rubles gives 100.5, stored as 100 kopecks, and 1.015 gives
            // 102. Setting 0 stores 0, never null, and a value beyond the long range makes the
            // cast throw OverflowException.
            set { RefundApplicationAmount = (long)Math.Round(value * 100); }
        }

        /// <summary>Вид документа-основания.</summary>
        public string RefundBasisDocKind
        {
            // This and every property after it use the plain Set pattern and raise only their own
            // name.
            get { return _refundBasisDocKind; }
            set { Set(ref _refundBasisDocKind, value); }
        }

        public string RefundBasisDocNumber
        {
            get { return _refundBasisDocNumber; }
            set { Set(ref _refundBasisDocNumber, value); }
        }

        public DateTime? RefundBasisDocDate
        {
            get { return _refundBasisDocDate; }
            set { Set(ref _refundBasisDocDate, value); }
        }

        /// <summary>Наименование получателя денежных средств.</summary>
        public string RefundPayeePayerName
        {
            get { return _refundPayeePayerName; }
            set { Set(ref _refundPayeePayerName, value); }
        }

        /// <summary>Идентификатор получателя (плательщика возвращаемого платежа).</summary>
        public string RefundPayeePayerIdentifier
        {
            get { return _refundPayeePayerIdentifier; }
            set { Set(ref _refundPayeePayerIdentifier, value); }
        }

        public string RefundPayeePayerBankBik
        {
            get { return _refundPayeePayerBankBik; }
            set { Set(ref _refundPayeePayerBankBik, value); }
        }

        public string RefundPayeePayerBankName
        {
            get { return _refundPayeePayerBankName; }
            set { Set(ref _refundPayeePayerBankName, value); }
        }

        public string RefundPayeePayerBankAccountNumber
        {
            get { return _refundPayeePayerBankAccountNumber; }
            set { Set(ref _refundPayeePayerBankAccountNumber, value); }
        }

        public string RefundPayeePayerBankCorrespondentBankAccount
        {
            get { return _refundPayeePayerBankCorrespondentBankAccount; }
            set { Set(ref _refundPayeePayerBankCorrespondentBankAccount, value); }
        }

        /// <summary>Номер лицевого счёта получателя.</summary>
        public string RefundPayeePayerBankPayeeAccount
        {
            get { return _refundPayeePayerBankPayeeAccount; }
            set { Set(ref _refundPayeePayerBankPayeeAccount, value); }
        }

        public string RefundPayeePayerKBK
        {
            get { return _refundPayeePayerKBK; }
            set { Set(ref _refundPayeePayerKBK, value); }
        }

        public string RefundPayeePayerOKTMO
        {
            get { return _refundPayeePayerOKTMO; }
            set { Set(ref _refundPayeePayerOKTMO, value); }
        }

        /// <summary>Наименование организации, осуществляющей возврат.</summary>
        public string RefundPayerName
        {
            get { return _refundPayerName; }
            set { Set(ref _refundPayerName, value); }
        }

        public string RefundPayerINN
        {
            get { return _refundPayerINN; }
            set { Set(ref _refundPayerINN, value); }
        }

        public string RefundPayerKPP
        {
            get { return _refundPayerKPP; }
            set { Set(ref _refundPayerKPP, value); }
        }

        public string RefundPayerOGRN
        {
            get { return _refundPayerOGRN; }
            set { Set(ref _refundPayerOGRN, value); }
        }

        /// <summary>Код организации (УБП).</summary>
        public string RefundPayerUBP
        {
            get { return _refundPayerUBP; }
            set { Set(ref _refundPayerUBP, value); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the check keeps a handler removed on another
            // thread between the check and the call from causing a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Sender is this refund; the args hold only the name, so listeners re-read the
                // property for its value.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Sets the field and tells of the change; false when the value is the same.</summary>
        private bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals treats two nulls as equal and null against a value as different; value
            // types are boxed and compared by value.
            if (Equals(field, value))
            {
                // Returning false here also keeps the amount setter from raising the extra Money
                // event.
                return false;
            }
            // The field is written before the event, so a handler that reads the property sees the
            // new value.
            field = value;
            OnPropertyChanged(propertyName);
            // True tells the caller the value changed, which the amount setter uses to add its
            // Money notification.
            return true;
        }
    }
}
