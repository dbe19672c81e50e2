/*
 * Prepares and validates the edit form for a service catalog entry. The constructor fills the
 * form's lookup lists: OKATO codes for the current inspectorate, all KBKs, and fixed payment-kind
 * and account-kind lists. For Update and View it reloads the entry by Id. For Create it builds a
 * new entry with fixed currency and category values and copies payee details from the
 * inspectorate's options. Validation rejects an entry that has both a bank BIK and a SWIFT code
 * before the base checks run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.Common;
using System.Windows;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    public class GISGMPServiceCatalogEditViewModel : AbstractEditViewModel<GISGMPServiceCatalog, GISGMPServiceCatalogDAO, IEditView>
    {
        /// <summary>
        /// Option ids read per inspectorate when a new entry is created.
        /// </summary>
        private const long BankAccountOptionId = 8;
        private const long BankCodeOptionId = 4;
        private const long BankNameOptionId = 30;
        private const long InnOptionId = 13;
        private const long KppOptionId = 3;
        private const long ShortNameOptionId = 63;

        public GISGMPServiceCatalogEditViewModel(ExecuteType executeType, GISGMPServiceCatalog item, IEditView view)
            : base(executeType, item, view)
        {
            OkatoCollection = new RangeListCollectionView(this.GetDAO<OkatoDAO>().GetByInspectorateId(Current.Inspectorate_Id));
            KbkCollection = new RangeListCollectionView(this.GetDAO<KbkDAO>().GetAll());
            // Ids 1 to 3 are fixed here. Model.PaymentKind defaults to 3 and PayeeAccountKind to
            // 1, which match entries of these lists.
            PaymentKindCollection = new List<PaymentKind>();
            PaymentKindCollection.Add(new PaymentKind { Id = 1, Name = "Авансовый платеж" });
            PaymentKindCollection.Add(new PaymentKind { Id = 2, Name = "Авансовый платеж или оплата выставленного поставщиком услуг счета" });
            PaymentKindCollection.Add(new PaymentKind { Id = 3, Name = "Оплата выставленного поставщиком услуг счета" });
            
            AccountKindCollection = new List<AccountKind>();                        
            AccountKindCollection.Add(new AccountKind { Id = 1, Name = "Расчетный" });
            AccountKindCollection.Add(new AccountKind { Id = 2, Name = "Текущий" });
            
            if (executeType == ExecuteType.Update || executeType == ExecuteType.View)
            {
                // Replaces the passed item with a fresh copy loaded by its Id.
                Model = GetDAO<GISGMPServiceCatalogDAO>().GetById(item.Id);
            }
            else if (executeType == ExecuteType.Create)
            {
                // если создается прилетевшая запись удалаем ее из бд
                GetDAO<GISGMPServiceCatalogDAO>().DeleteFromLocal(Model);
                
                // A new model replaces the one removed just above, and all defaults below go onto
                // it.
                Model = GetDAO<GISGMPServiceCatalogDAO>().Create();
                Model.CurrencyCode = "RUR"; // Валюта должна быть такой всегда
                Model.ServiceCategoryCode = "TS00000018";
                Model.ServiceCategoryName = "Транспорт";
                Model.IsActive = true;

                // Only the first default OKATO code is used. With none, PayeeOktmo stays unset.
                var ser = GetDAO<OkatoDAO>().GetDefaultByInspectorateId(Current.Inspectorate_Id);
                if (ser.Count > 0)
                {
                    Model.PayeeOktmo = ser.FirstOrDefault().Code;
                }

                Model.PayeeAccount = GetDAO<OptionDAO>().Get(Current.Inspectorate_Id, BankAccountOptionId).ValueData;
                Model.PayeeAccountKind = (byte)1;
                Model.PayeeBankBik = GetDAO<OptionDAO>().Get(Current.Inspectorate_Id, BankCodeOptionId).ValueData;
                Model.PayeeBankName = GetDAO<OptionDAO>().Get(Current.Inspectorate_Id, BankNameOptionId).ValueData;
                Model.PayeeInn = GetDAO<OptionDAO>().Get(Current.Inspectorate_Id, InnOptionId).ValueData;
                Model.PayeeKpp = GetDAO<OptionDAO>().Get(Current.Inspectorate_Id, KppOptionId).ValueData;
                // The short name option fills both payee name fields.
                Model.PayeeName = Model.PayeeNamePaymentParameter = GetDAO<OptionDAO>().Get(Current.Inspectorate_Id, ShortNameOptionId).ValueData;
                Model.PaymentKind = (byte)3;
                Model.RevisionDate = DateTime.Now;
            }            
        }

        public RangeListCollectionView OkatoCollection { get; set; }
        public RangeListCollectionView KbkCollection { get; set; }
        public List<PaymentKind> PaymentKindCollection { get; set; }
        public List<AccountKind> AccountKindCollection { get; set; }

        /// <summary>
        /// Either BIK or SWIFT alone, or neither, passes this check. Only both set together are
        /// rejected.
        /// </summary>
        protected override bool IsValidate()
        {
            if (!string.IsNullOrWhiteSpace(Model.PayeeBankBik) && !string.IsNullOrWhiteSpace(Model.PayeeBankSwift))
            {
                _view.ShowMessage("Ошибка заполнения данных." + Environment.NewLine + " Необходимо заполнить только либо SWIFT, либо БИК банка", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            return base.IsValidate();
        }
        
    }

    /// <summary>
    /// Id and name pairs that fill the payment-kind list.
    /// </summary>
    public class PaymentKind
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Id and name pairs that fill the account-kind list.
    /// </summary>
    public class AccountKind
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

}
