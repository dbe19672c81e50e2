/*
 * Holds one GIS GMP charge as a bindable object: each stored column sits in a private field, and
 * its setter goes through Set, which writes the field and raises PropertyChanged only when the
 * value differs. Derived properties get extra notifications: a change to BillTotalAmount also
 * announces Money, and a change to PayerName or Person also announces PersonName, so views bound
 * to rubles or the payer name refresh. Assigning a non-null Person, Inspector or Inspectorate
 * copies its Id into the matching Id property, which then raises its own change. Assigning null
 * leaves the stored Id as it was.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>Начисление ГИС ГМП.</summary>
    public class GISGMPCharge : DomainObject, INotifyPropertyChanged
    {
        // Fields of the stored properties (columns of GISGMPCharge).
        private long? _person_Id;
        private long? _operation_Id;
        /// <summary>
        /// These are non-nullable, so a new charge starts with Inspector_Id and Inspectorate_Id at
        /// 0 until an Id or the Inspector/Inspectorate object is assigned.
        /// </summary>
        private long _inspector_Id;
        private long _inspectorate_Id;
        private string _billSupplierBillID;
        private DateTime? _billBillDate;
        private DateTime? _billValidUntil;
        private string _billBillFor;
        /// <summary>
        /// This amount is in kopecks; Money is the only ruble view of it and has no field of its
        /// own.
        /// </summary>
        private long? _billTotalAmount;
        private string _billVersion;
        private string _billSupplierOrgInfoINN;
        private string _billSupplierOrgInfoKPP;
        private string _billSupplierOrgInfoName;
        private string _billSupplierOrgInfoOGRN;
        private string _billSupplierOrgInfoAccountBankBIK;
        private string _billSupplierOrgInfoAccountBankName;
        private string _billSupplierOrgInfoAccountAccount;
        private string _billSupplierOrgInfoCorrespondentAccountBank;
        private string _kbk;
        private string _okato;
        private string _srvCode;
        private string _treasureBranch;
        private string _budgetIndexStatus;
        private string _budgetIndexPurpose;
        private string _budgetIndexTaxPeriod;
        private string _budgetIndexTaxDocNumber;
        private string _budgetIndexTaxDocDate;
        private string _budgetIndexPaymentType;
        private string _unifiedPayerIdentifier;
        private string _payerName;
        private string _pguId;
        private string _paymentTypePaymentIdentificationDataTypeSystemIdentifier;
        private int? _multiplierSize;
        private string _discountSize;
        private string _discountDate;
        private string _changeStatus;
        private string _changeStatusText;
        private bool _isSended;
        private string _packageId;
        private DateTime? _packageDate;
        private string _errorText;
        /// <summary>
        /// Holds the numeric status code; GISGMPQuittanceStatusConsts.GetText maps 1 to 5 to text
        /// and returns null for 0 or null.
        /// </summary>
        private byte? _quittanceStatus;
        private decimal? _dutyResidueSum;
        /// <summary>
        /// Object references are kept beside the Id fields; their setters copy the Id, but nothing
        /// here loads an object from an Id.
        /// </summary>
        private Person _person;
        private Inspector _inspector;
        private Inspectorate _inspectorate;
        private AdministrativeViolation _violation;

        /// <summary>
        /// Raised through OnPropertyChanged. Set fills in the name through CallerMemberName, so
        /// renaming a property renames its notification, but the literal names "Money" and
        /// "PersonName" must be renamed by hand.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public long? Person_Id
        {
            get { return _person_Id; }
            // Only the Id changes here; a Person object already assigned stays, and PersonName
            // still reads from it.
            set { Set(ref _person_Id, value); }
        }

        /// <summary>Операция, по которой выставлено начисление.</summary>
        public long? Operation_Id
        {
            get { return _operation_Id; }
            set { Set(ref _operation_Id, value); }
        }

        public long Inspector_Id
        {
            get { return _inspector_Id; }
            set { Set(ref _inspector_Id, value); }
        }

        public long Inspectorate_Id
        {
            get { return _inspectorate_Id; }
            set { Set(ref _inspectorate_Id, value); }
        }

        /// <summary>УИН.</summary>
        public string BillSupplierBillID
        {
            get { return _billSupplierBillID; }
            set { Set(ref _billSupplierBillID, value); }
        }

        /// <summary>Дата начисления.</summary>
        public DateTime? BillBillDate
        {
            get { return _billBillDate; }
            set { Set(ref _billBillDate, value); }
        }

        /// <summary>Срок оплаты.</summary>
        public DateTime? BillValidUntil
        {
            get { return _billValidUntil; }
            set { Set(ref _billValidUntil, value); }
        }

        /// <summary>Назначение платежа.</summary>
        public string BillBillFor
        {
            get { return _billBillFor; }
            set { Set(ref _billBillFor, value); }
        }

        /// <summary>Сумма в копейках.</summary>
        public long? BillTotalAmount
        {
            get { return _billTotalAmount; }
            set
            {
                // Set returns true only on a real change, so Money is announced only when the
                // kopeck amount actually changed.
                if (Set(ref _billTotalAmount, value))
                {
                    OnPropertyChanged("Money");
                }
            }
        }

        /// <summary>Версия ГИС ГМП, по которой начисление отправляется.</summary>
        public string BillVersion
        {
            get { return _billVersion; }
            set { Set(ref _billVersion, value); }
        }

        public string BillSupplierOrgInfoINN
        {
            get { return _billSupplierOrgInfoINN; }
            set { Set(ref _billSupplierOrgInfoINN, value); }
        }

        public string BillSupplierOrgInfoKPP
        {
            get { return _billSupplierOrgInfoKPP; }
            set { Set(ref _billSupplierOrgInfoKPP, value); }
        }

        public string BillSupplierOrgInfoName
        {
            get { return _billSupplierOrgInfoName; }
            set { Set(ref _billSupplierOrgInfoName, value); }
        }

        public string BillSupplierOrgInfoOGRN
        {
            get { return _billSupplierOrgInfoOGRN; }
            set { Set(ref _billSupplierOrgInfoOGRN, value); }
        }

        /// <summary>БИК банка получателя.</summary>
        public string BillSupplierOrgInfoAccountBankBIK
        {
            get { return _billSupplierOrgInfoAccountBankBIK; }
            set { Set(ref _billSupplierOrgInfoAccountBankBIK, value); }
        }

        /// <summary>Наименование банка получателя.</summary>
        public string BillSupplierOrgInfoAccountBankName
        {
            get { return _billSupplierOrgInfoAccountBankName; }
            set { Set(ref _billSupplierOrgInfoAccountBankName, value); }
        }

        /// <summary>Счёт получателя.</summary>
        public string BillSupplierOrgInfoAccountAccount
        {
            get { return _billSupplierOrgInfoAccountAccount; }
            set { Set(ref _billSupplierOrgInfoAccountAccount, value); }
        }

        /// <summary>Корреспондентский счёт банка получателя.</summary>
        public string BillSupplierOrgInfoCorrespondentAccountBank
        {
            get { return _billSupplierOrgInfoCorrespondentAccountBank; }
            set { Set(ref _billSupplierOrgInfoCorrespondentAccountBank, value); }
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

        /// <summary>Код услуги каталога ГИС ГМП.</summary>
        public string SrvCode
        {
            get { return _srvCode; }
            set { Set(ref _srvCode, value); }
        }

        /// <summary>Наименование органа федерального казначейства.</summary>
        public string TreasureBranch
        {
            get { return _treasureBranch; }
            set { Set(ref _treasureBranch, value); }
        }

        /// <summary>Статус плательщика (поле 101): 08 - юридическое лицо и предприниматель, 24 - физическое лицо.</summary>
        public string BudgetIndexStatus
        {
            get { return _budgetIndexStatus; }
            set { Set(ref _budgetIndexStatus, value); }
        }

        /// <summary>Основание платежа (поле 106).</summary>
        public string BudgetIndexPurpose
        {
            get { return _budgetIndexPurpose; }
            set { Set(ref _budgetIndexPurpose, value); }
        }

        /// <summary>Налоговый период (поле 107).</summary>
        public string BudgetIndexTaxPeriod
        {
            get { return _budgetIndexTaxPeriod; }
            set { Set(ref _budgetIndexTaxPeriod, value); }
        }

        /// <summary>Номер документа (поле 108): код документа и номер через ";".</summary>
        public string BudgetIndexTaxDocNumber
        {
            get { return _budgetIndexTaxDocNumber; }
            set { Set(ref _budgetIndexTaxDocNumber, value); }
        }

        /// <summary>Дата документа (поле 109).</summary>
        public string BudgetIndexTaxDocDate
        {
            get { return _budgetIndexTaxDocDate; }
            set { Set(ref _budgetIndexTaxDocDate, value); }
        }

        /// <summary>Тип платежа (поле 110).</summary>
        public string BudgetIndexPaymentType
        {
            get { return _budgetIndexPaymentType; }
            set { Set(ref _budgetIndexPaymentType, value); }
        }

        public string UnifiedPayerIdentifier
        {
            get { return _unifiedPayerIdentifier; }
            set { Set(ref _unifiedPayerIdentifier, value); }
        }

        public string PayerName
        {
            get { return _payerName; }
            set
            {
                // PersonName reads PayerName whenever no person with a non-blank Fullname is set,
                // so a payer-name change must announce PersonName too.
                if (Set(ref _payerName, value))
                {
                    OnPropertyChanged("PersonName");
                }
            }
        }

        /// <summary>Идентификатор заявления ЕПГУ.</summary>
        public string PguId
        {
            get { return _pguId; }
            set { Set(ref _pguId, value); }
        }

        /// <summary>УИП платежа, по которому создано начисление.</summary>
        public string PaymentTypePaymentIdentificationDataTypeSystemIdentifier
        {
            get { return _paymentTypePaymentIdentificationDataTypeSystemIdentifier; }
            set { Set(ref _paymentTypePaymentIdentificationDataTypeSystemIdentifier, value); }
        }

        /// <summary>Размер затрат на инфраструктуру портала, % (кратность).</summary>
        public int? MultiplierSize
        {
            get { return _multiplierSize; }
            set { Set(ref _multiplierSize, value); }
        }

        /// <summary>Размер скидки, % (число текстом).</summary>
        public string DiscountSize
        {
            get { return _discountSize; }
            set { Set(ref _discountSize, value); }
        }

        /// <summary>Дата окончания скидки (гггг-ММ-дд) или "0" - без срока.</summary>
        public string DiscountDate
        {
            get { return _discountDate; }
            set { Set(ref _discountDate, value); }
        }

        /// <summary>Статус изменения: 1 - новое, 2 - изменение, 3 - аннулирование, 4 - деаннулирование.</summary>
        public string ChangeStatus
        {
            get { return _changeStatus; }
            set { Set(ref _changeStatus, value); }
        }

        /// <summary>Статус из последнего ответа ГИС ГМП.</summary>
        public string ChangeStatusText
        {
            get { return _changeStatusText; }
            set { Set(ref _changeStatusText, value); }
        }

        /// <summary>Начисление в нынешнем виде принято ГИС ГМП.</summary>
        public bool IsSended
        {
            get { return _isSended; }
            set { Set(ref _isSended, value); }
        }

        /// <summary>Пакет, в котором начисление ждёт ответа ГИС ГМП; пока он задан, начисление не изменяется.</summary>
        public string PackageId
        {
            get { return _packageId; }
            set { Set(ref _packageId, value); }
        }

        /// <summary>Когда начисление отправлено.</summary>
        public DateTime? PackageDate
        {
            get { return _packageDate; }
            set { Set(ref _packageDate, value); }
        }

        /// <summary>Текст отказа ГИС ГМП при последней отправке.</summary>
        public string ErrorText
        {
            get { return _errorText; }
            set { Set(ref _errorText, value); }
        }

        /// <summary>Статус квитирования: 1 - сквитировано, 2 - предварительно сквитировано, 3 - не сквитировано.</summary>
        public byte? QuittanceStatus
        {
            get { return _quittanceStatus; }
            set { Set(ref _quittanceStatus, value); }
        }

        /// <summary>Остаток к оплате, руб.</summary>
        public decimal? DutyResidueSum
        {
            get { return _dutyResidueSum; }
            set { Set(ref _dutyResidueSum, value); }
        }
        /// <summary>Сумма в рублях.</summary>
        public decimal Money
        {
            // A null amount reads as 0; division by 100m is exact, so 150050 kopecks gives 1500.50
            // rubles.
            get { return (BillTotalAmount ?? 0) / 100m; }
            // Goes through the BillTotalAmount setter, so both BillTotalAmount and Money are
            // announced. Math.Round here rounds half to even: 10.005 rubles becomes 1000.5 and
            // rounds to 1000 kopecks, while 10.015 becomes 1001.5 and rounds to 1002. Setting 0
            // stores 0, not null. A scaled value outside the long range makes the decimal-to-long
            // cast throw OverflowException.
            set { BillTotalAmount = (long)Math.Round(value * 100); }
        }

        /// <summary>Плательщик (задаёт вызывающий); задав лицо, задаёт и Person_Id.</summary>
        public Person Person
        {
            get { return _person; }
            set
            {
                if (Set(ref _person, value))
                {
                    // The Id is copied only for a non-null person; assigning null keeps Person_Id,
                    // and PersonName then falls back to PayerName.
                    if (value != null)
                    {
                        Person_Id = value.Id;
                    }
                    OnPropertyChanged("PersonName");
                }
            }
        }

        /// <summary>Имя плательщика: лица, если оно задано, иначе из начисления.</summary>
        public string PersonName
        {
            // A person whose Fullname is null, empty or whitespace counts as absent: with Fullname
            // " ", the getter returns PayerName.
            get { return Person != null && !string.IsNullOrWhiteSpace(Person.Fullname) ? Person.Fullname : PayerName; }
        }

        /// <summary>Инспектор, создавший начисление (задаёт вызывающий); задав его, задаёт и Inspector_Id.</summary>
        public Inspector Inspector
        {
            get { return _inspector; }
            set
            {
                // The && skips the Id copy on null. Assigning an object that Equals the current
                // one makes Set return false, so the Id is not copied again either.
                if (Set(ref _inspector, value) && value != null)
                {
                    Inspector_Id = value.Id;
                }
            }
        }

        /// <summary>Инспекция начисления (задаёт вызывающий); задав её, задаёт и Inspectorate_Id.</summary>
        public Inspectorate Inspectorate
        {
            get { return _inspectorate; }
            set
            {
                // Follows the same rule as Inspector: only a non-null, changed object copies its
                // Id, and Inspectorate_Id then raises its own notification.
                if (Set(ref _inspectorate, value) && value != null)
                {
                    Inspectorate_Id = value.Id;
                }
            }
        }

        /// <summary>Правонарушение, по которому выставлено начисление (задаёт вызывающий).</summary>
        public AdministrativeViolation Violation
        {
            get { return _violation; }
            // Unlike the other references, this copies no Id and announces nothing beyond
            // Violation itself.
            set { Set(ref _violation, value); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Sets the field and tells of the change; false when the value is the same.</summary>
        private bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Object.Equals treats two nulls as equal and otherwise calls the field's Equals, so
            // value types compare by value and strings by content: assigning "123" over an equal
            // "123" raises nothing.
            if (Equals(field, value))
            {
                return false;
            }
            // The field is written before the event, so handlers that read the property see the
            // new value.
            field = value;
            OnPropertyChanged(propertyName);
            // Property setters use this true result to raise follow-on notifications or to copy
            // Ids, and they skip both when nothing changed.
            return true;
        }
    }
}
