/*
 * Backs the edit form for one GIS GMP charge. The constructor loads the reference lists, then
 * either builds a new charge or loads an existing one by id. A new charge is filled from
 * inspectorate and region options, the payer, and an optional source payment or charge. A
 * PropertyChanged handler on the charge keeps KBK, service, purpose and discount visibility in
 * step as the user edits. SaveAndExit sends the work to Save, which validates, warns about similar
 * charges, gets or generates the bill id through SMEV and can send the charge. What each slot of
 * the properties array means depends on its length and element types, and some constructor paths
 * save before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using IS.DaldeNia.BLL.AdministrativeViolation;
using IS.DaldeNia.BLL.EPGU;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.EPGU;
using IS.DaldeNia.DAL.AdministrativeViolation;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.EPGU;
using IS.DaldeNia.DAL.EPGU.Helper;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.DAL.Payment;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Common.Delegates;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Param;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Helpers;
using IS.DaldeNia.UI.GISGMP.WinForms;

namespace IS.DaldeNia.UI.GISGMP.ViewModels {
    /// <summary>
    /// ViewModel для формы редактирования начисления ГИС ГМП
    /// </summary>
    public class GISGMPChargeEditViewModel
        : AbstractEditViewModel<GISGMPChargeView, GISGMPChargeViewDAO, IGISGMPView> {

        /// <summary>
        /// Set from any bool in properties[1], including the send flag of the Edit path. Exit uses
        /// it to report the charge's Operation_Id instead of its own Id.
        /// </summary>
        private bool _isAdmViolationForm;
        /// <summary>
        /// Becomes true only when properties has exactly two entries and slot 1 is the string
        /// "AddChargePenalty". On Create it limits ListKBK to payment group 1.
        /// </summary>
        private bool _addChargePenalty;
        /// <summary>
        /// The payment group passed in properties[3] for EPGU charges. The value 2 makes
        /// KbkGroupChanged hide both discount controls whatever the region option says.
        /// </summary>
        private long? _startPaymentGroupFromPgu;
        /// <summary>
        /// Lazy cache behind IsDiscountVisible. It stays null until the first read and then holds
        /// the value of region option 158 for the rest of the form's life.
        /// </summary>
        private bool? isDiscountVisible;
        /// <summary>
        /// Holds the ChangeStatus the charge had when an Edit form opened, and is null on every
        /// other path. The IsCancelling setter, SaveAndExit and ChangeStatusBeforeSaving compare it
        /// with the current status.
        /// </summary>
        private string oldChangeStatus;
        private bool _isFromEPGU;
        /// <summary>
        /// Written as a side effect of every IsEnabledDiscounts read, so IsEnabledDiscountsGP
        /// returns whatever that getter last computed unless it is set directly.
        /// </summary>
        private bool _isEnabledDiscountsGP;

        /// <summary>
        /// ViewModel для формы редактирования начисления ГИС ГМП
        /// </summary>
        /// <param name="executeType"></param>
        /// <param name="item"></param>
        /// <param name="view"></param>
        /// <param name="person_Id"></param>
        /// <param name="gisgmpPayment"></param>
        /// <param name="gisgmpPaymentView"></param>
        /// <param name="properties">[0] При объединении - окончательное начислене; [1] В случае, если форма открывается из формы совместного рассмотрения, флаг AdmViolationFlag = true. [2] Принудительная печать КВ</param>
        public GISGMPChargeEditViewModel(
            ExecuteType executeType, GISGMPChargeView item, IGISGMPView view,
            long? person_Id, GISGMPPaymentView gisgmpPayment, GISGMPPaymentView gisgmpPaymentView, object[] properties)
            : base(executeType, item, view) {
            // These flags start false. The merge branch below turns IsChargeForOperation and
            // IsDiscountForOperation on, and IsOperation gates SetKBKByOperationType.
            IsChargeForOperation = false;
            IsOperation = false;
            IsFromEPGU = false;

            _isAdmViolationForm = false;
            // A bool in slot 1 is read here on every execute type. The Edit path also uses slot 1
            // as its send flag, so a true send flag sets this too.
            if (properties != null && properties.Length >= 2 && properties[1] is bool) {
                _isAdmViolationForm = (bool)properties[1];
            }

            // The string form of slot 1 is read only for a two-element array. Any other non-empty
            // string sets the flag false, and a bool in slot 1 leaves it at its default of false.
            if (properties != null && (properties.Length == 2 && ((properties[1] is string) && !string.IsNullOrWhiteSpace((string)properties[1])))) {
                if ((string)properties[1] == "AddChargePenalty") {
                    _addChargePenalty = true;
                } else {
                    _addChargePenalty = false;
                }
            }

            // This holds only the inspectorate's own codes for now. For Edit and Inseparable it is
            // reloaded at the end of the constructor with the charge's stored OKATO passed in.
            ListOKATO = GetDAO<OkatoDAO>().GetByInspectorateId(Current.Inspectorate_Id);
            ListOperationType = GetDAO<OperationTypeDAO>().GetAll().OrderBy(x => x.Name).ToList();
            // Names are taken in the same alphabetical order as ListOperationType.
            // SetKBKByOperationType finds the chosen TypeOperation in ListOperationType by name.
            ListNameOperationType = ListOperationType.Select(x => x.Name).ToList();

            // Only a new penalty charge is limited to payment group 1. The EPGU and Edit paths
            // below narrow ListKBK further from whatever this line left.
            if (executeType == ExecuteType.Create && _addChargePenalty) {
                ListKBK = GetDAO<KbkDAO>().GetAll().Where(x => x.PaymentGroup_Id == 1L).ToList();
            } else {
                ListKBK = GetDAO<KbkDAO>().GetAll();
            }

            ListServiceCatalog = GetDAO<GISGMPServiceCatalogDAO>().GetAllIsActive();
            HideForm = false;
            // Region option 221 is read once. The value goes to the payer identifier helpers, to
            // ChangeStatusBeforeSaving and to both send paths in Save.
            GisGmpVersion = GetDAO<RegionOptionDAO>().Get(221L).ValueData;
            _executeType = executeType;
            // IsShow stays true for the whole form, so SetKBKByOperationType never overwrites KBK
            // or purpose on an Inseparable form.
            if (executeType == ExecuteType.Inseparable) {
                IsShow = true;
            }

            if (executeType == ExecuteType.Create) {
                // Create path. The charge starts with the current inspector and inspectorate, and
                // a source charge in slot 0 may replace the inspectorate just below.
                GISGMPChargeModel = GetDAO<GISGMPChargeDAO>().Create();
                GISGMPChargeModel.Inspector_Id = Current.Inspector_Id;
                GISGMPChargeModel.Inspectorate_Id = Current.Inspectorate_Id;

                // A GISGMPCharge in slot 0 supplies payer, EPGU link and service here. The same
                // slot is read again after the options checks to copy date, purpose, amount, KBK
                // and OKATO, so its values win over gisgmpPayment and gisgmpPaymentView.
                if (properties != null && properties.Count() >= 1 && properties[0] is GISGMPCharge) {
                    //Если начисления заполняются при обновлении или переносе записи в ГИС ГМП
                    GISGMPCharge charge = (GISGMPCharge)properties[0];
                    // The person_Id argument is replaced by the source charge's owner, so the
                    // payer lookup further down loads that person even when the caller passed
                    // another id.
                    person_Id = charge.Person_Id;
                    // A PguId that contains "ExamineePassword=" is not copied and does not mark
                    // the charge as EPGU. That case is handled below by limiting KBK to group 3.
                    if (charge.PguId != null && charge.PguId.IndexOf("ExamineePassword=") == -1) {
                        GISGMPChargeModel.PguId = charge.PguId;
                        GISGMPChargeModel.PayerName = new EPGUStatementViewDAO(_context).GetFullNameByPguId(charge.PguId);
                    }
                    // A missing identifier becomes an empty string, not null. Save tries
                    // FillPersonIdentifier again only while the identifier is null.
                    GISGMPChargeModel.UnifiedPayerIdentifier = charge.UnifiedPayerIdentifier?.ToUpperInvariant() ?? String.Empty;
                    GISGMPChargeModel.Inspectorate_Id = charge.Inspectorate_Id;

                    GISGMPChargeModel.SrvCode = charge.SrvCode;
                    // KBK comes from the service catalog through a separate UnitOfWork. If
                    // GetByCode finds nothing, KBK is set to null.
                    if (!String.IsNullOrWhiteSpace(GISGMPChargeModel.SrvCode)) {
                        var service = new GISGMPServiceCatalogDAO(new UnitOfWork()).GetByCode(GISGMPChargeModel.SrvCode);
                        GISGMPChargeModel.KBK = service?.Kbk;
                    }

                    // For EPGU charges the person picker is hidden. Slot 3 is read only in a
                    // four-element array and must hold a boxed long for the casts. Example: {
                    // charge, x, y, 2L } keeps only group 2 KBKs with MultiplierSize 0, and any
                    // other value goes to LoadKbkAndDiscountForGostax.
                    if (charge.PguId != null && charge.PguId.IndexOf("ExamineePassword=") == -1) {
                        IsFromEPGU = true;
                        view.HidePerson();

                        if (properties.Length == 4 && properties[3] != null) {
                            _startPaymentGroupFromPgu = (long)properties[3];
                            if ((long)properties[3] == 2L) {
                                ListKBK = ListKBK.Where(x => x.PaymentGroup_Id == 2L).ToList();
                                GISGMPChargeModel.MultiplierSize = 0;
                            } else {
                                LoadKbkAndDiscountForGostax();
                            }
                        } else {
                            LoadKbkAndDiscountForGostax();
                        }
                    } else if (charge.PguId != null && charge.PguId.IndexOf("ExamineePassword=") != -1) {
                        ListKBK = ListKBK.Where(x => x.PaymentGroup_Id == 3L).ToList();
                    }
                }

                //Проверка указанных в опциях данных
                var optionDAO = GetDAO<OptionDAO>();
                var bikOption = optionDAO.Get(Current.Inspectorate_Id, 4L).ValueData;
                if (string.IsNullOrWhiteSpace(bikOption))
                    throw new ApplicationException("Заполните БИК в опциях!");

                var bankNameOption = optionDAO.Get(Current.Inspectorate_Id, 30L).ValueData;
                if (string.IsNullOrWhiteSpace(bankNameOption))
                    throw new ApplicationException("Заполните наименование банка в опциях!");

                var bankAccountOption = optionDAO.Get(Current.Inspectorate_Id, 16L).ValueData;
                if (string.IsNullOrWhiteSpace(bankAccountOption))
                    throw new ApplicationException("Заполните номер счет в опциях!");

                var treasuryBranch = GetDAO<RegionOptionDAO>().Get(61L).ValueData;
                if (string.IsNullOrWhiteSpace(treasuryBranch))
                    throw new ApplicationException("Заполните наименование органана федерального казначейства в опциях!");

                // INN, KPP and OGRN are copied into the supplier fields below, so an empty value
                // in the inspectorate directory stops creation.
                if (string.IsNullOrWhiteSpace(Current.Inspectorate.INN))
                    throw new ApplicationException("Заполните ИНН инспекции в справочнике инспекций!");

                if (string.IsNullOrWhiteSpace(Current.Inspectorate.KPP))
                    throw new ApplicationException("Заполните КПП инспекции в справочнике инспекций!");

                if (string.IsNullOrWhiteSpace(Current.Inspectorate.OGRN))
                    throw new ApplicationException("Заполните ОГРН инспекции в справочнике инспекций!");

                // FillPersonIdentifier shows a warning and returns false when the payer has no
                // usable document. Its result is not checked here, so the form still opens with
                // the identifier left as it was.
                if (person_Id != null) {
                    GISGMPChargeModel.Person = GetDAO<PersonDAO>().GetById((long)person_Id);
                    GISGMPChargeModel.PayerName = GISGMPChargeModel.PersonName;
                    FillPersonIdentifier(); //Формирование идентификатора плательщика
                }
                // Starts at zero and is replaced by the amount of a source payment or source
                // charge when one is passed.
                GISGMPChargeModel.BillTotalAmount = 0;
                GISGMPChargeModel.BillSupplierOrgInfoINN = Current.Inspectorate.INN;
                GISGMPChargeModel.BillSupplierOrgInfoKPP = Current.Inspectorate.KPP;

                // The supplier name is Options.Recipient only when region option 206 is "1" and
                // the recipient is non-empty. Otherwise the inspectorate's own name is used.
                if (GetDAO<RegionOptionDAO>().Get(206L).ValueData == "1" &&
                    !string.IsNullOrWhiteSpace(Options.Recipient))
                    GISGMPChargeModel.BillSupplierOrgInfoName = Options.Recipient;
                else
                    GISGMPChargeModel.BillSupplierOrgInfoName = Current.Inspectorate.Name;

                GISGMPChargeModel.BillSupplierOrgInfoOGRN = Current.Inspectorate.OGRN;
                GISGMPChargeModel.BillVersion = Current.VersionGISGMP;
                // When no payer is known yet, Person is null and the is-check fails, so the status
                // falls to "08" just as it does for a legal entity.
                if (GISGMPChargeModel.Person is PhysicalPerson) {
                    //Если инд предприниматель, то указываяем статус так "08",
                    //Если физическое лицо, указываем так "24"
                    if (((PhysicalPerson)GISGMPChargeModel.Person).PhysicalPersonType_Id
                        == Core.Data.Consts.PhysicalPersonTypeConsts.IP) {
                        GISGMPChargeModel.BudgetIndexStatus = "08";
                    } else {
                        GISGMPChargeModel.BudgetIndexStatus = "24";
                    }
                } else {
                    GISGMPChargeModel.BudgetIndexStatus = "08";
                }
                // Purpose, tax period, document date and payment type are fixed to "0" on creation
                // and not changed again in this class.
                GISGMPChargeModel.BudgetIndexPurpose = "0";
                GISGMPChargeModel.BudgetIndexTaxPeriod = "0";

                // The document field is built as "tag;number", with the tag padded to two digits
                // and spaces stripped from the number. Example: code 21 with number "45 06 123456"
                // gives "01;4506123456". An unlisted code shows a warning but still writes "00;…".
                // A driver licence uses tag 22. A physical person with neither document makes the
                // constructor throw, and a payer that is not a physical person gets "0".
                if (GISGMPChargeModel.Person is PhysicalPerson) {
                    if (!string.IsNullOrWhiteSpace(((PhysicalPerson)GISGMPChargeModel.Person).IdentityDocumentNumber)) {
                        string number = ((PhysicalPerson)GISGMPChargeModel.Person).IdentityDocumentNumber.Replace(" ", "");
                        // When a document number exists, its type and the type's Code must both be
                        // set, because the cast to int reads Code directly.
                        int identityDocType = (int)((PhysicalPerson)GISGMPChargeModel.Person).IdentityDocumentType.Code;
                        int tag = 0;

                        switch (identityDocType) {
                            case 21:
                                tag = 1;
                                break;
                            case 3:
                                tag = 2;
                                break;
                            case 24:
                                tag = 4;
                                break;
                            case 7:
                                tag = 5;
                                break;
                            case 14:
                                tag = 6;
                                break;
                            case 5:
                                tag = 7;
                                break;
                            case 10:
                                tag = 8;
                                break;
                            case 12:
                                tag = 9;
                                break;
                            case 15:
                                tag = 10;
                                break;
                            case 13:
                                tag = 11;
                                break;
                            case 1:
                                tag = 13;
                                break;
                            case 18:
                                tag = 29;
                                break;
                            case 11:
                                tag = 30;
                                break;
                            case 22:
                                tag = 28;
                                break;
                            default:
                                _view.ShowMessage("Неизвестный код удостоверения личности: " + identityDocType.ToString(CultureInfo.InvariantCulture),
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                                break;
                        }

                        GISGMPChargeModel.BudgetIndexTaxDocNumber = string.Format(CultureInfo.InvariantCulture, "{0:00};{1}", tag, number);
                    } else if (!string.IsNullOrWhiteSpace(((PhysicalPerson)GISGMPChargeModel.Person).DriverLicense)) {
                        string number = ((PhysicalPerson)GISGMPChargeModel.Person).DriverLicense.Replace(" ", "");
                        GISGMPChargeModel.BudgetIndexTaxDocNumber = string.Format(CultureInfo.InvariantCulture, "{0:00};{1}", 22, number);
                    } else {
                        throw new ApplicationException("Заполните номер документа, удостоверяющий личность!");
                    }
                } else {
                    GISGMPChargeModel.BudgetIndexTaxDocNumber = "0";
                }

                // A new charge starts with ChangeStatus "1" and not sent. While both hold, the
                // IsCancelling setter refuses to cancel it.
                GISGMPChargeModel.BudgetIndexTaxDocDate = "0";
                GISGMPChargeModel.BudgetIndexPaymentType = "0";
                GISGMPChargeModel.ChangeStatus = "1";
                GISGMPChargeModel.TreasureBranch = treasuryBranch;
                GISGMPChargeModel.IsSended = false;
                GISGMPChargeModel.BillSupplierOrgInfoAccountBankBIK = bikOption;
                GISGMPChargeModel.BillSupplierOrgInfoAccountBankName = bankNameOption;
                GISGMPChargeModel.BillSupplierOrgInfoAccountAccount = bankAccountOption;

                // The correspondent account is derived from the bank account option by the BLL. A
                // failed check throws a plain Exception carrying the BLL message, which ends
                // construction.
                var validateResult = new GISGMPChargeBLL(Current.UserRights, _context).GetCorrespondentBankAccount(bankAccountOption);
                if (validateResult.IsValidate) {
                    GISGMPChargeModel.BillSupplierOrgInfoCorrespondentAccountBank = validateResult.Data;
                } else {
                    throw new Exception(validateResult.Message);
                }

                // The charge is valid until the bill date plus the days in region option 244, or 5
                // days when that option is not an integer. Example: an option of "10" gives today
                // + 10, and an option that does not parse gives today + 5.
                GISGMPChargeModel.BillBillDate = DateTime.Today;

                int gisGmpChargeLifeTime;
                if (!int.TryParse(GetDAO<RegionOptionDAO>().Get(244L).ValueData,
                    out gisGmpChargeLifeTime)) {
                    gisGmpChargeLifeTime = 5;
                }
                GISGMPChargeModel.BillValidUntil = GISGMPChargeModel.BillBillDate.Value.AddDays(gisGmpChargeLifeTime);

                // The first active default entry is preferred, then the first entry in the list.
                // An empty list leaves OKATO null, which IsValidate later rejects.
                if (ListOKATO.Count > 0) {
                    if (ListOKATO.FirstOrDefault(x => x.IsDefault && x.IsActive) != null) {
                        GISGMPChargeModel.OKATO = ListOKATO.FirstOrDefault(x => x.IsDefault && x.IsActive).Code;
                    } else {
                        GISGMPChargeModel.OKATO = ListOKATO.First().Code;
                    }
                }

                // KBK and OKATO are copied only when they appear in the lists already loaded, so a
                // KBK outside the filtered ListKBK is dropped. With the service catalog on,
                // exactly one service matching the KBK sets SrvCode and replaces the purpose with
                // the service name. Zero or several matches leave SrvCode as it was.
                if (gisgmpPayment != null) {
                    GISGMPChargeModel.BillBillFor = gisgmpPayment.PaymentTypeNarrative;

                    var kbk = ListKBK.Where(x => x.Code == gisgmpPayment.KBK).FirstOrDefault();
                    if (kbk != null) {
                        GISGMPChargeModel.KBK = kbk.Code;
                    }

                    var okato = ListOKATO.Where(x => x.Code == gisgmpPayment.OKATO).FirstOrDefault();
                    if (okato != null) {
                        GISGMPChargeModel.OKATO = okato.Code;
                    }

                    if (IsUseGISGMPServiceCatalog && kbk != null) {
                        var listGISGMPServiceCatalog =
                            ListServiceCatalog.Where(x => x.Kbk == kbk.Code).ToList();
                        if (listGISGMPServiceCatalog != null && listGISGMPServiceCatalog.Count == 1) {
                            GISGMPChargeModel.SrvCode = listGISGMPServiceCatalog[0].Code;
                            GISGMPChargeModel.BillBillFor = listGISGMPServiceCatalog[0].Name;
                        }
                    }
                    GISGMPChargeModel.BillTotalAmount = gisgmpPayment.PaymentTypeAmount;
                    GISGMPChargeModel.PaymentTypePaymentIdentificationDataTypeSystemIdentifier = gisgmpPayment.PaymentTypePaymentIdentificationDataTypeSystemIdentifier;
                }

                // Uses the same rules as gisgmpPayment. This block runs later, so when both
                // payments are passed its values win.
                if (gisgmpPaymentView != null) {
                    GISGMPChargeModel.BillBillFor = gisgmpPaymentView.PaymentTypeNarrative;

                    var kbk = ListKBK.Where(x => x.Code == gisgmpPaymentView.KBK).FirstOrDefault();
                    if (kbk != null) {
                        GISGMPChargeModel.KBK = kbk.Code;
                    }

                    var okato = ListOKATO.Where(x => x.Code == gisgmpPaymentView.OKATO).FirstOrDefault();
                    if (okato != null) {
                        GISGMPChargeModel.OKATO = okato.Code;
                    }

                    if (IsUseGISGMPServiceCatalog && kbk != null) {
                        var listGISGMPServiceCatalog =
                            ListServiceCatalog.Where(x => x.Kbk == kbk.Code).ToList();
                        if (listGISGMPServiceCatalog != null && listGISGMPServiceCatalog.Count == 1) {
                            GISGMPChargeModel.SrvCode = listGISGMPServiceCatalog[0].Code;
                            GISGMPChargeModel.BillBillFor = listGISGMPServiceCatalog[0].Name;
                        }
                    }
                    GISGMPChargeModel.BillTotalAmount = gisgmpPaymentView.PaymentTypeAmount;
                    GISGMPChargeModel.PaymentTypePaymentIdentificationDataTypeSystemIdentifier = gisgmpPaymentView.PaymentTypePaymentIdentificationDataTypeSystemIdentifier;
                }

                //Для начислений при объединении
                if (properties != null && properties.Count() >= 1 && properties[0] is GISGMPCharge) {
                    var gisgmpCharge = (GISGMPCharge)properties[0];
                    GISGMPChargeModel.BillBillDate = gisgmpCharge.BillBillDate;
                    GISGMPChargeModel.BillBillFor = gisgmpCharge.BillBillFor;
                    GISGMPChargeModel.BillTotalAmount = gisgmpCharge.BillTotalAmount;

                    var kbk = ListKBK.Where(x => x.Code == gisgmpCharge.KBK).FirstOrDefault();
                    if (kbk != null) {
                        GISGMPChargeModel.KBK = kbk.Code;
                    }

                    if (IsUseGISGMPServiceCatalog && gisgmpCharge.KBK != null) {
                        ListKBK.Where(x => x.Code == gisgmpCharge.KBK).FirstOrDefault();
                        var service = ListServiceCatalog.Where(x => x.Kbk == gisgmpCharge.KBK).FirstOrDefault();
                        if (service != null) {
                            GISGMPChargeModel.SrvCode = service.Code;
                            GISGMPChargeModel.BillBillFor = service.Name;
                        }
                    }

                    var okato = ListOKATO.Where(x => x.Code == gisgmpCharge.OKATO).FirstOrDefault();
                    if (okato != null) {
                        GISGMPChargeModel.OKATO = okato.Code;
                    }
                    // IsChargeBillIdUnique reads Operation_Id when the bill id check is still in
                    // process, to look up the decision for this operation.
                    GISGMPChargeModel.Operation_Id = gisgmpCharge.Operation_Id;
                    IsChargeForOperation = true;
                    IsSendGisGmp = true;
                    IsDiscountForOperation = true;
                }

                //При объединении сохраняем и выходим
                if (properties != null && properties.Count() == 3 && properties[0] is GISGMPCharge && properties[1] is bool &&
                    properties[2] is bool && (bool)properties[2]) {
                    SaveAndExit();
                    SaveAndExit();
                    HideForm = true;
                }
            } else {
                // Edit, Copy and Inseparable reload the charge by id. Any PguId marks it as EPGU,
                // including one that contains "ExamineePassword=".
                GISGMPChargeModel = GetDAO<GISGMPChargeDAO>().GetById(item.Id);

                if (GISGMPChargeModel.PguId != null) {
                    IsFromEPGU = true;
                    view.HidePerson();
                }

                // A KBK missing from the directory only produces a warning and leaves the list
                // whole. Otherwise the list keeps only the payment group of the charge's own KBK,
                // so the user can switch only within that group. Example: a charge whose KBK is in
                // group 2 sees only group 2 entries.
                if (ListKBK.FirstOrDefault(x => x.Code == GISGMPChargeModel.KBK) == null) {
                    _view.ShowMessage("КБК из начисления отсутствует в справочнике КБК!",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                } else {
                    ListKBK = ListKBK.Where(x => x.PaymentGroup_Id == ListKBK.FirstOrDefault(y => y.Code == GISGMPChargeModel.KBK)?.PaymentGroup_Id).ToList();
                }

                // IsOpenEdit makes the first SetKBKByOperationType call skip its work.
                // oldChangeStatus is captured before any slot below can change the status.
                if (executeType == ExecuteType.Edit) {
                    IsOpenEdit = true;
                    oldChangeStatus = GISGMPChargeModel.ChangeStatus;

                    //Для начислений при объединении
                    if (properties != null) {
                        // In { cancel, send }, cancel goes through the IsCancelling setter and may
                        // be refused with a message. Send saves at once with sending enabled and
                        // hides the form.
                        if (properties.Count() == 2 && properties[0] is bool && properties[1] is bool) {
                            if ((bool)properties[0]) {
                                IsCancelling = true;
                            }
                            if ((bool)properties[1]) {
                                IsSendGisGmp = true;
                                HideForm = true;
                                SaveAndExit();
                            }
                        }
                        // In { amount, send }, Money is overwritten before the optional immediate
                        // save.
                        if (properties.Count() == 2 && properties[0] is decimal && properties[1] is bool) {
                            GISGMPChargeModel.Money = (decimal)properties[0];
                            if ((bool)properties[1]) {
                                IsSendGisGmp = true;
                                HideForm = true;
                                SaveAndExit();
                            }
                        }
                    }
                }
                // With the catalog on, a service the charge refers to that is not among the active
                // services is fetched and appended, so the list still contains it. The list is
                // then re-sorted by name.
                if (IsUseGISGMPServiceCatalog &&
                    !string.IsNullOrEmpty(GISGMPChargeModel.SrvCode) &&
                    ListServiceCatalog.FirstOrDefault(x => x.Code == GISGMPChargeModel.SrvCode) == null) {
                    var service = GetDAO<GISGMPServiceCatalogDAO>().GetByCode(GISGMPChargeModel.SrvCode);
                    if (service != null)
                        ListServiceCatalog.Add(service);
                    ListServiceCatalog = ListServiceCatalog.OrderBy(x => x.Name).ToList();
                }
            }

            // For any EPGU charge, the statement for its PguId must exist and have IsPhysical set,
            // because .Value is read directly. IsJuridical is set only here.
            if (GISGMPChargeModel.PguId != null) {
                EPGUStatementView stView = GetDAO<EPGUStatementViewDAO>().GetByPguId(GISGMPChargeModel.PguId);
                IsJuridical = !stView.IsPhysical.Value;
            }

            //Отслеживание изменения указанного в карточке КБК
            GISGMPChargeModel.PropertyChanged += GISGMPChargeModel_PropertyChanged;

            // FirstDiscountVisiblity may hide the discount controls first. KbkGroupChanged then
            // clears discount fields by the charge's origin and calls DiscountVisiblity again.
            FirstDiscountVisiblity();
            // Видимость скидок
            KbkGroupChanged();

            // Charges that already exist can be printed at once. The OKATO list is reloaded with
            // the charge's stored code passed to GetByCodeOrInspectorateId.
            if (_executeType == ExecuteType.Edit || _executeType == ExecuteType.Inseparable) {
                AllowPrint = true;
                ListOKATO = GetDAO<OkatoDAO>().GetByCodeOrInspectorateId(GISGMPChargeModel.OKATO, Current.Inspectorate_Id);
            }
        }

        /// <summary>
        /// Выборка КБК и скидок для ГОСТАКС
        /// </summary>
        public void LoadKbkAndDiscountForGostax() {
            ListKBK = ListKBK.Where(x => x.PaymentGroup_Id == 3L).ToList();
            if (IsUseDiscount)
                GISGMPChargeModel.MultiplierSize = 30;
        }

        /// <summary>
        /// Спрятать кнопку "Скидка" при открытии формы в зависимости от группы КБК начисления
        /// </summary>
        public void FirstDiscountVisiblity() {
            if ((_executeType != ExecuteType.Create && GISGMPChargeModel.MultiplierSize == null)
                || (IsDiscountForOperation && GISGMPChargeModel.MultiplierSize == null)) {
                long? groupId = null;
                var kbk = ListKBK.Where(x => x.Code == GISGMPChargeModel.KBK).FirstOrDefault();
                if (kbk != null) {
                    groupId = kbk.PaymentGroup_Id;
                }

                if (groupId == 1L || GISGMPChargeModel.MultiplierSize != null)
                    _view.DiscountVisiblity(false, false);
            }
        }

        /// <summary>
        /// Признак, что есть начисления для Сканирования ЕПГУ и не выбран пользователем тип оказываемых услуг (при создании и редактировании)
        /// </summary>
        bool IsDiscountVisible {
            get {
                if (!isDiscountVisible.HasValue) {
                    isDiscountVisible = new RegionOptionDAO(new UnitOfWork()).Get(158L).ValueData == "1";
                }
                return isDiscountVisible.Value;
            }
        }
        /// <summary>
        /// Действия при выборе группы КБК
        /// </summary>
        void KbkGroupChanged() {

            long? groupId = null;

            if (ListKBK.FirstOrDefault(x => x.Code == GISGMPChargeModel.KBK) != null) {
                groupId = ListKBK.First(x => x.Code == GISGMPChargeModel.KBK).PaymentGroup_Id;
            }

            if (GISGMPChargeModel.PguId != null) {
                //При создании начисления по заявлению сбрасываем скидку
                DiscountSize = 0;
                DiscountDate = null;
            } else {
                if (groupId == 1L) {
                    //Если выбрана группа КБК платежи - обнуляем кратность, 
                    //чтобы не отображалась скидка
                    GISGMPChargeModel.MultiplierSize = null;
                } else {
                    DiscountSize = 0;
                    DiscountDate = null;
                    GISGMPChargeModel.MultiplierSize = null;
                }
            }

            if (_view != null) {
                if (IsDiscountVisible) {
                    if (_startPaymentGroupFromPgu.HasValue &&
                        _startPaymentGroupFromPgu.Value == 2L)
                        _view.DiscountVisiblity(false, false);
                    else
                        _view.DiscountVisiblity(!string.IsNullOrEmpty(GISGMPChargeModel.PguId) && IsUseDiscount,
                            groupId == 1L);
                } else {
                    _view.DiscountVisiblity(false, false);
                }
            }
        }

        /// <summary>
        /// Recomputed on every read. A region missing from ListAllowPortal gives false, and a
        /// listed region gives true unless its IsDonotUseDiscount is Yes.
        /// </summary>
        public bool IsUseDiscount {
            get {
                return SMEVServiceLicense.AllowUseSMEV.ListAllowPortal.ContainsKey((int)Current.RegionCode) &&
                       !(SMEVServiceLicense.AllowUseSMEV.ListAllowPortal[(int)Current.RegionCode].IsDonotUseDiscount ==
                       SMEVServiceLicense.AllowUseSMEV.IsDonotUseDiscount.Yes);
            }
        }

        /// <summary>
        /// A KBK change refreshes KbkGroup and reruns the discount logic. A non-null SrvCode loads
        /// the service from the database and copies its name and KBK; setting KBK re-enters this
        /// handler through the first branch. An unknown code sets both purpose and KBK to null, and
        /// setting SrvCode to null changes nothing.
        /// </summary>
        private void GISGMPChargeModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "KBK") {
                OnPropertyChanged("KbkGroup");
                KbkGroupChanged();
            }

            if (e.PropertyName == "SrvCode" && GISGMPChargeModel.SrvCode != null) {
                var service = GetDAO<GISGMPServiceCatalogDAO>().GetByCode(GISGMPChargeModel.SrvCode);
                GISGMPChargeModel.BillBillFor = service?.Name;
                GISGMPChargeModel.KBK = service?.Kbk;
            }
        }

        /// <summary>
        /// These flags gate SetKBKByOperationType. IsOpenEdit and IsOperation are cleared by its
        /// first call, while IsShow stays as set in the constructor.
        /// </summary>
        private bool IsShow { get; set; }
        private bool IsOperation { get; set; }
        private bool IsOpenEdit { get; set; }
        /// <summary>
        /// Установка КБК из операции
        /// </summary>
        public void SetKBKByOperationType() {
            if (!IsShow && !IsOpenEdit && !IsOperation && !string.IsNullOrEmpty(TypeOperation)) {
                GISGMPChargeModel.BillBillFor = TypeOperation;

                var operationTypeFilter = ListOperationType.FirstOrDefault(x => x.Name == TypeOperation);
                PaidActionType paidActionType = null;
                if (operationTypeFilter != null)
                    paidActionType = GetDAO<PaidActionTypeDAO>()
                        .GetByOperationTypeId(operationTypeFilter.Id).FirstOrDefault();

                if (paidActionType != null) {
                    GISGMPChargeModel.KBK =
                        paidActionType.KBK;
                } else {
                    GISGMPChargeModel.KBK = null;
                }
            }
            if (IsOpenEdit)
                IsOpenEdit = false;
            if (IsOperation)
                IsOperation = false;
        }

        /// <summary>
        /// Вид сделки
        /// Необходимо использовать при изменении
        /// </summary>
        public string TypeOperation { get; set; }
        /// <summary>
        /// The entity that every property here reads and writes. ReloadAndFill replaces it after a
        /// save.
        /// </summary>
        public GISGMPCharge GISGMPChargeModel { get; set; }

        /// <summary>
        /// Список КБК
        /// </summary>
        public List<KBK> ListKBK { get; set; }

        /// <summary>
        /// Список ОКТМО действующих организаций на момент создания документа
        /// </summary>
        public List<OKATO> ListOKATO { get; set; }

        /// <summary>
        /// Список типов операции
        /// </summary>
        public List<OperationType> ListOperationType { get; set; }

        /// <summary>
        /// Список 'Вид сделки'
        /// </summary>
        public List<string> ListNameOperationType { get; set; }

        /// <summary>
        /// Список услуг
        /// </summary>
        public List<GISGMPServiceCatalog> ListServiceCatalog { get; set; }

        private string GisGmpVersion { get; set; }

        /// <summary>
        /// Начисление из ЕПГУ
        /// </summary>
        public bool IsFromEPGU {
            get {
                return _isFromEPGU;
            }
            set {
                _isFromEPGU = value;
                OnPropertyChanged(() => IsFromEPGU);
            }
        }

        /// <summary>
        /// Makes Save send the charge after it is stored. Region 50 clears it after the progress
        /// dialog, and alreadySent stops a second send on this form.
        /// </summary>
        public bool IsSendGisGmp { get; set; }

        /// <summary>
        /// Legal entities always get false. Others follow IsEnabled, so the discount fields lock
        /// once the charge is cancelled, and each read also stores the result in
        /// _isEnabledDiscountsGP.
        /// </summary>
        public bool IsEnabledDiscounts {
            get {
                if (!IsJuridical) {
                    _isEnabledDiscountsGP = IsEnabled;
                    return IsEnabled;
                }
                _isEnabledDiscountsGP = false;
                return false;
            }
        }

        public bool IsEnabledDiscountsGP {
            get {
                return _isEnabledDiscountsGP;
            }
            set {
                _isEnabledDiscountsGP = value;
            }
        }

        /// <summary>
        /// Fields lock when the charge is cancelled or read-only, and also once a new charge has
        /// been saved. Example: on Create, a successful Save(false) sets AllowPrint, which turns
        /// this to false.
        /// </summary>
        public bool IsEnabledAndNotReadOnly {
            get { return IsEnabled && !IsReadOnly && (!AllowPrint || _executeType != ExecuteType.Create); }
        }

        public bool IsEnabled {
            get { return !IsCancelling; }
        }

        /// <summary>
        /// Сообщение для юридических лиц
        /// </summary>
        public string MessageDiscountForJuridical { get; set; }

        /// <summary>
        /// Аннулировано
        /// </summary>
        public bool IsCancelling {
            get {
                if (GISGMPChargeModel.ChangeStatus == "3") {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                if (value && !GISGMPChargeModel.IsSended && GISGMPChargeModel.ChangeStatus == "1") {
                    _view.ShowMessage("Запрещено аннулировать начисления до первой отправки в ГИС ГМП.", MessageBoxButton.OK, MessageBoxImage.Warning);
                } else if (value) {
                    GISGMPChargeModel.ChangeStatus = "3";
                } else {
                    if (_executeType == ExecuteType.Create) {
                        GISGMPChargeModel.ChangeStatus = "1";
                    } else {
                        if (GISGMPChargeModel.IsSended && oldChangeStatus == "3") {
                            GISGMPChargeModel.ChangeStatus = "4";
                        } else {
                            GISGMPChargeModel.ChangeStatus = "2";
                        }
                    }
                }
                // IsEnabled is derived from IsCancelling, so both are raised for every assignment,
                // including one the setter refused.
                OnPropertyChanged("IsCancelling");
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Госпошлина или платежи по произвольным услугам
        /// </summary>
        public string KbkGroup {
            get {
                var kbk = ListKBK.FirstOrDefault(x => x.Code == GISGMPChargeModel.KBK);
                if (kbk != null && kbk.PaymentGroup != null)
                    return kbk.PaymentGroup.Name;
                return "ВЫБЕРИТЕ КБК";
            }
        }

        /// <summary>
        /// Юридическое лицо
        /// </summary>
        private bool IsJuridical {
            get;
            set;
        }

        /// <summary>
        /// Размер скидки для расчета сумы скидки
        /// </summary>
        public string ResultSumFine {
            get {
                if (GISGMPChargeModel != null && GISGMPChargeModel.DiscountSize != null) {
                    if (!IsJuridical || GISGMPChargeModel.PguId == null) {
                        decimal sizeDiscount;
                        bool success = decimal.TryParse(GISGMPChargeModel.DiscountSize, out sizeDiscount);
                        return string.Format("{0:0.00} руб.", success ? (GISGMPChargeModel.Money * (sizeDiscount / 100)) : 0);
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Кратность, размер скидки
        /// </summary>
        public int? Multiplier {
            set {
                GISGMPChargeModel.MultiplierSize = value;
            }
        }

        /// <summary>
        /// Размер затрат на инфраструктуру
        /// </summary>
        public string ResultSumChargeEPGU {
            get {
                if (GISGMPChargeModel != null) {
                    if (GISGMPChargeModel.MultiplierSize != null) {
                        if (!IsJuridical || GISGMPChargeModel.PguId == null) {
                            return string.Format("{0:0.00} руб.",
                                (GISGMPChargeModel.Money * GISGMPChargeModel.MultiplierSize.Value / 100));
                        }
                    }
                }
                if (IsJuridical) {
                    GISGMPChargeModel.MultiplierSize = 0;
                    this.MessageDiscountForJuridical = "Скидка при оказании услуг через портал госуслуг доступна только для физ. лиц.";
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Скидка
        /// </summary>
        public int DiscountSize {
            get {
                if (GISGMPChargeModel.DiscountSize != null)
                    return int.Parse(GISGMPChargeModel.DiscountSize);
                else
                    return 0;
            }
            set {
                if (value != 0) {
                    GISGMPChargeModel.DiscountSize = value.ToString();
                    if (GISGMPChargeModel.DiscountDate == null) {
                        GISGMPChargeModel.DiscountDate = "0";
                    }
                } else {
                    GISGMPChargeModel.DiscountSize = null;
                    GISGMPChargeModel.DiscountDate = null;
                }
            }
        }

        /// <summary>
        /// Дата окончания действия скидки
        /// </summary>
        public DateTime? DiscountDate {
            get {
                if (GISGMPChargeModel.DiscountDate != null && GISGMPChargeModel.DiscountDate != "0") {
                    return DateTime.ParseExact(GISGMPChargeModel.DiscountDate, "yyyy-MM-dd", null);
                } else {
                    return null;
                }
            }
            set {
                if (GISGMPChargeModel.DiscountSize != null) {
                    if (!value.HasValue && GISGMPChargeModel.DiscountSize != "0") {
                        GISGMPChargeModel.DiscountDate = "0";
                    } else {
                        GISGMPChargeModel.DiscountDate = String.Format("{0:yyyy-MM-dd}", value);
                    }
                }
            }
        }

        /// <summary>
        /// Выбор плательщика
        /// </summary>
        public virtual ICommand SelectPersonCommand { get { return new RelayCommand(SelectPerson); } }

        /// <summary>
        /// Opens the person picker modally. On selection it reloads the person, then refreshes
        /// payer name, budget fields and identifier in that order. UpdateBudgetIndex throws when
        /// the person has no document, and then the identifier is not refreshed.
        /// </summary>
        private void SelectPerson() {
            _view.SelectPersonDataForm.Execute(DataFormExecuteType.ModalView,
                (PersonView item) => {
                    GISGMPChargeModel.Person = GetDAO<PersonDAO>().GetById(item.Id);
                    GISGMPChargeModel.PayerName = GISGMPChargeModel.PersonName;
                    UpdateBudgetIndex();
                    FillPersonIdentifier(); //Формирование идентификатора плательщика
                }, null);
        }

        /// <summary>
        /// Обновление УИП
        /// </summary>
        private void UpdateBudgetIndex() {
            if (GISGMPChargeModel.Person is PhysicalPerson) {
                //Если инд предприниматель, то указываяем статус так "08",
                //Если физическое лицо, указываем так "24"
                if (((PhysicalPerson)GISGMPChargeModel.Person).PhysicalPersonType_Id
                    == Core.Data.Consts.PhysicalPersonTypeConsts.IP) {
                    GISGMPChargeModel.BudgetIndexStatus = "08";
                } else {
                    GISGMPChargeModel.BudgetIndexStatus = "24";
                }

                if (!string.IsNullOrWhiteSpace(((PhysicalPerson)GISGMPChargeModel.Person).IdentityDocumentNumber)) {
                    string number = ((PhysicalPerson)GISGMPChargeModel.Person).IdentityDocumentNumber.Replace(" ", "");
                    var code = GetDAO<PhysicalPersonDAO>().GetById(GISGMPChargeModel.Person.Id);
                    var identityDocType = (int)code.IdentityDocumentType.Code;
                    int? tag = IS.Core.Data.GISGMPHelper.GetGisGmpDocCodeByIdentityCode(identityDocType);
                    if (tag != null) GISGMPChargeModel.BudgetIndexTaxDocNumber = String.Format(CultureInfo.InvariantCulture, "{0:00};{1}", tag, number);

                    else {
                        tag = 0;
                        _view.ShowMessage("Неизвестный код удостоверения личности: " + identityDocType.ToString(CultureInfo.InvariantCulture),
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                        GISGMPChargeModel.BudgetIndexTaxDocNumber = String.Format(CultureInfo.InvariantCulture, "{0:00};{1}", tag, number);
                    }
                } else if (!string.IsNullOrWhiteSpace(((PhysicalPerson)GISGMPChargeModel.Person).DriverLicense)) {
                    string number = ((PhysicalPerson)GISGMPChargeModel.Person).DriverLicense.Replace(" ", "");
                    GISGMPChargeModel.BudgetIndexTaxDocNumber = string.Format(CultureInfo.InvariantCulture, "{0:00};{1}", 22, number);
                } else {
                    throw new ApplicationException("Заполните номер документа, удостоверяющий личность!");
                }

            } else {
                GISGMPChargeModel.BudgetIndexTaxDocNumber = "0";
                GISGMPChargeModel.BudgetIndexStatus = "08";
            }
        }

        /// <summary>
        /// Формирование идентификатора плательщика
        /// </summary>
        private bool FillPersonIdentifier() {
            var person = GetDAO<PersonDAO>().GetById(GISGMPChargeModel.Person.Id);
            int countryCode = 643;
            string identifier;

            if (person is PhysicalPerson) {
                if (IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion)) {
                    if (((PhysicalPerson)person).Citizenship_Id.HasValue) {
                        var c = GetDAO<CountryDAO>().GetById(((PhysicalPerson)person).Citizenship_Id.Value);
                        if (c.CountryCode.HasValue)
                            countryCode = c.CountryCode.Value;
                    }
                }

                person = GetDAO<PhysicalPersonDAO>().GetById(person.Id);

                if (string.IsNullOrWhiteSpace(((PhysicalPerson)person).IdentityDocumentNumber) || ((PhysicalPerson)person).IdentityDocumentType == null || !((PhysicalPerson)person).IdentityDocumentType.Code.HasValue) {
                    if (string.IsNullOrWhiteSpace(((PhysicalPerson)person).DriverLicense)) {
                        _view.ShowMessage("Отсутствует документ, удостоверяющий личность у владельца " + person.Fullname + "!",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    } else {
                        identifier = IS.Core.Data.GISGMPHelper.GetPhysicalIdentifierDriverLicense(((PhysicalPerson)person).DriverLicense, countryCode, GisGmpVersion);
                    }
                } else {
                    identifier = IS.Core.Data.GISGMPHelper.GetPhysicalIdentifierDocument(((PhysicalPerson)person).IdentityDocumentNumber, (int)((PhysicalPerson)person).IdentityDocumentType.Code, countryCode, GisGmpVersion);
                }

                if (string.IsNullOrWhiteSpace(identifier)) {
                    _view.ShowMessage("Ошибка в формирование идентификатора владельца " + person.Fullname + "!",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            } else {
                person = GetDAO<JuridicalPersonDAO>().GetById(person.Id);

                identifier = IS.Core.Data.GISGMPHelper.GetJuridicalIdentifier(person.Inn, ((JuridicalPerson)person).Kpp, GisGmpVersion);
                if (string.IsNullOrWhiteSpace(identifier)) {
                    _view.ShowMessage("Отсутствует ИНН или КПП у владельца " + person.Fullname + "!",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            GISGMPChargeModel.UnifiedPayerIdentifier = identifier.ToUpperInvariant();
            return true;
        }

        /// <summary>
        /// Checks run in this order and only the first missing field is reported. The base class
        /// rules run only after all four pass.
        /// </summary>
        protected override bool IsValidate() {
            if (GISGMPChargeModel.BillBillDate == null) {
                _view.ShowMessage("Не заполнено поле Дата операции!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            if (String.IsNullOrWhiteSpace(GISGMPChargeModel.KBK)) {
                _view.ShowMessage("Не заполнено поле КБК!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            if (String.IsNullOrWhiteSpace(GISGMPChargeModel.OKATO)) {
                _view.ShowMessage("Не заполнено поле ОКТМО!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            if (GISGMPChargeModel.BillTotalAmount == null) {
                _view.ShowMessage("Не заполнено поле Сумма!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            return base.IsValidate();
        }

        /// <summary>
        /// A charge that was cancelled when opened and is still cancelled cannot be saved. A new,
        /// copied or template charge not yet saved goes through Save(false): the form stays open,
        /// printing is enabled and the fields lock. Every other editable case goes through
        /// Save(true), which closes the form on success.
        /// </summary>
        protected override void SaveAndExit() {
            if (!IsReadOnly && (!AllowPrint || _executeType != ExecuteType.Create)) {
                if (oldChangeStatus == "3" && GISGMPChargeModel.ChangeStatus == "3") {
                    _view.ShowMessage("Запрещено изменять аннулированные начисления." + Environment.NewLine
                        + "Для изменения начисления снимите признак 'Аннулировано'.", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if ((_executeType == ExecuteType.Create || _executeType == ExecuteType.Copy || _executeType == ExecuteType.CreateByTemplate)
                    && !AllowPrint) {
                    if (Save(false)) {
                        AllowPrint = true;
                        OnPropertyChanged(() => IsEnabledAndNotReadOnly);
                    }
                } else {
                    Save(true);
                }
            } else {
                // A read-only form, or a new charge already saved, only closes without saving.
                Exit();
            }
        }

        /// <summary>
        /// Each early check shows a message and returns false before anything is written. On Edit
        /// the status is prepared before IsValidate runs. The wait cursor is restored in the
        /// finally block on every exit, including exceptions.
        /// </summary>
        protected override bool Save(bool exit) {
            try {
                MdiManager.SetWaitCursor();

                // A non-null PackageId blocks every save, including the automatic saves started
                // from the constructor.
                if (GISGMPChargeModel.PackageId != null) {
                    _view.ShowMessage("Нельзя изменять начисление, т.к. оно находится в статусе \"в обработке\". Дождитесь окончания обработки начисления в ГИС ГМП!", MessageBoxButton.OK, MessageBoxImage.Stop);
                    return false;
                }

                if (GISGMPChargeModel.Money <= 0) {
                    _view.ShowMessage("Сумма должна быть больше 0!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                // On Create, either a person or a PguId must be set. The service must be set too
                // when the catalog is on.
                if (_executeType == ExecuteType.Create && GISGMPChargeModel.Person == null && GISGMPChargeModel.PguId == null) {
                    _view.ShowMessage("Не заполнено поле Владелец!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                if (IsUseGISGMPServiceCatalog && _executeType == ExecuteType.Create && GISGMPChargeModel.SrvCode == null) {
                    _view.ShowMessage("Не заполнено поле Услуга!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                // When the payer identifier is still empty, Save fills it first and stops only when
                // it cannot be formed.
                if (GISGMPChargeModel.UnifiedPayerIdentifier == null && !FillPersonIdentifier()) {
                    return false;
                }

                //перед сохранением устанавливается статус и состояние необходимых свойств
                if (_executeType == ExecuteType.Edit) {
                    GetDAO<GISGMPChargeDAO>().ChangeStatusBeforeSaving(this.GISGMPChargeModel, GisGmpVersion, oldChangeStatus);
                }

                if (IsValidate()) {
                    // The similar-charge check compares the service code when the catalog is on
                    // and the purpose text when it is off, along with KBK, OKATO, amount, date and
                    // payer. The current Id is passed as well.
                    try {
                        //проверка схожести начислений
                        if (Client.IsExistingChargeWithSameData(this.GISGMPChargeModel.KBK,
                            this.GISGMPChargeModel.OKATO,
                            this.GISGMPChargeModel.BillTotalAmount,
                            IsUseGISGMPServiceCatalog ? this.GISGMPChargeModel.SrvCode : this.GISGMPChargeModel.BillBillFor,
                            this.GISGMPChargeModel.BillBillDate,
                            this.GISGMPChargeModel.Person_Id,
                            this.GISGMPChargeModel.Id,
                            IsUseGISGMPServiceCatalog)) {

                            // A new charge that is already saved skips the prompt, so the second
                            // SaveAndExit path or a repeat save does not ask again. Cancel aborts
                            // without saving.
                            if (!AllowPrint || _executeType != ExecuteType.Create) {
                                if (_view.ShowMessage("В системе уже существует начисление с идентичными КБК, ОКТМО, суммой и " + (Current.RegionCode == 50 ? "услугой" : "типом операции") + ",\r\nсозданное не ранее трех месяцев с момента текущей операции. Продолжить?",
                                        MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel) {
                                    return false;
                                }
                            }
                        }

                        // On Create, charges are looked up by PguId, together with the bill id
                        // when one is set. The statement's service code is read only for region
                        // 50. When CheckCreateOneCharge returns true, any existing charge aborts
                        // the save with ApplicationException, which the catch below shows.
                        if (_executeType == ExecuteType.Create) {
                            IList<GISGMPChargeView> list = null;
                            if (string.IsNullOrEmpty(GISGMPChargeModel.BillSupplierBillID)) {

                                list = new GISGMPChargeViewDAO(this._context).GetByPguId(GISGMPChargeModel.PguId);
                            } else {
                                list = new GISGMPChargeViewDAO(this._context).GetByPguId(GISGMPChargeModel.PguId, GISGMPChargeModel.BillSupplierBillID);
                            }

                            if (list != null && list.Any()) {
                                string serviceCode = null;

                                if (Current.RegionCode == 50) {
                                    serviceCode = (new EPGUStatementViewDAO(this._context).GetByPguId(GISGMPChargeModel.PguId))?.ServiceCode;
                                }

                                if (EPGUHelper.CheckCreateOneCharge(serviceCode)) {
                                    throw new ApplicationException("Возможно создание только одного начисления для заявления");
                                }
                            }
                        }

                        bool isSaved = false;
                        SMEVAgent smevAgent = null;
                        // Only a charge without a bill id goes through IsChargeBillIdUnique. That
                        // call supplies the SMEV agent and may store the charge itself, setting
                        // isSaved. Otherwise SaveChanges stores the charge, which gives a new
                        // charge the Id that bill id generation needs.
                        if (string.IsNullOrEmpty(GISGMPChargeModel.BillSupplierBillID) && !IsChargeBillIdUnique(ref smevAgent, ref isSaved)) { return false; }
                        if (!isSaved)
                            SaveChanges();

                        //если УИН не указан, генерирует УИН
                        if (GISGMPChargeModel.BillSupplierBillID == null) {
                            try {
                                // Generation runs after the charge is saved because it uses the
                                // charge Id. A failure shows a message and returns false, and the
                                // charge stays saved without a bill id.
                                GISGMPChargeModel.BillSupplierBillID = smevAgent.GetChargeBillId(GISGMPChargeModel.Id);
                            } catch (Exception ex) {
                                MdiManager.ShowMessage("Не удалось создать УИН." + ExceptionHelper.GetFullMessage(ex),
                                "Внимание", MessageBoxButton.OK, MessageBoxImage.Stop);
                                return false;
                            }

                            SaveChanges();
                        }

                        //Если при переходе из заявления выбран чекбокс создать начисления
                        //Отправляем и сохраняем результат отправки
                        if (IsSendGisGmp && !alreadySent) {
                            // When CheckEndStatus returns false for the linked statement,
                            // GISGMPChargeDAO.SetStatusWaitForPayment is passed to the sender as
                            // the CreateEpguStatus8WithSend callback. Otherwise null is passed.
                            var stView = new EPGUStatementViewDAO(_context).GetByPguId(GISGMPChargeModel.PguId);
                            bool isChangeStatus = new EPGUStatementViewBLL(Current.UserRights, _context)
                                .CheckEndStatus(stView, Current.RegionCode, false);

                            // Region 50 sends through a modal progress form. Other regions check
                            // the service version first and then call AddCharge. Any send error is
                            // wrapped in ApplicationException, so the catch below reports it while
                            // the charge stays saved.
                            if (Current.RegionCode == 50) {
                                try {
                                    SendChargeProgressForm progressForm = new SendChargeProgressForm(GISGMPChargeModel,
                                        !isChangeStatus ? (CreateEpguStatus8WithSend)GISGMPChargeDAO.SetStatusWaitForPayment : null, GisGmpVersion);
                                    progressForm.ShowDialog();
                                    IsSendGisGmp = false;
                                    alreadySent = true;
                                } catch (Exception ex) {
                                    throw new ApplicationException("Ошибка при отравке начисления №" + GISGMPChargeModel.BillSupplierBillID + Environment.NewLine
                                        + "Вы можете сохранить начисление без отправки.", ex);
                                }
                            } else {
                                var smevAgentSendCharge = new SMEVAgent();
                                try {

                                    var smevQuestion = new SMEVQuestion();
                                    if (!smevAgentSendCharge.CheckServiceVersion(ref smevQuestion)) {
                                        throw new ApplicationException(smevQuestion.ResultText);
                                    }

                                    // The pending-processing message appears only when AddCharge
                                    // returns false and the version check passes. Every other
                                    // outcome looks up the SMEV question by bill id and, when
                                    // WaitSmev3Answer is set, shows the result form.
                                    if (!smevAgentSendCharge.AddCharge(GISGMPChargeModel,
                                        !isChangeStatus ? (CreateEpguStatus8WithSend)GISGMPChargeDAO.SetStatusWaitForPayment : null)
                                        && IS.Core.Data.GISGMPHelper.CheckVersionGisGmpFromVersionSmev(GisGmpVersion)) {
                                        MdiManager.ShowMessage("Начисление отправлено на сервис ГИС ГМП, но пока не обработано." + Environment.NewLine
                                        + "Для проверки статуса обработки повторно нажмите кнопку 'Отправить начисление'.",
                                        "Отправка начисления", MessageBoxButton.OK, MessageBoxImage.Information);
                                    } else {
                                        long? questionId = GetDAO<SMEVQuestionDAO>().GetByGisGmpId(GISGMPChargeModel.BillSupplierBillID)?.Id;
                                        if (ClientOptionManager.WaitSmev3Answer) {
                                            GISGMPLoadWinFormHelper.ShowFormAndRefresh(questionId);
                                        }
                                    }
                                    alreadySent = true;

                                } catch (Exception ex) {
                                    throw new ApplicationException("Ошибка при отравке начисления №" + GISGMPChargeModel.BillSupplierBillID + Environment.NewLine
                                    + "Вы можете сохранить начисление без отправки.", ex);
                                }
                            }
                        }
                        // Exit runs only after saving and any sending have finished, so the caller
                        // receives the final Id and bill id.
                        if (exit) {
                            Exit();
                        }
                        return true;
                    } catch (ApplicationException ex) {
                        // Only ApplicationException is shown here. Other exceptions leave Save
                        // through finally and reach the caller.
                        _view.ShowMessage("Невозможно сохранить запись: " + ExceptionHelper.GetFullMessage(ex),
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                return false;
            } finally {
                MdiManager.SetDefaultCursor();
            }
        }

        /// <summary>
        /// Завершение работы формы
        /// </summary>
        private void Exit() {
            if (_isAdmViolationForm) {
                this.RaiseExecutionFinishedEvent(new GISGMPChargeView() {
                    Id = this.GISGMPChargeModel != null && this.GISGMPChargeModel.Operation_Id.HasValue ? this.GISGMPChargeModel.Operation_Id.Value : 0
                });
            } else {
                this.RaiseExecutionFinishedEvent(new GISGMPChargeView() {
                    Id = this.GISGMPChargeModel != null ? this.GISGMPChargeModel.Id : 0,
                    BillSupplierBillID = this.GISGMPChargeModel.BillSupplierBillID
                });
            }
        }

        /// <summary>
        /// Метод проверяет является ли УИН сгенерированой начислению бухгалтерии
        /// </summary>
        /// <param name="smevAgent">Агент СМЭВ</param>
        /// <param name="isSaved"></param>
        private bool IsChargeBillIdUnique(ref SMEVAgent smevAgent, ref bool isSaved) {
            using (var unitOfWork = new UnitOfWork()) {
                string errorMessage = "При проверке УИН возникла ошибка:" + Environment.NewLine;
                var validateResult = IdentifierVerifier.IsUniquenessOfBillSupplierBillIDVerificationNecessary(GISGMPChargeModel, Current.UserRights, unitOfWork);
                try {
                    if (!validateResult.IsValidate) {
                        _view.ShowMessage(errorMessage + validateResult.Message, "Внимание", MessageBoxButton.OK, MessageBoxImage.Stop);
                        return false;
                    }

                    if (validateResult.IsValidationInProcess) {
                        //Поиск начислений по набору атрибутов
                        var admDecisionBLL = new AdministrationViolationDecisionBLL(Current.UserRights, unitOfWork);
                        // Both this call and the lookup below cast Operation_Id, so the charge
                        // must have one when a check is in process.
                        validateResult = admDecisionBLL.IsValidateForGISGPM((long)this.GISGMPChargeModel.Operation_Id);
                        if (!validateResult.IsValidate) {
                            _view.ShowMessage(errorMessage + validateResult.Message, "Внимание", MessageBoxButton.OK, MessageBoxImage.Stop);
                            return false;
                        }
                        // The resolution series is left-padded with zeros to four characters.
                        // Example: "12" becomes "0012".
                        var admDecision = admDecisionBLL.GetByOperation((long)this.GISGMPChargeModel.Operation_Id).FirstOrDefault();
                        //отправляем запрос в смэв на получение УИН по последему делу в операции
                        var param = new ParamSmevAgent() {
                            Id = GISGMPChargeModel.Id,
                            RegionCode = Current.RegionCode,
                            Operation_Id = GISGMPChargeModel.Operation_Id.Value,
                            ResolutionSerie = admDecision.ResolutionSerie.PadLeft(4, '0'),
                            ResolutionNumber = admDecision.ResolutionNumber,
                            UserRights = Current.UserRights,
                            Inspector = Current.Inspector,
                            Inspectorate = Current.Inspectorate
                        };
                        smevAgent = new SMEVAgent();
                        ValidateResultSmevAgent result = smevAgent.IsChargeBillIdUnique(param);
                        if (!result.IsValidate) {
                            _view.ShowMessage(errorMessage + result.ErrorMessage, "Внимание", MessageBoxButton.OK, MessageBoxImage.Stop);
                            return false;
                        }
                        // When SMEV returns a bill id, the form's charge is detached and becomes
                        // the local charge that has that bill id. It is saved through the BLL as
                        // an Edit, and isSaved tells Save to skip SaveChanges. When no local
                        // charge has that bill id, .Value throws and the catch shows the error.
                        if (!string.IsNullOrWhiteSpace(result.Data)) {
                            //отсоединяем сохраняемое начисление для будущего загрузки начисления с одинаковым УИН
                            this._context.Detach(GISGMPChargeModel);
                            var billBLL = new GISGMPChargeBLL(Current.UserRights, this._context);
                            long id = billBLL.GetChargeIdByBillSupplierBillID(result.Data).Value;
                            GISGMPChargeModel.Id = id;
                            GISGMPChargeModel.BillSupplierBillID = result.Data;
                            //сохранение существующего начисления с идентичным Уином полученный из смэв,с сохранением свойства Person
                            var validate = billBLL.SaveWithPrepareItem(GISGMPChargeModel, ExecuteType.Edit,
                                new QueryParamDeserialize(String.Empty), new BaseParamValidate());
                            if (!validate.IsSaved) {
                                MdiManager.ShowMessage(errorMessage + validate.Message, "Внимание", MessageBoxButton.OK, MessageBoxImage.Stop);
                                return false;
                            }
                            isSaved = true;
                            // After the BLL save the person is reloaded and the inspector and
                            // inspectorate references are cleared on the model.
                            if (GISGMPChargeModel.Person_Id.HasValue) {
                                GISGMPChargeModel.Person = new PersonBLL(Current.UserRights, _context).GetById((long)GISGMPChargeModel.Person_Id);
                            }
                            GISGMPChargeModel.Inspector = null;
                            GISGMPChargeModel.Inspectorate = null;
                        }
                        return true;
                    }
                    smevAgent = new SMEVAgent();
                    return true;
                } catch (Exception ex) {
                    MdiManager.ShowMessage(errorMessage + ExceptionHelper.GetFullMessage(ex), "Внимание", MessageBoxButton.OK, MessageBoxImage.Stop);
                    return false;
                }
            }
        }

        /// <summary>
        /// Reloads the charge after a save. On Edit, Model is replaced with a view carrying the
        /// charge Id.
        /// </summary>
        protected override void ReloadAndFill(GISGMPChargeView item) {
            Trace.Assert(item != null, "На сервере не найдена запрошенная запись.");
            GISGMPChargeModel = GetDAO<GISGMPChargeDAO>().GetById(item.Id);
            if (_executeType == ExecuteType.Edit) {
                Model = new GISGMPChargeView() { Id = GISGMPChargeModel.Id };
            }
        }

        /// <summary>
        /// Печать ПП
        /// </summary>
        public void PrintPP() {
            // Both print methods open the same print form with the charge. The second element
            // chooses the document: true here and false in PrintKV.
            _view.PrintPaymentPP.Execute(ExecuteType.Create, null, null, new object[] { this.GISGMPChargeModel, true });
        }

        /// <summary>
        /// Печать КБ
        /// </summary>
        public void PrintKV() {
            _view.PrintPaymentPP.Execute(ExecuteType.Create, null, null, new object[] { this.GISGMPChargeModel, false });
        }

        /// <summary>
        /// Reads region option 108 on each call unless useGISGMPServiceCatalog holds an option. A
        /// missing option counts as false.
        /// </summary>
        public bool IsUseGISGMPServiceCatalog {
            get {
                if (useGISGMPServiceCatalog != null)
                    return useGISGMPServiceCatalog.ValueData == "1";
                var option = GetDAO<RegionOptionDAO>().Get(108L);
                return option != null && option.ValueData == "1";
            }
        }
        /// <summary>
        /// Начисления для перехода из документа АП
        /// </summary>
        public bool IsChargeForOperation {
            get;
            set;
        }

        /// <summary>
        /// Это начисление создается для передачи операции в ГИС ГМП
        /// </summary>
        public bool IsDiscountForOperation {
            get;
            set;
        }
        /// <summary>
        /// Stops Save from sending the same charge twice during one form's life, for example when
        /// another save follows a successful send.
        /// </summary>
        bool alreadySent = false;
        private RegionOption useGISGMPServiceCatalog = null;

        /// <summary>
        /// Tells the caller not to show the form because the constructor has already saved it, as
        /// on the merge and Edit auto-send paths.
        /// </summary>
        public bool HideForm { get; set; }
    }
}
