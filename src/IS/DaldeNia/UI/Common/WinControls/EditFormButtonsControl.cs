using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using DevExpress.XtraEditors;
using IS.DaldeNia.UI.Common.ViewModels;

namespace IS.DaldeNia.UI.Common.WinControls
{
    /// <summary>
    /// The ОК and Отмена buttons at the bottom of an edit form, right-aligned. The form subscribes
    /// to their Click events, or gives the control a view model whose OK and Cancel commands the
    /// buttons then run.
    /// </summary>
    public class EditFormButtonsControl : UserControl
    {
        public SimpleButton btnOk;
        public SimpleButton btnCancel;
        private object viewModel;
        private IAbstractEditViewModel editViewModel;
        private ICommand okCommand;

        public EditFormButtonsControl()
        {
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            btnOk.Name = "btnOk";
            btnOk.Text = "ОК";
            btnOk.Size = new Size(80, 22);
            btnOk.TabIndex = 0;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Отмена";
            btnCancel.Size = new Size(80, 22);
            btnCancel.TabIndex = 1;

            Name = "EditFormButtonsControl";
            Size = new Size(400, 36);
            PlaceButtons();
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            ResumeLayout(false);

            btnOk.Click += OnOkClick;
            btnCancel.Click += OnCancelClick;
        }

        /// <summary>
        /// The view model the buttons work for (an IAbstractEditViewModel): ОК runs its OkCommand
        /// and is enabled while the command can execute, Отмена runs its CancelCommand. Without one
        /// the buttons only raise their Click events.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ViewModel
        {
            get { return viewModel; }
            set
            {
                if (ReferenceEquals(viewModel, value))
                    return;

                var notifying = viewModel as INotifyPropertyChanged;
                if (notifying != null)
                    notifying.PropertyChanged -= OnViewModelPropertyChanged;
                if (okCommand != null)
                    okCommand.CanExecuteChanged -= OnOkCanExecuteChanged;

                viewModel = value;
                editViewModel = value as IAbstractEditViewModel;
                okCommand = editViewModel != null ? editViewModel.OkCommand : null;

                notifying = viewModel as INotifyPropertyChanged;
                if (notifying != null)
                    notifying.PropertyChanged += OnViewModelPropertyChanged;
                if (okCommand != null)
                    okCommand.CanExecuteChanged += OnOkCanExecuteChanged;
                UpdateOkEnabled();
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            PlaceButtons();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (editViewModel == null)
                return;
            WritePendingValue();
            // The command is read at each click: a view model may hand out a new one each time.
            var command = editViewModel.OkCommand;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        /// <summary>
        /// The focused editor writes its value to the model, as it does when focus leaves it: a
        /// click that does not take the focus (PerformClick, a shortcut) would otherwise save
        /// without the last edit. Mono does not implement ContainerControl.Validate.
        /// </summary>
        private void WritePendingValue()
        {
            var form = FindForm();
            if (form == null)
                return;
            Control active = form;
            while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
                active = ((ContainerControl)active).ActiveControl;
            // An editor may be a container of its own inner text box, so the bindings of every
            // control from the focused one up to the form are written.
            for (var control = active; control != null && control != form; control = control.Parent)
            {
                foreach (Binding binding in control.DataBindings)
                    binding.WriteValue();
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (editViewModel == null)
                return;
            var command = editViewModel.CancelCommand;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        private void OnOkCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateOkEnabled();
        }

        /// <summary>Any change of the view model may change whether OK can run, so it is asked again.</summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateOkEnabled();
        }

        private void UpdateOkEnabled()
        {
            if (editViewModel == null)
                return;
            var command = editViewModel.OkCommand;
            btnOk.Enabled = command != null && command.CanExecute(null);
        }

        /// <summary>Keeps the buttons at the right edge, vertically centred.</summary>
        private void PlaceButtons()
        {
            if (btnOk == null || btnCancel == null)
                return;
            var top = (ClientSize.Height - btnCancel.Height) / 2;
            btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 12, top);
            btnOk.Location = new Point(btnCancel.Left - btnOk.Width - 6, top);
        }
    }
}
