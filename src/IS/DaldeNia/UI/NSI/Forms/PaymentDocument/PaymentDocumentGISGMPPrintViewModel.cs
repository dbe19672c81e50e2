/*
 * Builds and prints a payment document for a GIS GMP charge, either as a payment order (PP) or as
 * a receipt (KV), through a Word template, with an optional payment QR code. The constructor loads
 * the charge, the payer, the payment groups, the KBK and OKATO lists and the QR categories, reads
 * region and client options, and prefills the recipient, payer, sum and purpose properties. The
 * user can then edit those properties, and several setters chain into one another: the KBK sets
 * CBC and the category filter, and a category or service rewrites Purpose, which is
 * length-limited. OkCommand runs PrintPaymnent, which fills the template placeholders from the
 * same properties, builds a "|"-separated QR payload, records it in a QRCode row inside a
 * UnitOfWork, releases Word and only then saves that session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using IS.DaldeNia.BLL.Common;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.Helpers;
using MessagingToolkit.QRCode.Codec;
using Helpers = IS.DaldeNia.UI.Common.Helpers;

namespace IS.DaldeNia.UI.NSI.Forms.PaymentDocument
{
    /// <summary>
    /// ViewModel для окна печати документа на оплату
    /// </summary>
    public class PaymentDocumentGISGMPPrintViewModel : AbstractEditViewModel<GISGMPCharge, GISGMPChargeDAO, IEditView>
    {
        /// <summary>
        /// Starts as an empty PersonView and is replaced by the looked-up payer when the charge has
        /// a Person_Id; every name, address, INN and SNILS printed or encoded comes from here.
        /// </summary>
        private PersonView _person;

        /// <summary>
        /// Начисление
        /// </summary>
        private GISGMPCharge _GISGMPCharge;

        /// <summary>
        /// Конструктор
        /// </summary>
        public PaymentDocumentGISGMPPrintViewModel(GISGMPCharge item, bool isPP, IEditView view)
        {
            // The view is kept for warnings and error messages raised during printing.
            _view = view;            
            // The charge is re-read by Id, and this copy is used only for the UIN; every other
            // prefilled value comes from the passed-in item.
            _GISGMPCharge = GetDAO<GISGMPChargeDAO>().GetById(item.Id);

            // An empty PersonView is the fallback when the charge has no payer.
            _person = new PersonView();
            if (item.Person_Id.HasValue)
            {
                _person = GetDAO<PersonViewDAO>().GetById(item.Person_Id.Value);
            }

            // Starts with today's date; it is printed as dd.MM.yyyy.
            Date = DateTime.Today;
            PP = false;
            KV = false;

            // Exactly one of PP and KV is true after construction, and PrintPaymnent picks the PP
            // template when PP is set and the KV template otherwise.
            if (isPP)
                PP = true;
            else
                KV = true;

            // ListGroup must exist before SelectedPaymentGroup is set, because that setter walks
            // this view to find the group with the charge's KBK.
            ListGroup = new RangeListCollectionView(GetDAO<PaymentGroupDAO>().GetAll());
            SelectedPaymentGroup = GetDAO<PaymentGroupDAO>().GetGroupOnKBK(item.KBK);
            // The handler is attached only after the initial group is selected, so that selection
            // does not run SelectGroup; the KBK list for it is built directly below.
            ListGroup.CurrentChanged += this.SelectGroup;

            // An empty List<KBK> is the default so the cast of SourceCollection below still works
            // when no group matched the charge's KBK.
            ListKbk = new RangeListCollectionView(new List<KBK>());
            // OKATO entries are looked up by the charge's OKATO code or by the current
            // inspectorate.
            ListOkato = GetDAO<OkatoDAO>().GetByCodeOrInspectorateId(item.OKATO, Current.Inspectorate_Id);
            if (ListGroup.CurrentItem != null)
            {
                // The KBK list holds only the codes of the selected payment group; ToList keeps
                // SourceCollection a List<KBK> for the lookup below.
                ListKbk = new RangeListCollectionView(GetDAO<KbkDAO>().GetAllByGroup(((PaymentGroup)ListGroup.CurrentItem).Id).ToList());
            }
            // Holds every QR category; ListQRCodeCategory filters it by the selected KBK.
            ListQRCodeCategoryFull = GetDAO<QRCodeCategoryDAO>().GetAll().ToList();

            // Selecting through the property setters also fills CBC and OKTMO, so both stay null
            // when the charge's code is not in the loaded list.
            SelectedKbk = (ListKbk.SourceCollection as List<KBK>).FirstOrDefault(x => x.Code == item.KBK);
            SelectedOkato = ListOkato.FirstOrDefault(x => x.Code == item.OKATO);
            // Price keeps the decimal amount used in the printed fields.
            Price = item.Money;



            // A fixed value written as the TechCode field of the PP payload and of the default KV
            // payload.
            TechCode = "03";
            // The recipient's name, accounts, bank, BIC, INN and KPP all come from Options, not
            // from the charge.
            Name = Options.Recipient;
            PersonalAcc = Options.BankAccount;
            BankName = Options.Bank;
            BIC = Options.BIK;
            CorrespAcc = Options.RecipientAccount;
            if (SelectedKbk != null) CBC = SelectedKbk.Code;
            if (SelectedOkato != null) OKTMO = SelectedOkato.Code;
            // Sum holds the amount in kopecks as whole digits; for example Price 1500.75 gives
            // "150075", and any fraction below a kopeck is cut off by the long cast, so 10.999
            // gives "1099".
            Sum = ((long)(Price * 100)).ToString();
            PayeeINN = Options.INN;
            KPP = Options.KPP;
            // An empty or blank supplier bill id is replaced by the text "Отсутствует", which then
            // goes into the UIN template field and the QR payload as is.
            UIN = string.IsNullOrWhiteSpace(_GISGMPCharge.BillSupplierBillID) ? "Отсутствует" : _GISGMPCharge.BillSupplierBillID;

            if (_person != null)
            {
                if (_person.IsPhysical)
                {
                    // The name is split on single spaces: the first word is the last name, the
                    // second the first name, and all the rest go into MiddleName joined with
                    // spaces. For example, "A B C D" gives MiddleName "C D". A legal entity
                    // keeps its whole name in LastName.
                    var names = !string.IsNullOrWhiteSpace(_person.Name) ? _person.Name.Split(' ') : new string[0];
                    // Each part is set only when it exists, so a one-word name leaves FirstName
                    // and MiddleName null.
                    if (names.Count() > 0)
                        LastName = names[0];
                    if (names.Count() > 1)
                        FirstName = names[1];
                    if (names.Count() > 2)
                        for (int i = 2; i < names.Count(); i++)
                            MiddleName += (i > 2 ? " " : "") + names[i];
                }
                else
                {
                    LastName = _person.Name;
                }
                // Whether the short or the full address is used follows the client option
                // IsQrCodeShortAddress.
                PayerAddress = IS.DaldeNia.UI.Common.ClientOptionManager.IsQrCodeShortAddress ? _person.ShortAddress : _person.Address;
            }
            
            // Setting the service also sets Purpose through the SelectedService setter, so the
            // charge's BillBillFor becomes the initial purpose, cut to the configured maximum
            // length.
            SelectedService = item.BillBillFor;

            // The service choices shown to the user are the names from the GIS GMP service
            // catalog, unless the custom payment names option below replaces them.
            var serviceCatalogs = GetDAO<GISGMPServiceCatalogDAO>().GetAll();
            var serviceCatalogNames = new List<string>();
            foreach (var serv in serviceCatalogs)
                serviceCatalogNames.Add(serv.Name);
            ListServiceCatalog = serviceCatalogNames;

            // Region options are read by numeric id, and each flag is true only when the option's
            // ValueData is exactly "1".
            RequiredSnilsAndInnInQrCode = GetDAO<RegionOptionDAO>().Get(112).ValueData == "1";
            UseQrCodeCategory = GetDAO<RegionOptionDAO>().Get(212).ValueData == "1";

            // Three fixed document types can be chosen for the RequiredSnilsAndInnInQrCode
            // payload; PrintPaymnent matches them by DocumentTypeName, and the first (passport) is
            // the default.
            DocumentTypesForQRCode = new List<DocumentTypeForQRCode>();
            DocumentTypesForQRCode.Add(new DocumentTypeForQRCode { DocumentTypeName = "Паспорт гражданина РФ" });
            DocumentTypesForQRCode.Add(new DocumentTypeForQRCode { DocumentTypeName = "СНИЛС" });
            DocumentTypesForQRCode.Add(new DocumentTypeForQRCode { DocumentTypeName = "ИНН" });
            DocumentForQRCode = DocumentTypesForQRCode[0];

            if (ClientOptionManager.RemoveEmptyPositionInQRCODEAddress)
            {
                // Three Replace passes collapse runs of up to eight commas into one (8 to 4 to 2
                // to 1), and Trim drops commas at either end; for example ",a,,,,b," becomes
                // "a,b". A blank address becomes an empty string.
                PayerAddress = !String.IsNullOrWhiteSpace(PayerAddress) ? PayerAddress.Replace(",,", ",").Replace(",,", ",").Replace(",,", ",").Trim(',') : string.Empty;
            }
            else
            {
                // Without the option, the address is taken again from the payer by the same short
                // or full rule as above.
                PayerAddress = ClientOptionManager.IsQrCodeShortAddress ? _person.ShortAddress : _person.Address; 
            }
            
            // With custom payment names, the service list becomes the non-empty NameQR values of
            // the paid action types, and the full QR category list is emptied so
            // ListQRCodeCategory yields an empty list whenever a KBK is selected.
            UseCustomPaymentNamesQR = GetDAO<RegionOptionDAO>().Get(225).ValueData == "1";
            if (UseCustomPaymentNamesQR)
            {
                if (ListServiceCatalog != null)
                    ListServiceCatalog.Clear();
                var liReasonCustomPayment = GetDAO<PaidActionTypeDAO>().GetAll();
                var liReasonCustomPaymentNames = new List<string>();
                foreach (var rcp in liReasonCustomPayment)
                {
                    if (!String.IsNullOrEmpty(rcp.NameQR))
                    {
                        liReasonCustomPaymentNames.Add(rcp.NameQR);
                    }
                }
                ListServiceCatalog = liReasonCustomPaymentNames;
                if (ListQRCodeCategoryFull != null)
                    ListQRCodeCategoryFull.Clear();
            }
        }

        /// <summary>
        /// Флаг удаления лишних запятых в адресе ФЛ при формировании QR кода
        /// </summary>
        public bool IsRemoveEmptyPositionInQRCODEAddress
        {
            // Reads the global client option, so every instance of this view model shares the same
            // flag.
            get
            {
                return IS.DaldeNia.UI.Common.ClientOptionManager.RemoveEmptyPositionInQRCODEAddress;
            }
            set
            {
                // Nothing happens when the value does not change, so the address is not rewritten
                // and the options are not saved again.
                if (IS.DaldeNia.UI.Common.ClientOptionManager.RemoveEmptyPositionInQRCODEAddress != value)
                {
                    IS.DaldeNia.UI.Common.ClientOptionManager.RemoveEmptyPositionInQRCODEAddress = value;
                    // Turning the option on collapses commas in the current address, including any
                    // edits the user made; turning it off reloads the payer's address and drops
                    // such edits.
                    if (value)
                        PayerAddress = PayerAddress?.Replace(",,", ",").Replace(",,", ",").Replace(",,", ",").Trim(',');
                    else
                    {
                        PayerAddress = IS.DaldeNia.UI.Common.ClientOptionManager.IsQrCodeShortAddress ? _person.ShortAddress : _person.Address;
                    }    
                                      
                    // The changed option is saved at once and so persists beyond this window.
                    ClientOptionManager.Save();
                    OnPropertyChanged(() => PayerAddress);
                }
            }
        }

        /// <summary>
        /// Runs when the current payment group changes; it reloads the KBK codes of the new group
        /// into the existing ListKbk view through CollectionHelper.Refresh, keeping the same view
        /// instance. When no group is current the list is left as is. SelectedKbk and CBC are not
        /// reset here.
        /// </summary>
        public void SelectGroup(object ob, EventArgs ea)
        {
            if (ListGroup.CurrentItem != null)
            {
                CollectionHelper.Refresh(ListKbk, GetDAO<KbkDAO>().GetAllByGroup(((PaymentGroup)ListGroup.CurrentItem).Id).ToList());
            }
            OnPropertyChanged(() => ListKbk);
        }

        /// <summary>
        /// список групп
        /// </summary>
        public RangeListCollectionView ListGroup { get; set; }

        /// <summary>
        /// Список ОКАТО
        /// </summary>
        public List<OKATO> ListOkato { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// список КБК
        /// </summary>
        public RangeListCollectionView ListKbk { get; set; }

        /// <summary>
        /// Выбрана ПП
        /// </summary>
        public bool PP { get; set; }

        /// <summary>
        /// Выбрана КВ
        /// </summary>
        public bool KV { get; set; }

        /// <summary>
        /// Дата формирования документа
        /// </summary>
        public DateTime Date { get; set; }

        private KBK _selectedKbk;

        /// <summary>
        /// Выбранная \ в списке КБК
        /// </summary>
        public KBK SelectedKbk
        {
            // Returns the KBK last set through this property.
            get
            {
                return _selectedKbk;
            }

            // Setting the KBK also sets CBC, which goes into the KBK template fields and the QR
            // payload, and notifies ListQRCodeCategory because its filter depends on this code.
            set
            {
                _selectedKbk = value;
                CBC = value != null ? value.Code : null;
                OnPropertyChanged(() => CBC);
                OnPropertyChanged(() => ListQRCodeCategory);
            }
        }
        
        private OKATO _selectedOkato;

        /// <summary>
        /// Выбранное \ в списке ОККТМО
        /// </summary>
        public OKATO SelectedOkato
        {
            get
            {
                return _selectedOkato;
            }

            // OKTMO follows the selected entry's code and is null when the selection is cleared;
            // it fills the OKTMO/OKATO template fields and the QR payload.
            set
            {
                _selectedOkato = value;
                OKTMO = value != null ? value.Code : null;
                OnPropertyChanged(() => OKTMO);
            }
        }        
        /// <summary>
        /// The selected group is the current item of ListGroup, so it changes together with the
        /// list view's current position.
        /// </summary>
        public PaymentGroup SelectedPaymentGroup
        {
            get
            {
                return (PaymentGroup)ListGroup.CurrentItem;
            }

            // Moves the view to the group whose Id matches; a null value or an Id not in the list
            // leaves the current group unchanged. A move raises CurrentChanged, which reloads
            // ListKbk once SelectGroup is attached.
            set
            {
                foreach (PaymentGroup group in ListGroup)
                {
                    if (value != null && value.Id == group.Id)
                    {
                        ListGroup.MoveCurrentTo(group);
                    }
                }
            }
        }

        private QRCodeCategory _selectedQRCodeCategory;
        /// <summary>
        /// The chosen category drives the category variant of the KV QR payload.
        /// </summary>
        public QRCodeCategory SelectedQRCodeCategory
        {
            get { return _selectedQRCodeCategory; }
            set
            {
                // The service is set from the category's OperationNameBySB before the field is
                // stored, so Purpose is rewritten on every category choice.
                SelectedService = value.OperationNameBySB;
                _selectedQRCodeCategory = value;
            }
        }

        /// <summary>
        /// Filled in the constructor and emptied there when custom payment names are in use.
        /// </summary>
        private List<DaldeNia.Core.Data.QRCodeCategory> ListQRCodeCategoryFull { get; set; }
        /// <summary>
        /// Returns a new list of the categories whose KBK equals the selected KBK code, or null
        /// when no KBK is selected or the full list is null.
        /// </summary>
        public List<DaldeNia.Core.Data.QRCodeCategory> ListQRCodeCategory
        {
            get 
            {
                if (SelectedKbk != null && ListQRCodeCategoryFull != null)
                    return ListQRCodeCategoryFull.Where(x => x.KBK == SelectedKbk.Code).ToList();
                return null;
            }
        }

        /// <summary>
        /// Each read returns a new RelayCommand that runs PrintPaymnent.
        /// </summary>
        public override ICommand OkCommand
        {
            get
            {
                return new RelayCommand(PrintPaymnent);
            }
        }

        /// <summary>
        /// Печать на оплату
        /// </summary>
        private void PrintPaymnent()
        {
            // Kept outside the try so the catch block can quit the Word instance that was opened.
            object wordApp = null;
            try
            {
                // Converts Sum for the QR payload; the payload carries either this value or the
                // raw kopeck string, as chosen by IsQrCodeFullSum.
                string sum = PaymentSumCreator.CreateSum(Sum);
                // The QRCode rows created below belong to this session and are stored only by
                // SaveChanges at the end, after Word has been released.
                using (UnitOfWork session = new UnitOfWork(false))
                {
                    wordApp = Helpers.WordHelper.OpenWorkbook();

                    QRCode qr = null;
                    object doc;
                    if (PP)
                    {
                        // The PP template is fetched into the Word instance opened above; doc is
                        // the target of every SetTemplate call that follows.
                        doc = Helpers.WordHelper.GetDoc(PrintTypeConsts.PrintReceiptPPGISGMP, ref wordApp);
                        // Only with template type "2" does a missing template end printing
                        // quietly, with Word closed. Returning here also skips SaveChanges.
                        if(IS.DaldeNia.UI.Common.ClientOptionManager.TemplatesType == "2")                        
                            if (doc == null) { Helpers.WordHelper.ReleaseWord(wordApp); return; }
                        // The amount is written twice, in words through CurrencyToTxt of Price as
                        // a double and as digits.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "SUMM_TEXT", RuDateAndMoneyConverter.CurrencyToTxt((double)Price));
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "SUMM", Price.ToString());
                        // The payer's full name is printed as stored, not rebuilt from the split
                        // name parts.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "PAYER", _person.Name);
                        // Empty values are written as a single space so the placeholder in the
                        // template is still replaced.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "INN1", !string.IsNullOrEmpty(PayeeINN) ? PayeeINN : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KPP1", !string.IsNullOrWhiteSpace(KPP) ? KPP : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "INN_FIO1", !string.IsNullOrEmpty(_person.Inn) ? _person.Inn : " ");
                        // The payer's KPP is printed only when the payer has an INN; otherwise the
                        // field gets a space.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KPP_FIO", !string.IsNullOrEmpty(_person.Inn) ? _person.Kpp : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "DATE2", string.Format("{0:dd.MM.yyyy}", Date));
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "RECIPIENT1", !string.IsNullOrWhiteSpace(Name) ? Name : " ");                        
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "BANK_RECIPIENT", !string.IsNullOrWhiteSpace(BankName) ? BankName : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ACCOUNT_RECIPIENT1", !string.IsNullOrWhiteSpace(PersonalAcc) ? PersonalAcc : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KBK", !string.IsNullOrWhiteSpace(CBC) ? CBC : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "OKTMO", !string.IsNullOrWhiteSpace(OKTMO) ? OKTMO : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "UIN", !string.IsNullOrWhiteSpace(UIN) ? UIN : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "BIK", !string.IsNullOrWhiteSpace(BIC) ? BIC : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "PAYER_BANK_ACCOUNT", !string.IsNullOrWhiteSpace(CorrespAcc) ? CorrespAcc : " ");
                        // The printed purpose is prefixed with the payment group name, for example
                        // group "G" and purpose "P" give "G P"; this reads SelectedPaymentGroup
                        // whenever Purpose is not blank.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "PAYMENT_ASSIGNMENT", !string.IsNullOrWhiteSpace(Purpose) ? SelectedPaymentGroup.Name + " " + Purpose : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "UIN", !string.IsNullOrWhiteSpace(UIN) ? UIN : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "UIN2", !string.IsNullOrWhiteSpace(UIN) ? UIN : " ");

                        if (PrintQRCode)
                        {
                            // A QR record is created in the session and stamped with the PP flag,
                            // the current time and the inspector; its Code is set to the encoded
                            // payload below.
                            qr = new QRCodeDAO(session).Create();
                            qr.IsPP = true;
                            qr.CreateDate = DateTime.Now;
                            qr.Inspector_Id = Current.Inspector_Id;

                            var encoder = new QRCodeEncoder();
                            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                            // The small-QR option uses scale 1 with the highest error correction
                            // level H; otherwise scale 2 with level M.
                            if (ClientOptionManager.IsSmallQRCode)
                            {
                                encoder.QRCodeScale = 1;
                                encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                            }
                            else
                            {
                                encoder.QRCodeScale = 2;
                                encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                            }                            
                            string persFIO = "";
                            // With PrintFIOInLastNameQRCode, the whole name goes into one lastName
                            // field, and only when both last and first names are present; for
                            // example "A", "B", "C" give "|lastName=A B C". Otherwise each present
                            // part gets its own field.
                            if (IS.DaldeNia.UI.Common.ClientOptionManager.PrintFIOInLastNameQRCode)
                            {
                                if (!string.IsNullOrWhiteSpace(LastName) && !string.IsNullOrWhiteSpace(FirstName))
                                    persFIO = "|lastName=" + LastName.Trim() + " " + FirstName.Trim() + (!string.IsNullOrWhiteSpace(MiddleName) ? (" " + MiddleName.Trim()) : "");
                            }
                            else
                            {
                                persFIO = (!string.IsNullOrWhiteSpace(LastName) ? "|lastName=" + LastName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(FirstName) ? "|firstName=" + FirstName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(MiddleName) ? "|middleName=" + MiddleName.Trim() : string.Empty);
                            }
                            // The payload starts with the QRCodeEncoding option, or "ST00012" when
                            // that is blank, then a "|" and key=value pairs each led by "|".
                            // PersonalAcc, BankName, CorrespAcc, Purpose, UIN and Post are written
                            // as "0" when blank, and other blank fields are left out. A blank Name
                            // is left out too, which gives two bars in a row after the header.
                            string data = (!string.IsNullOrWhiteSpace(IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding) ? IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding : "ST00012") + '|' +
                                (!string.IsNullOrWhiteSpace(Name) ? "Name=" + Name : string.Empty) +
                                (!string.IsNullOrWhiteSpace(PersonalAcc) ? "|PersonalAcc=" + PersonalAcc : "|PersonalAcc=0") +
                                (!string.IsNullOrWhiteSpace(BankName) ? "|BankName=" + BankName : "|BankName=0") +
                                (!string.IsNullOrWhiteSpace(BIC) ? "|BIC=" + BIC : string.Empty) +
                                (!string.IsNullOrWhiteSpace(CorrespAcc) ? "|CorrespAcc=" + CorrespAcc : "|CorrespAcc=0") +
                                (!string.IsNullOrWhiteSpace(CBC) ? "|CBC=" + CBC : string.Empty) +
                                (!string.IsNullOrWhiteSpace(OKTMO) ? "|OKTMO=" + OKTMO : string.Empty) +
                                (!string.IsNullOrWhiteSpace(Sum) ? "|Sum=" + (ClientOptionManager.IsQrCodeFullSum ? Sum : sum) : string.Empty) +
                                (!string.IsNullOrWhiteSpace(Purpose) ? "|Purpose=" + Purpose : "|Purpose=0") +
                                (!string.IsNullOrWhiteSpace(PayeeINN) ? "|PayeeINN=" + PayeeINN : string.Empty) +
                                (!string.IsNullOrWhiteSpace(KPP) ? "|KPP=" + KPP : string.Empty) +
                                persFIO +
                                (!string.IsNullOrWhiteSpace(PayerAddress) ? "|PayerAddress=" + PayerAddress : string.Empty) +
                                (!string.IsNullOrWhiteSpace(UIN) ? "|UIN=" + UIN : "|UIN=0") +
                                (!string.IsNullOrWhiteSpace(Post) ? "|Post=" + Post : "|Post=0")+
                                (!string.IsNullOrWhiteSpace(Bso) ? "|Bso=" + Bso : string.Empty) +
                                (!string.IsNullOrWhiteSpace(TechCode) ? "|TechCode=" + TechCode : string.Empty);

                            // The exact string that is encoded is also stored on the QR record.
                            qr.Code = data;
                            Bitmap qrCodeImage = encoder.Encode(data);

                            // The PP image is inserted with null height and width.
                            Helpers.WordHelper.SetTemplateQRCode(doc, wordApp, "QRCode", qrCodeImage, null, null);
                        }
                        else
                            Helpers.WordHelper.SetTemplate(doc, wordApp, "QRCode", " ");
                    }
                    else
                    {
                        // The PrintSmallKvit option picks the small receipt template instead of
                        // the standard one.
                        doc = ClientOptionManager.PrintSmallKvit ? Helpers.WordHelper.GetDoc(PrintTypeConsts.PrintReceiptKVGISGMPSmall, ref wordApp) :
                            Helpers.WordHelper.GetDoc(PrintTypeConsts.PrintReceiptKVGISGMP, ref wordApp);

                        // As with PP, under template type "2" a missing template releases Word and
                        // ends printing without saving the session.
                        if(IS.DaldeNia.UI.Common.ClientOptionManager.TemplatesType == "2")                        
                            if (doc == null) { Helpers.WordHelper.ReleaseWord(wordApp); return; }

                        // The receipt holds two copies of the same data: fields ending in 1 and
                        // fields ending in 2 get identical values.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "FIO1", _person.Name);
                        // The receipt address is the payer's full Address passed through
                        // ReportHelper.RemoveCommas with the RemoveCommas option, not the
                        // PayerAddress shown to the user.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ADDRESS1", ReportHelper.RemoveCommas(_person.Address,ClientOptionManager.RemoveCommas));
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "INN_FIO1", !string.IsNullOrEmpty(_person.Inn) ? _person.Inn : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "SUMM1", Price.ToString());
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "DATE1", string.Format("{0:dd.MM.yyyy}", Date));
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "BANK1", !string.IsNullOrWhiteSpace(BankName) ? BankName : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "BIK1", !string.IsNullOrWhiteSpace(BIC) ? BIC : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ACCOUNT_BANK1", !string.IsNullOrWhiteSpace(CorrespAcc) ? CorrespAcc : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "RECIPIENT1", !string.IsNullOrWhiteSpace(Name) ? Name : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ACCOUNT_RECIPIENT1", !string.IsNullOrWhiteSpace(PersonalAcc) ? PersonalAcc : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "INN1", !string.IsNullOrEmpty(PayeeINN) ? PayeeINN : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KPP1",  !string.IsNullOrWhiteSpace(KPP) ? KPP : " ");
                        // The OKATO placeholders are filled with the OKTMO value.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "OKATO1", !string.IsNullOrWhiteSpace(OKTMO) ? OKTMO : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KBK1", !string.IsNullOrWhiteSpace(CBC) ? CBC : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "FIO2", _person.Name);
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ADDRESS2",  ReportHelper.RemoveCommas(_person.Address,IS.DaldeNia.UI.Common.ClientOptionManager.RemoveCommas));
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "INN_FIO2", !string.IsNullOrEmpty(_person.Inn) ? _person.Inn : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "SUMM2", Price.ToString());
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "DATE2", string.Format("{0:dd.MM.yyyy}", Date));
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "BANK2", !string.IsNullOrWhiteSpace(BankName) ? BankName : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "BIK2", !string.IsNullOrWhiteSpace(BIC) ? BIC : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ACCOUNT_BANK2", !string.IsNullOrWhiteSpace(CorrespAcc) ? CorrespAcc : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "RECIPIENT2", !string.IsNullOrWhiteSpace(Name) ? Name : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "ACCOUNT_RECIPIENT2", !string.IsNullOrWhiteSpace(PersonalAcc) ? PersonalAcc : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "INN2", !string.IsNullOrEmpty(PayeeINN) ? PayeeINN : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KPP2", !string.IsNullOrWhiteSpace(KPP) ? KPP : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "OKATO2", !string.IsNullOrWhiteSpace(OKTMO) ? OKTMO : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "KBK2", !string.IsNullOrWhiteSpace(CBC) ? CBC : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "UIN", !string.IsNullOrWhiteSpace(UIN) ? UIN : " ");
                        // Both purpose fields carry the same group name plus purpose text, and
                        // both read SelectedPaymentGroup whenever Purpose is not blank.
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "PURPOSE", !string.IsNullOrWhiteSpace(Purpose) ? SelectedPaymentGroup.Name + " " + Purpose : " ");
                        Helpers.WordHelper.SetTemplate(doc, wordApp, "PURPOSE2", !string.IsNullOrWhiteSpace(Purpose) ? SelectedPaymentGroup.Name + " " + Purpose : " ");
                        if (PrintQRCode)
                        {
                            // maxSize caps the printed QR image size: 144x144 normally and 72x72
                            // with the small-QR option.
                            var maxSize = new System.Drawing.Size(144, 144);
                            qr = new QRCodeDAO(session).Create();
                            qr.IsPP = false;
                            qr.CreateDate = DateTime.Now;
                            qr.Inspector_Id = Current.Inspector_Id;

                            var encoder = new QRCodeEncoder();
                            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                            // Unlike the PP branch, the KV encoder always uses level H and scale
                            // 2; the small-QR option changes only the size cap.
                            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                            encoder.QRCodeScale = 2;

                            if (ClientOptionManager.IsSmallQRCode)
                            {
                                maxSize.Height = 72; 
                                maxSize.Width = 72;
                            }
                            else
                            {
                                maxSize.Height = 144; 
                                maxSize.Width = 144;
                            }

                            // The name fields follow the same rule as in the PP payload.
                            string persFIONew = "";
                            if (IS.DaldeNia.UI.Common.ClientOptionManager.PrintFIOInLastNameQRCode)
                            {
                                if (!string.IsNullOrWhiteSpace(LastName) && !string.IsNullOrWhiteSpace(FirstName))
                                    persFIONew = "|lastName=" + LastName.Trim() + " " + FirstName.Trim() + (!string.IsNullOrWhiteSpace(MiddleName) ? (" " + MiddleName.Trim()) : "");
                            }
                            else
                            {
                                persFIONew = (!string.IsNullOrWhiteSpace(LastName) ? "|lastName=" + LastName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(FirstName) ? "|firstName=" + FirstName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(MiddleName) ? "|middleName=" + MiddleName.Trim() : string.Empty);
                            }

                            string passData = "";
                            Bitmap qrCodeImage;
                            System.Drawing.Size downsize;
                            // Exactly one payload variant is used, in priority order: the
                            // document-based one when RequiredSnilsAndInnInQrCode is on, otherwise
                            // the category one when UseQrCodeCategory is on, otherwise the default
                            // one.
                            if (RequiredSnilsAndInnInQrCode)
                            {
                                string paymentDocumentType = "";
                                if (DocumentForQRCode.DocumentTypeName == "Паспорт гражданина РФ")
                                {
                                    // The passport number is added only for PersonGroup_Id 1 with
                                    // the PrintPayerIdNumQRCode option, and only when the stored
                                    // identity document is a Russian passport with a number;
                                    // spaces are removed, so "12 34 567890" becomes "1234567890".
                                    if (_person.PersonGroup_Id == 1 && ClientOptionManager.PrintPayerIdNumQRCode)
                                    {
                                        var physicalPerson = GetDAO<PhysicalPersonDAO>().GetById(_person.Id);
                                        if (physicalPerson != null)
                                        {
                                            if (physicalPerson.IdentityDocumentType_Id != null && physicalPerson.IdentityDocumentType_Id == IdentityDocumentTypeConsts.PassportRF)
                                            {
                                                if (!string.IsNullOrEmpty(physicalPerson.IdentityDocumentNumber))
                                                    paymentDocumentType += "|payerIdNum=" + physicalPerson.IdentityDocumentNumber.Replace(" ", "");
                                            }
                                        }
                                    }
                                }
                                else if (DocumentForQRCode.DocumentTypeName == "СНИЛС")
                                    paymentDocumentType += !string.IsNullOrEmpty(_person.Snils) ? "|PensAcc=" + _person.Snils : "|PensAcc=XXX-XXX-XX-XX";
                                else if (DocumentForQRCode.DocumentTypeName == "ИНН")
                                {
                                    // The warning about an INN that is not 12 characters long does
                                    // not stop printing; the INN is still encoded as is.
                                    if (_person.PersonGroup_Id == 1 && !string.IsNullOrEmpty(_person.Inn) && _person.Inn.Length != 12)
                                        _view.ShowMessage("Длина ИНН у выбранного лица не равна 12 символам.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Warning);

                                    // A payer without an INN adds a lone "|" to the payload.
                                    paymentDocumentType += !string.IsNullOrEmpty(_person.Inn) ? "|PayerINN=" + _person.Inn : "|";
                                }

                                // This variant has no Post, Bso or TechCode fields, places OKTMO,
                                // CBC and UIN after the address, and ends with the chosen document
                                // field.
                                passData = (!string.IsNullOrWhiteSpace(IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding) ? IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding : "ST00012") + '|' +
                                    (!string.IsNullOrWhiteSpace(Name) ? "Name=" + Name : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(PersonalAcc) ? "|PersonalAcc=" + PersonalAcc : "|PersonalAcc=0") +
                                    (!string.IsNullOrWhiteSpace(BankName) ? "|BankName=" + BankName : "|BankName=0") +
                                    (!string.IsNullOrWhiteSpace(BIC) ? "|BIC=" + BIC : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(CorrespAcc) ? "|CorrespAcc=" + CorrespAcc : "|CorrespAcc=0") +
                                    (!string.IsNullOrWhiteSpace(Sum) ? "|Sum=" + (ClientOptionManager.IsQrCodeFullSum ? Sum : sum) : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(Purpose) ? "|Purpose=" + Purpose : "|Purpose=0") +
                                    (!string.IsNullOrWhiteSpace(PayeeINN) ? "|PayeeINN=" + PayeeINN : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(KPP) ? "|KPP=" + KPP : string.Empty) +
                                    persFIONew +
                                    (!string.IsNullOrWhiteSpace(PayerAddress) ? "|PayerAddress=" + PayerAddress : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(OKTMO) ? "|OKTMO=" + OKTMO : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(CBC) ? "|CBC=" + CBC : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(UIN) ? "|UIN=" + UIN : "|UIN=0") +
                                    paymentDocumentType;
                            }
                            else if (UseQrCodeCategory)
                            {
                                // A category must be chosen here. Returning closes Word without
                                // saving the document and skips the template fill and SaveChanges.
                                if ((SelectedQRCodeCategory == null))
                                {
                                    // The message goes through the view and printing stops here.
                                    _view.ShowMessage("Выберите номер услуги.", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    (wordApp as Microsoft.Office.Interop.Word.Application)?.Quit();
                                    return;
                                }
                                // The category's operation name replaces Purpose on the view model
                                // itself, so it stays in effect after printing and is cut to the
                                // configured maximum length by the setter.
                                Purpose = SelectedQRCodeCategory.OperationNameBySB;

                                // This variant always writes LastName, FirstName and MiddleName as
                                // separate fields, whatever PrintFIOInLastNameQRCode says, has no
                                // KPP, UIN, Post, Bso or TechCode fields, and ends with the
                                // category when it has one.
                                passData = (!string.IsNullOrWhiteSpace(IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding) ? IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding : "ST00012") + '|' +
                                    (!string.IsNullOrWhiteSpace(Name) ? "Name=" + Name : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(PersonalAcc) ? "|PersonalAcc=" + PersonalAcc : "|PersonalAcc=0") +
                                    (!string.IsNullOrWhiteSpace(BankName) ? "|BankName=" + BankName : "|BankName=0") +
                                    (!string.IsNullOrWhiteSpace(BIC) ? "|BIC=" + BIC : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(CorrespAcc) ? "|CorrespAcc=" + CorrespAcc : "|CorrespAcc=0") +
                                    (!string.IsNullOrWhiteSpace(Sum) ? "|Sum=" + (ClientOptionManager.IsQrCodeFullSum ? Sum : sum) : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(LastName) ? "|LastName=" + LastName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(FirstName) ? "|FirstName=" + FirstName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(MiddleName) ? "|MiddleName=" + MiddleName.Trim() : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(PayeeINN) ? "|PayeeINN=" + PayeeINN : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(Purpose) ? "|Purpose=" + Purpose : "|Purpose=0") +
                                    (!string.IsNullOrWhiteSpace(CBC) ? "|CBC=" + CBC : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(OKTMO) ? "|OKTMO=" + OKTMO : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(PayerAddress) ? "|PayerAddress=" + PayerAddress : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(SelectedQRCodeCategory.Category) ? "|category=" + SelectedQRCodeCategory.Category : string.Empty);
                            }
                            else
                            {
                                // The default variant uses the same field order and "0" fillers as
                                // the PP payload.
                                passData = (!string.IsNullOrWhiteSpace(IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding) ? IS.DaldeNia.UI.Common.ClientOptionManager.QRCodeEncoding : "ST00012") + '|' +
                                    (!string.IsNullOrWhiteSpace(Name) ? "Name=" + Name : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(PersonalAcc) ? "|PersonalAcc=" + PersonalAcc : "|PersonalAcc=0") +
                                    (!string.IsNullOrWhiteSpace(BankName) ? "|BankName=" + BankName : "|BankName=0") +
                                    (!string.IsNullOrWhiteSpace(BIC) ? "|BIC=" + BIC : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(CorrespAcc) ? "|CorrespAcc=" + CorrespAcc : "|CorrespAcc=0") +
                                    (!string.IsNullOrWhiteSpace(CBC) ? "|CBC=" + CBC : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(OKTMO) ? "|OKTMO=" + OKTMO : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(Sum) ? "|Sum=" + (ClientOptionManager.IsQrCodeFullSum ? Sum : sum) : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(Purpose) ? "|Purpose=" + Purpose : "|Purpose=0") +
                                    (!string.IsNullOrWhiteSpace(PayeeINN) ? "|PayeeINN=" + PayeeINN : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(KPP) ? "|KPP=" + KPP : string.Empty) +
                                    persFIONew +
                                    (!string.IsNullOrWhiteSpace(PayerAddress) ? "|PayerAddress=" + PayerAddress : string.Empty) +
                                    (!string.IsNullOrWhiteSpace(UIN) ? "|UIN=" + UIN : "|UIN=0") +
                                    (!string.IsNullOrWhiteSpace(Post) ? "|Post=" + Post : "|Post=0") +
                                    (!string.IsNullOrWhiteSpace(Bso)? "|Bso=" + Bso : string.Empty)+
                                    (!string.IsNullOrWhiteSpace(TechCode) ? "|TechCode=" + TechCode : string.Empty);
                            }
                            qr.Code = passData;
                            // Encoding returns the bitmap that is inserted into the template.
                            qrCodeImage = encoder.Encode(passData);

                            // The image is scaled down to maxSize only when both its width and
                            // height exceed the cap; for example 150x150 becomes 144x144, while
                            // 100x100 or 150x100 keeps its own size.
                            downsize = qrCodeImage.Size;
                            if (downsize.Width > maxSize.Width && downsize.Height > maxSize.Height)
                                downsize = maxSize;

                            // The size is passed as height, then width.
                            Helpers.WordHelper.SetTemplateQRCode(doc, wordApp, "QRCode", qrCodeImage, downsize.Height, downsize.Width);
                        }
                        else
                            Helpers.WordHelper.SetTemplate(doc, wordApp, "QRCode", " ");
                    }
                    // Word is released and the finished event is raised before the session is
                    // saved, so the QR record is stored only after printing has completed.
                    IS.DaldeNia.UI.Common.Helpers.WordHelper.ReleaseWord(wordApp);
                    RaiseExecutionFinishedEvent(null);

                    // Saving persists the QR record created above, if any.
                    session.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Any error while building the document or saving is shown to the user together
                // with its full inner message, and the Word opened for it is closed unsaved.
                (wordApp as Microsoft.Office.Interop.Word.Application)?.Quit();
                _view.ShowMessage("Ошибка печати." + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        #region
        /// <summary>
        /// Признак необходимости печати QR-кода
        /// </summary>
        public bool PrintQRCode { get; set; }
        
        /// <summary>
        /// Получатель платежа
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Банковский счет получателя
        /// </summary>
        public string PersonalAcc { get; set; }

        /// <summary>
        /// Наименование банка
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// БИК банка
        /// </summary>
        public string BIC { get; set; }

        /// <summary>
        /// Счет банка получателя
        /// </summary>
        public string CorrespAcc { get; set; }

        /// <summary>
        /// КБК
        /// </summary>
        public string CBC { get; set; }

        /// <summary>
        /// ОКТМО
        /// </summary>
        public string OKTMO { get; set; }     

        /// <summary>
        /// Сумма платежа
        /// </summary>
        public string Sum { get; set; }

        private string _purpose;

        /// <summary>
        /// Назначение платежа
        /// </summary>
        public string Purpose
        {
            get
            {
                // Returns the already length-limited value.
                return _purpose;
            }
            set
            {
                _purpose = value;
                // A positive MaxLengthPurposeQRCode truncates the purpose, and 0 or less means no
                // limit; for example with 10, "ABCDEFGHIJKL" becomes "ABCDEFGHIJ". The limit
                // applies to the printed purpose as well as to the QR payload.
                if (ClientOptionManager.MaxLengthPurposeQRCode > 0 && !string.IsNullOrWhiteSpace(value) && value.Length > ClientOptionManager.MaxLengthPurposeQRCode)
                    _purpose = value.Substring(0, ClientOptionManager.MaxLengthPurposeQRCode);
            }
        }

        /// <summary>
        /// ИНН
        /// </summary>
        public string PayeeINN { get; set; }

        /// <summary>
        /// КПП
        /// </summary>
        public string KPP { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Адрес плательщика
        /// </summary>
        public string PayerAddress { get; set; }

        /// <summary>
        /// УИН
        /// </summary>
        public string UIN { get; set; }

        /// <summary>
        /// Техническое поле (определяет почтовый\банковский перевод)
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// Номер ЕФС-1/перевода
        /// </summary>
        public string Bso { get; set; }

        /// <summary>
        /// Тип перевода средств
        /// </summary>
        public string TechCode { get; set; }

        /// <summary>
        /// Счет получателя
        /// </summary>
        public string PayerBankAccount { get; set; }

        /// <summary>
        /// Список услуг
        /// </summary>
        public List<string> ListServiceCatalog { get; set; }

        private string _selectedService;

        /// <summary>
        /// Выбранная услуга
        /// </summary>
        public string SelectedService
        {
            get
            {
                // Returns the last chosen service or category operation name.
                return _selectedService;
            }
            set
            {
                // Choosing a service overwrites Purpose and raises a change for Purpose only, so
                // any purpose typed by hand is replaced.
                _selectedService = value;
                Purpose = value; 
                OnPropertyChanged(() => Purpose);
            }
        }
        
        /// <summary>
        /// Документ, на основании которого производится операция
        /// </summary>
        public List<DocumentTypeForQRCode> DocumentTypesForQRCode;
        
        private DocumentTypeForQRCode _documentForQRCode;
        public DocumentTypeForQRCode DocumentForQRCode
        {
            get
            {
                return _documentForQRCode;
            }
            set
            {
                // PrintPaymnent compares the chosen entry by DocumentTypeName, so only the three
                // names added in the constructor select a document field.
                _documentForQRCode = value;
                OnPropertyChanged(() => DocumentForQRCode);
            }
        }

        /// <summary>
        /// СНИЛС и ИНН должны входить в состав данных QR-кода
        /// </summary>
        public bool RequiredSnilsAndInnInQrCode { get; set; }

        /// <summary>
        /// Использовать справочник категорий для QR кода
        /// </summary>
        public bool UseQrCodeCategory { get; set; }

        /// <summary>
        /// Использовать справочник видов платежей для печати платежных документов
        /// </summary>
        public bool UseCustomPaymentNamesQR { get; set; }
        #endregion
    }
}
