/*
 * QRCodeDAO creates new QR codes attached to the unit of work, so they are added with its next
 * save. QRCodeCategoryDAO adds nothing to the base AbstractDAO.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.Payment
{
    public class QRCodeDAO : AbstractDAO<QRCode>
    {
        public QRCodeDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>Новый QR-код; добавляется в базу при сохранении.</summary>
        public QRCode Create()
        {
            return UnitOfWork.Attach(new QRCode());
        }
    }

    public class QRCodeCategoryDAO : AbstractDAO<QRCodeCategory>
    {
        public QRCodeCategoryDAO(UnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
