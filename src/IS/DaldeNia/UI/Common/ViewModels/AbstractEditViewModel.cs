using System;
using System.Windows;
using System.Windows.Input;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.UI.Common.ViewModels
{
    /// <summary>
    /// Базовая модель представления формы редактирования записи TModel, читаемой и сохраняемой
    /// через TDAO на своей единице работы.
    /// </summary>
    /// <typeparam name="TModel">Запись (сущность или представление).</typeparam>
    /// <typeparam name="TDAO">DAO записи.</typeparam>
    /// <typeparam name="TView">Представление (форма).</typeparam>
    public class AbstractEditViewModel<TModel, TDAO, TView> : AbstractViewModel, IAbstractEditViewModel<TModel>
        where TModel : DomainObject, new()
        where TDAO : AbstractDAO<TModel>
        where TView : IEditView
    {
        /// <summary>Представление, в котором показываются сообщения.</summary>
        protected TView _view;

        /// <summary>Режим открытия записи.</summary>
        protected ExecuteType _executeType;

        private TModel _model;
        private TDAO _client;
        private bool _allowPrint;
        private RelayCommand _okCommand;
        private RelayCommand _cancelCommand;

        /// <summary>Модель без записи (запись и представление задаёт наследник).</summary>
        protected AbstractEditViewModel()
        {
            _executeType = ExecuteType.Create;
        }

        /// <summary>
        /// Открывает запись в режиме executeType. Новая запись без item создаётся и будет добавлена
        /// при сохранении; в остальных случаях запись читается через ReloadAndFill(item).
        /// </summary>
        protected AbstractEditViewModel(ExecuteType executeType, TModel item, TView view)
        {
            _executeType = executeType;
            _view = view;
            if (item == null && !IsReloadMode(executeType, null))
            {
                Model = AttachNew(new TModel());
            }
            else
            {
                ReloadAndFill(item);
            }
        }

        /// <summary>Запись сохранена, форму можно закрыть.</summary>
        public event AfterExecuteAction<TModel> ExecutionFinished;

        /// <summary>Работа с формой отменена.</summary>
        public event EventHandler ExecutionCancelled;

        /// <summary>Редактируемая запись.</summary>
        public TModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
                OnPropertyChanged("Model");
            }
        }

        /// <summary>Запись открыта только для просмотра.</summary>
        public bool IsReadOnly
        {
            get { return _executeType == ExecuteType.View || _executeType == ExecuteType.Show; }
        }

        /// <summary>Разрешена ли печать.</summary>
        public bool AllowPrint
        {
            get { return _allowPrint; }
            set
            {
                _allowPrint = value;
                OnPropertyChanged("AllowPrint");
            }
        }

        /// <summary>Сохранить и закрыть; недоступна в режиме просмотра.</summary>
        public virtual ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new RelayCommand(SaveAndExit, () => !IsReadOnly)); }
        }

        /// <summary>Закрыть без сохранения.</summary>
        public virtual ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel)); }
        }

        /// <summary>Единица работы модели (та же, на которой работают GetDAO и Client).</summary>
        protected UnitOfWork _context
        {
            get { return UnitOfWork; }
        }

        /// <summary>DAO записи на единице работы модели.</summary>
        protected TDAO Client
        {
            get { return _client ?? (_client = GetDAO<TDAO>()); }
        }

        /// <summary>Проверка записи перед сохранением.</summary>
        protected virtual bool IsValidate()
        {
            return true;
        }

        /// <summary>Проверяет и сохраняет запись; при exit сообщает о завершении формы.</summary>
        protected virtual bool Save(bool exit)
        {
            if (!IsValidate())
            {
                return false;
            }
            try
            {
                SaveChanges();
            }
            catch (Exception ex)
            {
                ShowMessage("Невозможно сохранить запись: " + ExceptionHelper.GetFullMessage(ex), MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            if (exit)
            {
                Finish(Model);
            }
            return true;
        }

        /// <summary>Сохранить и закрыть (команда ОК).</summary>
        protected virtual void SaveAndExit()
        {
            if (!IsReadOnly)
            {
                Save(true);
            }
        }

        /// <summary>Закрыть без сохранения (команда Отмена).</summary>
        protected virtual void Cancel()
        {
            var handler = ExecutionCancelled;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Записывает изменения единицы работы и фиксирует их.</summary>
        protected void SaveChanges()
        {
            _context.SaveChanges();
        }

        /// <summary>
        /// Заполняет Model по item: в режимах просмотра и изменения запись перечитывается по Id,
        /// иначе берётся сама item (новая добавляется при сохранении).
        /// </summary>
        protected virtual void ReloadAndFill(TModel item)
        {
            if (item == null)
            {
                Model = null;
            }
            else if (IsReloadMode(_executeType, item))
            {
                Model = Client.GetById(item.Id);
            }
            else
            {
                Model = item.Id == 0 ? AttachNew(item) : item;
            }
        }

        /// <summary>Сообщает форме, что работа завершена, с сохранённой записью.</summary>
        protected void RaiseExecutionFinishedEvent(TModel item)
        {
            var handler = ExecutionFinished;
            if (handler != null)
            {
                handler(item);
            }
        }

        /// <summary>То же, что RaiseExecutionFinishedEvent.</summary>
        protected void Finish(TModel item)
        {
            RaiseExecutionFinishedEvent(item);
        }

        private MessageBoxResult ShowMessage(string text, MessageBoxButton button, MessageBoxImage image)
        {
            if (_view != null)
            {
                return _view.ShowMessage(text, button, image);
            }
            return MdiManager.ShowMessage(text, "Внимание", button, image);
        }

        /// <summary>
        /// View and Update read the stored record; so does any other mode but Create that is given
        /// a stored record (one with an Id). Other modes start from a new record.
        /// </summary>
        private static bool IsReloadMode(ExecuteType executeType, TModel item)
        {
            if (executeType == ExecuteType.View || executeType == ExecuteType.Show || executeType == ExecuteType.Update)
            {
                return true;
            }
            return executeType != ExecuteType.Create && item != null && item.Id != 0;
        }

        /// <summary>
        /// A new record is attached to the unit of work, which inserts it at SaveChanges; records
        /// of database views are only created, as they cannot be inserted.
        /// </summary>
        private TModel AttachNew(TModel item)
        {
            var type = _context.Scalar("SELECT type FROM sqlite_master WHERE name = @name", new { name = typeof(TModel).Name }) as string;
            return type == "table" ? _context.Attach(item) : item;
        }
    }
}
