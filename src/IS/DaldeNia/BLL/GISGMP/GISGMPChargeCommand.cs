using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.GISGMP
{
    /// <summary>
    /// Подготовка начисления к повторной отправке и к аннулированию: проверки и изменения
    /// начисления в базе (в своей единице работы). Саму отправку делает SMEVAgent.AddCharge.
    /// </summary>
    public class GISGMPChargeCommand
    {
        /// <summary>
        /// Можно ли отправить начисление id заново: оно есть, у него есть УИН и всё, что нужно
        /// ГИС ГМП. Снимает с него прежнюю ошибку и пакет ожидающего ответа. false - errors
        /// говорит, почему нельзя.
        /// </summary>
        public bool ReSendCharge(long id, out string errors)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var charge = new GISGMPChargeDAO(unitOfWork).GetById(id);
                var problems = Check(charge);
                if (problems.Count > 0)
                {
                    errors = string.Join(System.Environment.NewLine, problems);
                    return false;
                }
                charge.ErrorText = null;
                charge.PackageId = null;
                unitOfWork.SaveChanges();
                errors = null;
                return true;
            }
        }

        /// <summary>
        /// Готовит аннулирование начисления id: отмечает его аннулированным (статус изменения 3) и
        /// неотправленным по текущей версии ГИС ГМП, фиксирует. false - errors говорит, почему
        /// нельзя: начисления нет, ГИС ГМП его ещё не принимала или оно уже аннулировано.
        /// </summary>
        public bool GISGMPChargeCancellation(long id, out string errors)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var charge = new GISGMPChargeDAO(unitOfWork).GetById(id);
                if (charge == null)
                {
                    errors = "Начисление не найдено.";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(charge.BillSupplierBillID) || (!charge.IsSended && (charge.ChangeStatus ?? "1") == "1"))
                {
                    errors = "Начисление не отправлено в ГИС ГМП: аннулировать нечего. Его можно удалить.";
                    return false;
                }
                if (charge.ChangeStatus == "3" && charge.IsSended)
                {
                    errors = "Начисление " + charge.BillSupplierBillID + " уже аннулировано.";
                    return false;
                }
                charge.ChangeStatus = "3";
                charge.IsSended = false;
                charge.BillVersion = Current.VersionGISGMP ?? charge.BillVersion;
                charge.ErrorText = null;
                charge.PackageId = null;
                unitOfWork.SaveChanges();
                errors = null;
                return true;
            }
        }

        /// <summary>Чего не хватает начислению для отправки в ГИС ГМП.</summary>
        private static List<string> Check(GISGMPCharge charge)
        {
            var problems = new List<string>();
            if (charge == null)
            {
                problems.Add("Начисление не найдено.");
                return problems;
            }
            if (string.IsNullOrWhiteSpace(charge.BillSupplierBillID))
                problems.Add("Не заполнен УИН начисления.");
            if (!charge.BillTotalAmount.HasValue || charge.BillTotalAmount.Value <= 0)
                problems.Add("Не заполнена сумма начисления.");
            if (string.IsNullOrWhiteSpace(charge.KBK))
                problems.Add("Не заполнен КБК.");
            if (string.IsNullOrWhiteSpace(charge.OKATO))
                problems.Add("Не заполнен ОКТМО.");
            if (string.IsNullOrWhiteSpace(charge.UnifiedPayerIdentifier))
                problems.Add("Не заполнен идентификатор плательщика.");
            return problems;
        }
    }
}
