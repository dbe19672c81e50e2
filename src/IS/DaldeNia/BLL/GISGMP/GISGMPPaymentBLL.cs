using System.Collections.Generic;
using System.Linq;
using IS.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.GISGMP
{
    /// <summary>Загрузка платежей из ГИС ГМП в ручном режиме с записью итога в журнал импорта.</summary>
    public class GISGMPPaymentBLL
    {
        private readonly UnitOfWork _unitOfWork;

        public GISGMPPaymentBLL(UserRights userRights, UnitOfWork unitOfWork, RegionOptionDAO regionOptionDAO)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>Загружает платёж по УИП.</summary>
        public ResultSave LoadGISGMPPaymentByPayment(long importDataId, string paymentId)
        {
            if (string.IsNullOrWhiteSpace(paymentId))
                return new ResultSave { Message = "Не указан УИП." };
            return Load(importDataId, "ГИС ГМП Платежи(УИП)", "PaymentId", paymentId.Trim());
        }

        /// <summary>Загружает платежи плательщика по документу, удостоверяющему личность.</summary>
        public ResultSave LoadGISGMPPaymentByIdentityDocument(long importDataId, string documentNumber, string documentTypeCode)
        {
            string gisGmpCode;
            var number = new string((documentNumber ?? "").Where(char.IsLetterOrDigit).ToArray());
            if (number.Length == 0)
                return new ResultSave { Message = "Не указан номер документа." };
            if (!GISGMPHelper.GisGmpDocumentCodeByIdentityDocCode.TryGetValue(int.Parse(documentTypeCode), out gisGmpCode))
                return new ResultSave { Message = "Вид документа не используется в ГИС ГМП." };
            // Идентификатор физического лица: 1, код документа, номер (20 знаков), код страны.
            return Load(importDataId, "ГИС ГМП Платежи(ДУЛ)", "PayerIdentifier", "1" + gisGmpCode + number.PadLeft(20, '0') + "643");
        }

        private ResultSave Load(long importDataId, string kind, string filter, string value)
        {
            List<GISGMPCharge> charges;
            List<GISGMPQuittance> quittances;
            List<GISGMPPayment> payments;
            int countNew;
            var note = new GISGMPPaymentDAO(_unitOfWork).LoadFromGisGmp(kind, SMEVAgent.Request("ExportPayments", SMEVAgent.Attribute(filter, value)),
                importDataId, true, out charges, out quittances, out payments, out countNew);
            var importData = new AbstractDAO<ImportData>(_unitOfWork).GetById(importDataId);
            importData.Note = note;
            _unitOfWork.SaveChanges();
            return new ResultSave { IsSaved = true, ItemId = importDataId };
        }
    }
}
