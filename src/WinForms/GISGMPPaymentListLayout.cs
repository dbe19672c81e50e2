/*
 * Builds the parts shared by a person's GIS GMP payment lists: the grid columns and the filter
 * panel above them, bound to a view model through a BindingSource the caller supplies. Columns
 * leaves only the IsChecked column editable. FilterPanel binds two date editors and the
 * inspectorate lookup by member name with immediate write-back, and wires the caller's handlers to
 * its two buttons. FollowInspectorate copies the view model's inspectorate into the lookup
 * whenever the view model itself changes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using IS.DaldeNia.UI.Common.WinControls;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    /// <summary>
    /// Общее у списков платежей ГИС ГМП лица (платежи владельца, подбор платежей): панель отборов
    /// по свойствам их моделей представления и столбцы таблицы.
    /// </summary>
    internal static class GISGMPPaymentListLayout
    {
        /// <summary>Столбцы платежа; менять можно только отметку (IsChecked).</summary>
        public static GridColumn[] Columns()
        {
            // Returns new column objects on every call, so each list gets its own instances.
            // VisibleIndex runs 0 to 10 in array order.
            return new[] {
                Column("Отметка", "IsChecked", 0, 55),
                Column("УИП", "PaymentTypePaymentIdentificationDataTypeSystemIdentifier", 1, 170),
                Column("УИН", "PaymentTypeSupplierBillID", 2, 170),
                Column("Дата платежа", "PaymentTypePaymentDate", 3, 90),
                Column("Сумма, руб.", "Money", 4, 80),
                Column("Назначение платежа", "PaymentTypeNarrative", 5, 200),
                Column("Идентификатор плательщика", "PaymentTypePayerIdentifier", 6, 170),
                Column("Плательщик", "PersonName", 7, 160),
                Column("КБК", "KBK", 8, 150),
                Column("ОКТМО", "OKATO", 9, 80),
                Column("Квитирование", "QuittanceStatusTextNew", 10, 150)};
        }

        /// <summary>
        /// Панель отборов: период (StartDatePayment, EndDatePayment), инспекция (InspectoratePayment,
        /// список - lookUp), кнопки «Все инспекции» и «Обновить»; ниже - подпись label.
        /// </summary>
        public static Panel FilterPanel(BindingSource source, DataLookUpEdit lookUp, EventHandler allClick, EventHandler refreshClick, LabelControl label)
        {
            var panel = new Panel { Dock = DockStyle.Top, Name = "pnlFilter", Size = new Size(900, 58), TabIndex = 1 };
            panel.Controls.Add(new LabelControl { Location = new Point(8, 9), Text = "Период с" });
            Editor(panel, new DateEdit(), source, "StartDatePayment", 62, 100);
            panel.Controls.Add(new LabelControl { Location = new Point(168, 9), Text = "по" });
            Editor(panel, new DateEdit(), source, "EndDatePayment", 188, 100);
            panel.Controls.Add(new LabelControl { Location = new Point(300, 9), Text = "Инспекция" });
            // The lookup shows each item's Name. With no value selected it shows the same text as
            // the button beside it.
            lookUp.Properties.DisplayMember = "Name";
            lookUp.Properties.NullText = "Все инспекции";
            Editor(panel, lookUp, source, "InspectoratePayment", 362, 240);
            var all = new SimpleButton { Name = "btnAllInspectoratePayment", Text = "Все инспекции", Location = new Point(608, 5), Size = new Size(100, 23) };
            // Both buttons only forward to the caller's handlers; the panel itself never changes
            // the filter.
            all.Click += allClick;
            var refresh = new SimpleButton { Name = "btnRefreshPayment", Text = "Обновить", Location = new Point(714, 5), Size = new Size(90, 23) };
            refresh.Click += refreshClick;
            // Editors sit on the row at y 6; the caller's label goes on a second row at y 35,
            // inside the 58 pixel panel.
            label.Location = new Point(8, 35);
            panel.Controls.AddRange(new Control[] { all, refresh, label });
            return panel;
        }

        /// <summary>
        /// Показывает в lookUp инспекцию модели представления, когда её меняет модель («Все
        /// инспекции»): источник привязки на Mono не передаёт это изменение (и прочёл бы null
        /// как DBNull).
        /// </summary>
        public static void FollowInspectorate(INotifyPropertyChanged viewModel, DataLookUpEdit lookUp, Func<object> inspectorate)
        {
            // The handler is never removed here, and it calls inspectorate on each matching
            // change. The lookup therefore shows whatever the delegate returns at that moment,
            // null included.
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "InspectoratePayment")
                    lookUp.EditValue = inspectorate();
            };
        }

        private static GridColumn Column(string caption, string fieldName, int index, int width)
        {
            // Only "IsChecked" is editable. AllowEdit and ReadOnly are always set to opposite
            // values, so the two options never disagree.
            var editable = fieldName == "IsChecked";
            // The name becomes "col" plus the field name, e.g. "colMoney".
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName, Visible = true, VisibleIndex = index, Width = width };
            column.OptionsColumn.AllowEdit = editable;
            column.OptionsColumn.ReadOnly = !editable;
            return column;
        }

        private static void Editor(Panel panel, BaseEdit edit, BindingSource source, string member, int x, int width)
        {
            // Editor names come out as "ed" plus the member, e.g. "edStartDatePayment".
            edit.Name = "ed" + member;
            edit.Location = new Point(x, 6);
            edit.Size = new Size(width, 20);
            // With OnPropertyChanged, each change of EditValue is written to source at once, not
            // on validation.
            edit.DataBindings.Add(new Binding("EditValue", source, member, true, DataSourceUpdateMode.OnPropertyChanged));
            panel.Controls.Add(edit);
        }
    }
}
