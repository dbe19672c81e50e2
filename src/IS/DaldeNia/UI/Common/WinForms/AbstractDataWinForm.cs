using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;

namespace IS.DaldeNia.UI.Common.WinForms
{
    /// <summary>
    /// Базовая форма списка записей T. View - окно MDI; Read - модальный просмотр; ModalView, Select
    /// и SelectedList - модальный выбор: «Выбрать» (или двойной щелчок) передаёт выбранные записи.
    /// </summary>
    public class AbstractDataWinForm<T> : AbstractWinForm, IExecutableDataForm<T>, IDataView<T>
    {
        private IAbstractDataViewModel<T> _viewModel;
        private DataFormExecuteType _executeType;
        private readonly List<DataGridControl> _grids = new List<DataGridControl>();

        /// <summary>Модель представления, с которой открыта форма.</summary>
        public IAbstractDataViewModel<T> DataViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>Форма изменения записи списка; у списка без неё - null.</summary>
        public virtual IExecutableForm<T> EditForm
        {
            get { return null; }
        }

        public virtual void Execute(DataFormExecuteType executeType = DataFormExecuteType.Select, AfterExecuteAction<T> afterExecuteAction = null, params object[] properties)
        {
            _executeType = executeType;
            // A null properties array becomes an empty one, so overrides can read its Length
            // without a null check.
            _viewModel = CreateDataViewModel(executeType, properties ?? new object[0]);
            BindViewModel(_viewModel);
            if (executeType == DataFormExecuteType.View)
            {
                var main = MdiManager.MainForm;
                // The form becomes an MDI child only of a visible MDI container; otherwise it
                // opens as a separate window.
                if (main != null && main.IsMdiContainer && main.Visible)
                    MdiParent = main;
                // In View mode the action runs when the window closes, with the record current at
                // that moment, and the model is disposed there.
                FormClosed += (sender, e) => Finish(afterExecuteAction, new[] { _viewModel.SelectedItem });
                Show();
                return;
            }
            // Read is modal but has no select buttons; its dialog result is ignored and the action
            // always gets the current record.
            var selecting = executeType != DataFormExecuteType.Read;
            // Must follow BindViewModel, because AddSelectButtons hooks the grids that
            // BindViewModel collects into _grids.
            if (selecting)
                AddSelectButtons();
            var owner = CommonStatic.MainForm;
            // The main form becomes the owner only if it is visible and is not this form itself.
            var result = owner != null && owner.Visible && owner != this ? ShowDialog(owner) : ShowDialog();
            // Cancel disposes the model without calling the action.
            if (!selecting || result == DialogResult.OK)
                Finish(afterExecuteAction, selecting ? GetSelectedItems() : new[] { _viewModel.SelectedItem });
            else
                _viewModel.Dispose();
        }

        /// <summary>Создаёт модель представления; переопределяется каждой формой.</summary>
        protected virtual IAbstractDataViewModel<T> CreateDataViewModel(DataFormExecuteType executeType, object[] properties)
        {
            throw new NotSupportedException("Форма " + GetType().Name + " не создаёт модель представления.");
        }

        /// <summary>Выбранные записи: текущая, а для SelectedList - отмеченные (IsChecked), если есть.</summary>
        protected virtual IEnumerable<T> GetSelectedItems()
        {
            var checkedItems = new List<T>();
            var isChecked = typeof(T).GetProperty("IsChecked");
            // IsChecked is found by reflection; a type without it always falls back to the current
            // record.
            if (_executeType == DataFormExecuteType.SelectedList && isChecked != null)
            {
                foreach (T item in _viewModel.DataCollection.SourceCollection)
                    if (Equals(isChecked.GetValue(item, null), true))
                        checkedItems.Add(item);
            }
            // If nothing is checked, the current record is returned; the result is empty when
            // there is no current record either.
            if (checkedItems.Count == 0 && _viewModel.SelectedItem != null)
                checkedItems.Add(_viewModel.SelectedItem);
            return checkedItems;
        }

        private void Finish(AfterExecuteAction<T> afterExecuteAction, IEnumerable<T> items)
        {
            try
            {
                if (afterExecuteAction != null)
                    foreach (var item in items)
                        afterExecuteAction(item);
            }
            finally
            {
                // The model is disposed even when the action throws.
                _viewModel.Dispose();
            }
        }

        /// <summary>Источники данных с типом модели получают её; таблицы и панели команд - тоже.</summary>
        private void BindViewModel(IAbstractDataViewModel<T> viewModel)
        {
            // DeclaredOnly returns only each level's own fields, so the loop climbs from the
            // concrete form up to AbstractWinForm, excluding it.
            for (var type = GetType(); type != null && type != typeof(AbstractWinForm); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(this);
                    var bindingSource = value as BindingSource;
                    var grid = value as DataGridControl;
                    var bars = value as DataBarManager;
                    // Only a BindingSource whose design-time DataSource is a Type that the model
                    // is an instance of gets the model.
                    if (bindingSource != null && bindingSource.DataSource is Type && ((Type)bindingSource.DataSource).IsInstanceOfType(viewModel))
                        bindingSource.DataSource = viewModel;
                    else if (grid != null)
                    {
                        _grids.Add(grid);
                        // A grid that already has a model keeps it.
                        if (grid.ViewModel == null)
                            grid.ViewModel = viewModel;
                    }
                    else if (bars != null && bars.ViewModel == null)
                        bars.ViewModel = viewModel;
                }
            }
        }

        /// <summary>Кнопки выбора внизу формы; двойной щелчок по строке тоже выбирает.</summary>
        private void AddSelectButtons()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Size = new Size(ClientSize.Width, 34), Name = "selectButtonsPanel" };
            var select = new SimpleButton { Name = "btnSelect", Text = "Выбрать", Size = new Size(80, 22), DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Name = "btnCancelSelect", Text = "Отмена", Size = new Size(80, 22), DialogResult = DialogResult.Cancel };
            select.Anchor = cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Buttons are 80 wide with a 6 px gap: at width 564, Cancel is at x 472 and Select at
            // x 386.
            cancel.Location = new Point(ClientSize.Width - 92, 6);
            select.Location = new Point(ClientSize.Width - 178, 6);
            panel.Controls.Add(select);
            panel.Controls.Add(cancel);
            Controls.Add(panel);
            AcceptButton = select;
            CancelButton = cancel;
            foreach (var grid in _grids)
                grid.RowDoubleClick += (sender, e) => { DialogResult = DialogResult.OK; };
        }
    }
}
