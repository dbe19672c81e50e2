/*
 * Backs a form that requests payments by identity document. It lists the document types whose code
 * has a match in the helper's mapping, except code 28, and starts on the type whose Id is
 * IdentityDocumentTypeConsts.PassportRF. Changing the type code reloads the number mask.
 * SendRequest creates and saves an import record, then passes its id, the number and the type code
 * to the payment loader in the same unit of work, and returns the import record's Note. A failed
 * save at either step throws with the result message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.BLL.NSI;
using IS.DaldeNia.BLL.NSI.ParamCreate;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.GISGMP.Views;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
	/// <summary>Загрузка начислений ГИС ГМП. ViewModel для LoadPaymentOnIdentityDocumentView.</summary>
	public class LoadPaymentOnIdentityDocumentViewModel : AbstractViewModel
	{
		private ILoadPaymentOnIdentityDocumentView view;
		private int identityDocumentTypeCode;
		/// <summary>Список кодов типов ДУЛ, используемых в ГИС ГМП с сопоставлением кодов.</summary>
		private readonly List<int> identityDocumentTypeUsedCodeCollection =
			IS.Core.Data.GISGMPHelper.GisGmpDocumentCodeByIdentityDocCode.Keys
				.Where(x => x != 28).ToList();

		public LoadPaymentOnIdentityDocumentViewModel(ILoadPaymentOnIdentityDocumentView view)
		{
			this.view = view;
			IdentityDocumentTypeCollection = GetDAO<IdentityDocumentTypeDAO>().GetAll().Where(x => identityDocumentTypeUsedCodeCollection.Exists(c => c == x.Code)).ToList();
			// Single throws if the PassportRF type is not in the filtered list, and .Value throws
			// on a null Code. The field starts at 0, so a nonzero code here runs RefreshRegexMask,
			// which calls view; that is why view is assigned first.
			IdentityDocumentTypeCode = IdentityDocumentTypeCollection.Single(x => x.Id == IdentityDocumentTypeConsts.PassportRF).Code.Value;
		}

		/// <summary>Коллекция видов ДУЛ.</summary>
		public List<IdentityDocumentType> IdentityDocumentTypeCollection { get; private set; }
		/// <summary>Код вида ДУЛ.</summary>
		public int IdentityDocumentTypeCode
		{
			get { return identityDocumentTypeCode; }
			set
			{
				// Setting the same code again does nothing, so the current mask and entered number
				// are kept.
				if (value != identityDocumentTypeCode)
				{
					identityDocumentTypeCode = value;
					RefreshRegexMask(value);
				}
			}
		}
		/// <summary>Номер ДУЛ.</summary>
		public string IdentityDocumentNumber { get; set; }
		/// <summary>Регулярное выражение для номера ДУЛ.</summary>
		public string RegexMask { get; private set; }
		/// <summary>Уникальный индификатор плательщика (УИП).</summary>
		public string UniquePayerIdentifier { get; private set; }

		private void RefreshRegexMask(int code)
		{
			// SingleOrDefault yields null for a code not in the collection, and reading Mask then
			// throws.
			RegexMask = IdentityDocumentTypeCollection.SingleOrDefault(x => x.Code == code).Mask;
			// The number is cleared because one typed for the old type may not fit the new mask.
			IdentityDocumentNumber = null;
			OnPropertyChanged(IdentityDocumentNumber);
			view.RefreshRegexMask();
		}

		public string SendRequest()
		{
			using (UnitOfWork uow = new UnitOfWork(false))
			{
				ImportDataBLL importDataBLL = new ImportDataBLL(Current.UserRights, uow);
				ImportDataParamCreate paramCreate = new ImportDataParamCreate { Type = "LoadGISGMPPaymentByIdentityDocument" };
				ImportData importData = importDataBLL.CreateItem(paramCreate);
				// Saves the new import record with an empty query and a default validator; its
				// ItemId is handed to the loader below.
				ResultSave result = importDataBLL.SaveWithPrepareItem(importData, ExecuteType.Create, new QueryParamDeserialize(""),
					new BaseParamValidate());
				if (!result.IsSaved)
				{
					throw new Exception(result.Message);
				}
				// The type code is sent as a decimal string, so code 21 becomes "21". The ItemId
				// in the loader's result is then used to reread the import record.
				result = new GISGMPPaymentBLL(Current.UserRights, uow, GetDAO<RegionOptionDAO>()).LoadGISGMPPaymentByIdentityDocument(
					(long)result.ItemId, IdentityDocumentNumber, identityDocumentTypeCode.ToString());
				if (!result.IsSaved)
				{
					throw new Exception(result.Message);
				}
				importData = importDataBLL.GetImportData((long)result.ItemId);
				// The Note of the reread import record is the text returned to the caller.
				return importData.Note;
			}
		}
	}
}
