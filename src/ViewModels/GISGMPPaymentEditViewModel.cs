/*
 * Shows or edits one GIS GMP payment while keeping the full GISGMPPayment domain object next to
 * the view row. The object is loaded in the constructor and again in ReloadAndFill. PrintPayment
 * prints it, and Save validates, saves and reports the payment Id through the finish event.
 */
using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.GISGMP;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common;
using IS.DaldeNia.UI.Common.ViewModels;

using System.Windows;
using System.Windows.Input;
using IS.DaldeNia.BLL.GISGMP;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.UI.GISGMP.ViewModels
{
    /// <summary>
    /// Модель представления для одного элемента данных.
    /// </summary>
    internal class GISGMPPaymentEditViewModel : AbstractEditViewModel<GISGMPPaymentView, GISGMPPaymentViewDAO, IEditView>
    {
        #region Constructors and Destructor

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="executeType">Тип действия формы.</param>
        /// <param name="item">Домен.</param>
        /// <param name="view">Представление.</param>
        public GISGMPPaymentEditViewModel(ExecuteType executeType, GISGMPPaymentView item, IEditView view)
            : base(executeType, item, view)
        {
            // Loaded by the row's Id. A null item throws here.
            GISGMPPaymentModel = GetDAO<GISGMPPaymentDAO>().GetById(item.Id);
        }

        #endregion

        #region Public  properties

        public GISGMPPayment GISGMPPaymentModel { get; set; }

        public ICommand PrintPaymentCommand
        {
            get
            {
                // A new RelayCommand is built on every read of the property.
                return new RelayCommand(PrintPayment);
            }
        }

        public void PrintPayment()
        {

            try
            {
                // When Model is set, the payment is read again by Model.Id. Otherwise the cached
                // GISGMPPaymentModel is printed. The template type comes from client options.
                GISGMPPrintManager.PrintGISGMPPayment(Model != null ? GetDAO<GISGMPPaymentDAO>().GetById(Model.Id) : GISGMPPaymentModel, ClientOptionManager.TemplatesType);
            }
            catch (Exception ex)
            {
                // Any print failure becomes a warning message and is not rethrown.
                _view.ShowMessage("Ошибка печати." + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion

        #region Interface implementations

        
        protected override void ReloadAndFill(GISGMPPaymentView item)
        {
            // A row or payment that is no longer stored stops the load with this message.
            GISGMPPaymentModel = item == null ? null : GetDAO<GISGMPPaymentDAO>().GetById(item.Id);
            if (GISGMPPaymentModel == null)
                throw new ApplicationException("На сервере не найдена запрошенная запись.");

            // In Update mode, Model is replaced by a view that carries only the payment Id.
            if (_executeType == ExecuteType.Update)
            {
                Model = new GISGMPPaymentView { Id = GISGMPPaymentModel.Id };
                
            }

        }

        /// <summary>
        /// Returns true only when validation passes and SaveChanges throws no ApplicationException.
        /// Other exceptions propagate. With exit set, the finish event carries the payment Id, or 0
        /// when no payment is loaded.
        /// </summary>
        protected override bool Save(bool exit)
        {
            if (IsValidate())
            {
                try
                {
                    SaveChanges();
                    if (exit)
                        RaiseExecutionFinishedEvent(new GISGMPPaymentView{Id = GISGMPPaymentModel != null? GISGMPPaymentModel.Id: 0});

                    return true;
                }
                catch (ApplicationException e)
                {
                    _view.ShowMessage("Невозможно сохранить запись: " + ExceptionHelper.GetFullMessage(e),
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            return false;
        }

        #endregion
    }
}
