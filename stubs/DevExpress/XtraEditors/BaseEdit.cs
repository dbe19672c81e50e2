// Stand-in for the DevExpress WinForms controls (editor base, DevExpress.XtraEditors), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: one WinForms control docked inside, an EditValue with EditValueChanged (so that
    /// a Binding on "EditValue" works both ways), and Properties holding the settings.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        private readonly Dictionary<Binding, BindingWatch> watches = new Dictionary<Binding, BindingWatch>();
        private object editValue;
        private Control innerControl;
        private int displayUpdates;

        protected BaseEdit()
        {
            // Tab and focus go to the inner control, not to this container.
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(100, 20);
            DataBindings.CollectionChanged += DataBindingsChanged;
        }

        public event EventHandler EditValueChanged;

        /// <summary>The value of the editor, as bound to the data.</summary>
        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                RefreshDisplay();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public RepositoryItem Properties
        {
            get { return PropertiesCore; }
        }

        public IStyleController StyleController { get; set; }

        protected abstract RepositoryItem PropertiesCore { get; }

        protected Control InnerControl
        {
            get { return innerControl; }
        }

        /// <summary>True while the inner control is being set from EditValue; its events are then
        /// not taken as the user's input.</summary>
        protected bool IsUpdatingDisplay
        {
            get { return displayUpdates > 0; }
        }

        /// <summary>Puts the inner control in, docked Fill, and hooks the Properties.</summary>
        protected void Initialize(Control inner)
        {
            innerControl = inner;
            inner.Dock = DockStyle.Fill;
            inner.Leave += InnerControlLeave;
            Controls.Add(inner);
            PropertiesCore.PropertiesChanged += delegate
            {
                ApplyPropertiesNow();
            };
            ApplyPropertiesNow();
        }

        /// <summary>Sets EditValue from what the user did in the inner control.</summary>
        protected void SetEditValueFromInput(object value)
        {
            if (IsUpdatingDisplay)
                return;
            EditValue = value;
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected abstract void UpdateDisplay();

        /// <summary>Puts the Properties in force on the inner control.</summary>
        protected virtual void ApplyProperties()
        {
            PropertiesCore.Appearance.ApplyTo(innerControl);
        }

        protected void RefreshDisplay()
        {
            if (innerControl == null)
                return;
            displayUpdates++;
            try
            {
                UpdateDisplay();
            }
            finally
            {
                displayUpdates--;
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            var handler = EditValueChanged;
            if (handler != null)
                handler(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var watch in watches.Values)
                    watch.Detach();
                watches.Clear();
            }
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (innerControl != null && innerControl.CanFocus)
                innerControl.Focus();
        }

        private void ApplyPropertiesNow()
        {
            if (innerControl == null || PropertiesCore.IsLoading)
                return;
            displayUpdates++;
            try
            {
                ApplyProperties();
                UpdateDisplay();
            }
            finally
            {
                displayUpdates--;
            }
        }

        /// <summary>
        /// Each binding of the editor is watched: a null value is written as null (not DBNull), and
        /// a change of the bound property in the source is read back into the editor even where
        /// the WinForms bindings do not do it themselves (Mono does not follow
        /// INotifyPropertyChanged through a BindingSource).
        /// </summary>
        private void DataBindingsChanged(object sender, CollectionChangeEventArgs e)
        {
            var binding = e.Element as Binding;
            if (e.Action == CollectionChangeAction.Refresh)
            {
                foreach (var watch in watches.Values)
                    watch.Detach();
                watches.Clear();
                foreach (Binding each in DataBindings)
                    Watch(each);
            }
            else if (e.Action == CollectionChangeAction.Add && binding != null)
            {
                Watch(binding);
            }
            else if (e.Action == CollectionChangeAction.Remove && binding != null && watches.ContainsKey(binding))
            {
                watches[binding].Detach();
                watches.Remove(binding);
            }
        }

        private void Watch(Binding binding)
        {
            if (watches.ContainsKey(binding))
                return;
            if (binding.PropertyName == "EditValue" && binding.DataSourceNullValue == DBNull.Value)
            {
                binding.DataSourceNullValue = null;
                // Mono's binding turns an empty value into DBNull whatever DataSourceNullValue says.
                binding.Parse += (sender, e) =>
                {
                    if (e.Value == DBNull.Value)
                        e.Value = null;
                };
            }
            var watch = new BindingWatch(binding);
            watches.Add(binding, watch);
            watch.Attach();
        }

        /// <summary>Reads a binding again when its source says the bound member changed.</summary>
        private sealed class BindingWatch
        {
            private readonly Binding binding;
            private readonly IBindingList list;
            private readonly INotifyPropertyChanged item;

            public BindingWatch(Binding binding)
            {
                this.binding = binding;
                list = binding.DataSource as IBindingList;
                if (list == null)
                    item = binding.DataSource as INotifyPropertyChanged;
            }

            public void Attach()
            {
                if (list != null)
                    list.ListChanged += ListChanged;
                else if (item != null)
                    item.PropertyChanged += PropertyChanged;
            }

            public void Detach()
            {
                if (list != null)
                    list.ListChanged -= ListChanged;
                else if (item != null)
                    item.PropertyChanged -= PropertyChanged;
            }

            private void ListChanged(object sender, ListChangedEventArgs e)
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                    Read(e.PropertyDescriptor == null ? null : e.PropertyDescriptor.Name);
            }

            private void PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                Read(e.PropertyName);
            }

            private void Read(string member)
            {
                var field = binding.BindingMemberInfo.BindingField;
                if (!binding.IsBinding || (!string.IsNullOrEmpty(member) && member != field))
                    return;
                var control = binding.Control;
                if (control != null && control.InvokeRequired)
                    control.BeginInvoke((MethodInvoker)binding.ReadValue);
                else
                    binding.ReadValue();
            }
        }

        /// <summary>
        /// Bindings that update the source on validation are written when the user leaves the
        /// inner control, as the focus never rests on this container. A value the bound property
        /// cannot take is not written: the editor shows the property's value again.
        /// </summary>
        private void InnerControlLeave(object sender, EventArgs e)
        {
            foreach (Binding binding in DataBindings)
            {
                if (binding.PropertyName == "EditValue"
                    && binding.DataSourceUpdateMode == DataSourceUpdateMode.OnValidation)
                {
                    try
                    {
                        binding.WriteValue();
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is ArgumentException || ex is FormatException || ex.InnerException is FormatException))
                            throw;
                        binding.ReadValue();
                    }
                }
            }
        }
    }
}
