/*
 * A WinForms edit dialog for one GISGMPServiceCatalog record. It shows the service fields in an
 * outer layout and the payee fields in a nested layout. InitializeComponent builds the controls
 * and binds each editor's EditValue to a property name through modelBindingSource. The binding
 * sources start typed to a class rather than an instance. When the base form calls
 * CreateEditViewModel, that method creates the view model and points the binding sources at its
 * data. The constructor must therefore run first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.UI.Common.ViewModels;
using IS.DaldeNia.UI.Common.WinControls;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.UI.GISGMP.ViewModels;

namespace IS.DaldeNia.UI.GISGMP.WinForms
{
    public class GISGMPServiceCatalogEditWinForm : FakeGISGMPServiceCatalogEditWinForm, IEditView
    {
        /// <summary>
        /// Holds the view model from the latest CreateEditViewModel call; it is null until that
        /// call.
        /// </summary>
        private GISGMPServiceCatalogEditViewModel viewModel;

        private IContainer components;
        private EditFormButtonsControl editFormButtonsControl1;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// All editors bind EditValue through this source, so swapping its DataSource rebinds every
        /// field at once.
        /// </summary>
        private BindingSource modelBindingSource;
        private BindingSource viewModelBindingSource;
        private BindingSource kbkBindingSource;
        /// <summary>
        /// Shared by two lookups, the outer OKTMO editor and the payee OKTMO editor; both store the
        /// selected row's Code.
        /// </summary>
        private BindingSource okatoBindingSource;
        private AutoCompleteEdit autoCompleteEdit3;
        private LayoutControlItem layoutControlItem1;
        private AutoCompleteEdit autoCompleteEdit2;
        private AutoCompleteEdit autoCompleteEdit1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private AutoCompleteEdit autoCompleteEdit6;
        private DataLookUpEdit dataLookUpEdit3;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem25;
        private LayoutControlItem layoutControlItem9;
        /// <summary>
        /// A nested layout that holds the payee editors and sits as one item of the outer layout.
        /// </summary>
        private LayoutControl layoutControl2;
        private LayoutControlGroup Root;
        private DataLookUpEdit dataLookUpEdit1;
        /// <summary>
        /// Bound to the model's IsActive property, shown under the caption "Активно".
        /// </summary>
        private CheckEdit ceQrCode;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private AutoCompleteEdit autoCompleteEdit7;
        private LayoutControlItem layoutControlItem13;
        private AutoCompleteEdit autoCompleteEdit16;
        private AutoCompleteEdit autoCompleteEdit15;
        private AutoCompleteEdit autoCompleteEdit14;
        private AutoCompleteEdit autoCompleteEdit13;
        private AutoCompleteEdit autoCompleteEdit12;
        private AutoCompleteEdit autoCompleteEdit10;
        private DataLookUpEdit dataLookUpEdit2;
        private AutoCompleteEdit autoCompleteEdit9;
        private AutoCompleteEdit autoCompleteEdit8;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem20;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem24;
        private LayoutControlItem layoutControlItem23;
        private LayoutControlItem layoutControlItem14;
        private AutoCompleteEdit autoCompleteEdit17;
        private AutoCompleteEdit autoCompleteEdit18;
        private LayoutControlItem layoutControlItem28;
        private LayoutControlItem layoutControlItem26;
        private BindingSource paymentKindBindingSource;
        private DataLookUpEdit dataLookUpEdit4;
        private LayoutControlItem layoutControlItem27;
        private DataLookUpEdit dataLookUpEdit5;
        private BindingSource accountKindBindingSource;
        private LayoutControlItem layoutControlItem19;

        public GISGMPServiceCatalogEditWinForm()
        {
            InitializeComponent();
        }

        #region Overrides of FakeGISGMPServiceCatalogEditWinForm

        protected override IAbstractEditViewModel<GISGMPServiceCatalog> CreateEditViewModel(ExecuteType executeType, GISGMPServiceCatalog item, object[] properties)
        {
            // Passes this form as the view, so the view model can reach this form.
            viewModel = new GISGMPServiceCatalogEditViewModel(executeType, item, this);

            // These sources exist only after InitializeComponent; lookup editors read their rows
            // from them.
            kbkBindingSource.DataSource = viewModel.KbkCollection;
            okatoBindingSource.DataSource = viewModel.OkatoCollection;
            paymentKindBindingSource.DataSource = viewModel.PaymentKindCollection;
            accountKindBindingSource.DataSource = viewModel.AccountKindCollection;

            // The collections are assigned first, so the lookups already have their rows when the
            // model's values reach them.
            modelBindingSource.DataSource = viewModel.Model;
            viewModelBindingSource.DataSource = viewModel;
            // The Save and Cancel style buttons act through the view model.
            editFormButtonsControl1.ViewModel = viewModel;

            return viewModel;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The binding sources were created with components, so disposing the container
            // disposes them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes child controls, including both layouts and their editors.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, wraps setup in BeginInit/EndInit and Suspend/ResumeLayout, and
        /// binds editors by property name to a typed source.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            editFormButtonsControl1 = new EditFormButtonsControl();
            layoutControl1 = new LayoutControl();
            dataLookUpEdit4 = new DataLookUpEdit();
            modelBindingSource = new BindingSource(components);
            paymentKindBindingSource = new BindingSource(components);
            autoCompleteEdit17 = new AutoCompleteEdit();
            layoutControl2 = new LayoutControl();
            dataLookUpEdit5 = new DataLookUpEdit();
            accountKindBindingSource = new BindingSource(components);
            autoCompleteEdit18 = new AutoCompleteEdit();
            autoCompleteEdit16 = new AutoCompleteEdit();
            autoCompleteEdit15 = new AutoCompleteEdit();
            autoCompleteEdit14 = new AutoCompleteEdit();
            autoCompleteEdit13 = new AutoCompleteEdit();
            autoCompleteEdit12 = new AutoCompleteEdit();
            autoCompleteEdit10 = new AutoCompleteEdit();
            dataLookUpEdit2 = new DataLookUpEdit();
            okatoBindingSource = new BindingSource(components);
            autoCompleteEdit9 = new AutoCompleteEdit();
            autoCompleteEdit7 = new AutoCompleteEdit();
            autoCompleteEdit8 = new AutoCompleteEdit();
            Root = new LayoutControlGroup();
            layoutControlItem13 = new LayoutControlItem();
            layoutControlItem15 = new LayoutControlItem();
            layoutControlItem16 = new LayoutControlItem();
            layoutControlItem17 = new LayoutControlItem();
            layoutControlItem18 = new LayoutControlItem();
            layoutControlItem20 = new LayoutControlItem();
            layoutControlItem21 = new LayoutControlItem();
            layoutControlItem22 = new LayoutControlItem();
            layoutControlItem23 = new LayoutControlItem();
            layoutControlItem28 = new LayoutControlItem();
            layoutControlItem19 = new LayoutControlItem();
            layoutControlItem24 = new LayoutControlItem();
            dataLookUpEdit1 = new DataLookUpEdit();
            kbkBindingSource = new BindingSource(components);
            ceQrCode = new CheckEdit();
            autoCompleteEdit6 = new AutoCompleteEdit();
            dataLookUpEdit3 = new DataLookUpEdit();
            autoCompleteEdit2 = new AutoCompleteEdit();
            autoCompleteEdit1 = new AutoCompleteEdit();
            autoCompleteEdit3 = new AutoCompleteEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem8 = new LayoutControlItem();
            layoutControlItem10 = new LayoutControlItem();
            layoutControlItem11 = new LayoutControlItem();
            layoutControlItem12 = new LayoutControlItem();
            layoutControlItem26 = new LayoutControlItem();
            layoutControlItem27 = new LayoutControlItem();
            viewModelBindingSource = new BindingSource(components);
            layoutControlItem25 = new LayoutControlItem();
            layoutControlItem9 = new LayoutControlItem();
            layoutControlItem14 = new LayoutControlItem();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)dataLookUpEdit4.Properties).BeginInit();
            ((ISupportInitialize)modelBindingSource).BeginInit();
            ((ISupportInitialize)paymentKindBindingSource).BeginInit();
            ((ISupportInitialize)autoCompleteEdit17.Properties).BeginInit();
            ((ISupportInitialize)layoutControl2).BeginInit();
            layoutControl2.SuspendLayout();
            ((ISupportInitialize)dataLookUpEdit5.Properties).BeginInit();
            ((ISupportInitialize)accountKindBindingSource).BeginInit();
            ((ISupportInitialize)autoCompleteEdit18.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit16.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit15.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit14.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit13.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit12.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit10.Properties).BeginInit();
            ((ISupportInitialize)dataLookUpEdit2.Properties).BeginInit();
            ((ISupportInitialize)okatoBindingSource).BeginInit();
            ((ISupportInitialize)autoCompleteEdit9.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit7.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit8.Properties).BeginInit();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)layoutControlItem13).BeginInit();
            ((ISupportInitialize)layoutControlItem15).BeginInit();
            ((ISupportInitialize)layoutControlItem16).BeginInit();
            ((ISupportInitialize)layoutControlItem17).BeginInit();
            ((ISupportInitialize)layoutControlItem18).BeginInit();
            ((ISupportInitialize)layoutControlItem20).BeginInit();
            ((ISupportInitialize)layoutControlItem21).BeginInit();
            ((ISupportInitialize)layoutControlItem22).BeginInit();
            ((ISupportInitialize)layoutControlItem23).BeginInit();
            ((ISupportInitialize)layoutControlItem28).BeginInit();
            ((ISupportInitialize)layoutControlItem19).BeginInit();
            ((ISupportInitialize)layoutControlItem24).BeginInit();
            ((ISupportInitialize)dataLookUpEdit1.Properties).BeginInit();
            ((ISupportInitialize)kbkBindingSource).BeginInit();
            ((ISupportInitialize)ceQrCode.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit6.Properties).BeginInit();
            ((ISupportInitialize)dataLookUpEdit3.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit2.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit1.Properties).BeginInit();
            ((ISupportInitialize)autoCompleteEdit3.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem8).BeginInit();
            ((ISupportInitialize)layoutControlItem10).BeginInit();
            ((ISupportInitialize)layoutControlItem11).BeginInit();
            ((ISupportInitialize)layoutControlItem12).BeginInit();
            ((ISupportInitialize)layoutControlItem26).BeginInit();
            ((ISupportInitialize)layoutControlItem27).BeginInit();
            ((ISupportInitialize)viewModelBindingSource).BeginInit();
            ((ISupportInitialize)layoutControlItem25).BeginInit();
            ((ISupportInitialize)layoutControlItem9).BeginInit();
            ((ISupportInitialize)layoutControlItem14).BeginInit();
            SuspendLayout();
            //
            // editFormButtonsControl1
            //
            editFormButtonsControl1.Dock = DockStyle.Bottom;
            editFormButtonsControl1.Location = new Point(0, 406);
            editFormButtonsControl1.MaximumSize = new Size(20000, 36);
            editFormButtonsControl1.MinimumSize = new Size(0, 36);
            editFormButtonsControl1.Name = "editFormButtonsControl1";
            editFormButtonsControl1.Size = new Size(615, 36);
            editFormButtonsControl1.TabIndex = 0;
            //
            // layoutControl1
            //
            layoutControl1.Appearance.ControlDisabled.ForeColor = Color.FromArgb(32, 31, 53);
            layoutControl1.Appearance.ControlDisabled.Options.UseForeColor = true;
            layoutControl1.Appearance.DisabledLayoutItem.ForeColor = Color.FromArgb(32, 31, 53);
            layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            layoutControl1.Controls.Add(dataLookUpEdit4);
            layoutControl1.Controls.Add(autoCompleteEdit17);
            layoutControl1.Controls.Add(layoutControl2);
            layoutControl1.Controls.Add(dataLookUpEdit1);
            layoutControl1.Controls.Add(ceQrCode);
            layoutControl1.Controls.Add(autoCompleteEdit6);
            layoutControl1.Controls.Add(dataLookUpEdit3);
            layoutControl1.Controls.Add(autoCompleteEdit2);
            layoutControl1.Controls.Add(autoCompleteEdit1);
            layoutControl1.Controls.Add(autoCompleteEdit3);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1144, 171, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(615, 406);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            //
            // dataLookUpEdit4
            //
            dataLookUpEdit4.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PaymentKind", true));
            dataLookUpEdit4.Location = new Point(125, 84);
            dataLookUpEdit4.Name = "dataLookUpEdit4";
            dataLookUpEdit4.Properties.AllowNullInput = DefaultBoolean.False;
            dataLookUpEdit4.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dataLookUpEdit4.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Наименование") });
            dataLookUpEdit4.Properties.DataSource = paymentKindBindingSource;
            dataLookUpEdit4.Properties.DisplayMember = "Name";
            dataLookUpEdit4.Properties.NullText = " ";
            dataLookUpEdit4.Properties.ShowHeader = false;
            dataLookUpEdit4.Properties.ValueMember = "Id";
            dataLookUpEdit4.Size = new Size(478, 20);
            dataLookUpEdit4.StyleController = layoutControl1;
            dataLookUpEdit4.TabIndex = 54;
            //
            // modelBindingSource
            //
            modelBindingSource.DataSource = typeof(GISGMPServiceCatalog);
            //
            // autoCompleteEdit17
            //
            autoCompleteEdit17.AutoCompleteTypeCode = "";
            autoCompleteEdit17.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PaymentPurpose", true));
            autoCompleteEdit17.Location = new Point(125, 132);
            autoCompleteEdit17.Name = "autoCompleteEdit17";
            autoCompleteEdit17.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit17.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit17.Properties.Sorted = true;
            autoCompleteEdit17.Size = new Size(478, 20);
            autoCompleteEdit17.StyleController = layoutControl1;
            autoCompleteEdit17.TabIndex = 45;
            //
            // layoutControl2
            //
            layoutControl2.Controls.Add(dataLookUpEdit5);
            layoutControl2.Controls.Add(autoCompleteEdit18);
            layoutControl2.Controls.Add(autoCompleteEdit16);
            layoutControl2.Controls.Add(autoCompleteEdit15);
            layoutControl2.Controls.Add(autoCompleteEdit14);
            layoutControl2.Controls.Add(autoCompleteEdit13);
            layoutControl2.Controls.Add(autoCompleteEdit12);
            layoutControl2.Controls.Add(autoCompleteEdit10);
            layoutControl2.Controls.Add(dataLookUpEdit2);
            layoutControl2.Controls.Add(autoCompleteEdit9);
            layoutControl2.Controls.Add(autoCompleteEdit7);
            layoutControl2.Controls.Add(autoCompleteEdit8);
            layoutControl2.Location = new Point(12, 156);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(408, 22, 250, 350);
            layoutControl2.Root = Root;
            layoutControl2.Size = new Size(591, 238);
            layoutControl2.TabIndex = 52;
            //
            // dataLookUpEdit5
            //
            dataLookUpEdit5.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeAccountKind", true));
            dataLookUpEdit5.Location = new Point(122, 103);
            dataLookUpEdit5.Name = "dataLookUpEdit5";
            dataLookUpEdit5.Properties.AllowNullInput = DefaultBoolean.False;
            dataLookUpEdit5.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dataLookUpEdit5.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Наименование") });
            dataLookUpEdit5.Properties.DataSource = accountKindBindingSource;
            dataLookUpEdit5.Properties.DisplayMember = "Name";
            dataLookUpEdit5.Properties.NullText = " ";
            dataLookUpEdit5.Properties.ShowHeader = false;
            dataLookUpEdit5.Properties.ValueMember = "Id";
            dataLookUpEdit5.Size = new Size(165, 20);
            dataLookUpEdit5.StyleController = layoutControl2;
            dataLookUpEdit5.TabIndex = 55;
            //
            // autoCompleteEdit18
            //
            autoCompleteEdit18.AutoCompleteTypeCode = "";
            autoCompleteEdit18.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeNamePaymentParameter", true));
            autoCompleteEdit18.Location = new Point(237, 199);
            autoCompleteEdit18.Name = "autoCompleteEdit18";
            autoCompleteEdit18.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit18.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit18.Properties.Sorted = true;
            autoCompleteEdit18.Size = new Size(342, 20);
            autoCompleteEdit18.StyleController = layoutControl2;
            autoCompleteEdit18.TabIndex = 50;
            //
            // autoCompleteEdit16
            //
            autoCompleteEdit16.AutoCompleteTypeCode = "";
            autoCompleteEdit16.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeCorrespondentBankAccount", true));
            autoCompleteEdit16.Location = new Point(122, 175);
            autoCompleteEdit16.Name = "autoCompleteEdit16";
            autoCompleteEdit16.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit16.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit16.Properties.Sorted = true;
            autoCompleteEdit16.Size = new Size(457, 20);
            autoCompleteEdit16.StyleController = layoutControl2;
            autoCompleteEdit16.TabIndex = 50;
            //
            // autoCompleteEdit15
            //
            autoCompleteEdit15.AutoCompleteTypeCode = "";
            autoCompleteEdit15.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeBankSwift", true));
            autoCompleteEdit15.Location = new Point(389, 151);
            autoCompleteEdit15.Name = "autoCompleteEdit15";
            autoCompleteEdit15.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit15.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit15.Properties.Sorted = true;
            autoCompleteEdit15.Size = new Size(190, 20);
            autoCompleteEdit15.StyleController = layoutControl2;
            autoCompleteEdit15.TabIndex = 50;
            //
            // autoCompleteEdit14
            //
            autoCompleteEdit14.AutoCompleteTypeCode = "";
            autoCompleteEdit14.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeBankBik", true));
            autoCompleteEdit14.Location = new Point(122, 151);
            autoCompleteEdit14.Name = "autoCompleteEdit14";
            autoCompleteEdit14.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit14.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit14.Properties.Sorted = true;
            autoCompleteEdit14.Size = new Size(163, 20);
            autoCompleteEdit14.StyleController = layoutControl2;
            autoCompleteEdit14.TabIndex = 50;
            //
            // autoCompleteEdit13
            //
            autoCompleteEdit13.AutoCompleteTypeCode = "";
            autoCompleteEdit13.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeBankName", true));
            autoCompleteEdit13.Location = new Point(122, 127);
            autoCompleteEdit13.Name = "autoCompleteEdit13";
            autoCompleteEdit13.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit13.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit13.Properties.Sorted = true;
            autoCompleteEdit13.Size = new Size(457, 20);
            autoCompleteEdit13.StyleController = layoutControl2;
            autoCompleteEdit13.TabIndex = 49;
            //
            // autoCompleteEdit12
            //
            autoCompleteEdit12.AutoCompleteTypeCode = "";
            autoCompleteEdit12.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeAccount", true));
            autoCompleteEdit12.Location = new Point(391, 103);
            autoCompleteEdit12.Name = "autoCompleteEdit12";
            autoCompleteEdit12.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit12.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit12.Properties.Sorted = true;
            autoCompleteEdit12.Size = new Size(188, 20);
            autoCompleteEdit12.StyleController = layoutControl2;
            autoCompleteEdit12.TabIndex = 49;
            //
            // autoCompleteEdit10
            //
            autoCompleteEdit10.AutoCompleteTypeCode = "";
            autoCompleteEdit10.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeOgrn", true));
            autoCompleteEdit10.Location = new Point(391, 79);
            autoCompleteEdit10.Name = "autoCompleteEdit10";
            autoCompleteEdit10.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit10.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit10.Properties.Sorted = true;
            autoCompleteEdit10.Size = new Size(188, 20);
            autoCompleteEdit10.StyleController = layoutControl2;
            autoCompleteEdit10.TabIndex = 48;
            //
            // dataLookUpEdit2
            //
            dataLookUpEdit2.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeOktmo", true));
            dataLookUpEdit2.Location = new Point(122, 79);
            dataLookUpEdit2.Name = "dataLookUpEdit2";
            dataLookUpEdit2.Properties.AllowNullInput = DefaultBoolean.False;
            dataLookUpEdit2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dataLookUpEdit2.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("CodeNote", "", 5, FormatType.None, "", true, HorzAlignment.Near) });
            dataLookUpEdit2.Properties.DataSource = okatoBindingSource;
            dataLookUpEdit2.Properties.DisplayMember = "CodeNote";
            dataLookUpEdit2.Properties.NullText = " ";
            dataLookUpEdit2.Properties.ShowHeader = false;
            dataLookUpEdit2.Properties.ValueMember = "Code";
            dataLookUpEdit2.Size = new Size(165, 20);
            dataLookUpEdit2.StyleController = layoutControl2;
            dataLookUpEdit2.TabIndex = 23;
            //
            // okatoBindingSource
            //
            okatoBindingSource.DataSource = typeof(IS.DaldeNia.Platform.Core.Data.OKATO);
            //
            // autoCompleteEdit9
            //
            autoCompleteEdit9.AutoCompleteTypeCode = "";
            autoCompleteEdit9.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeKpp", true));
            autoCompleteEdit9.Location = new Point(391, 55);
            autoCompleteEdit9.Name = "autoCompleteEdit9";
            autoCompleteEdit9.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit9.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit9.Properties.Sorted = true;
            autoCompleteEdit9.Size = new Size(188, 20);
            autoCompleteEdit9.StyleController = layoutControl2;
            autoCompleteEdit9.TabIndex = 47;
            //
            // autoCompleteEdit7
            //
            autoCompleteEdit7.AutoCompleteTypeCode = "";
            autoCompleteEdit7.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeName", true));
            autoCompleteEdit7.Location = new Point(122, 31);
            autoCompleteEdit7.Name = "autoCompleteEdit7";
            autoCompleteEdit7.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit7.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit7.Properties.Sorted = true;
            autoCompleteEdit7.Size = new Size(457, 20);
            autoCompleteEdit7.StyleController = layoutControl2;
            autoCompleteEdit7.TabIndex = 45;
            //
            // autoCompleteEdit8
            //
            autoCompleteEdit8.AutoCompleteTypeCode = "";
            autoCompleteEdit8.DataBindings.Add(new Binding("EditValue", modelBindingSource, "PayeeInn", true));
            autoCompleteEdit8.Location = new Point(122, 55);
            autoCompleteEdit8.Name = "autoCompleteEdit8";
            autoCompleteEdit8.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit8.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit8.Properties.Sorted = true;
            autoCompleteEdit8.Size = new Size(165, 20);
            autoCompleteEdit8.StyleController = layoutControl2;
            autoCompleteEdit8.TabIndex = 46;
            //
            // Root
            //
            Root.CustomizationFormText = "Получатель платежа";
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.Items.AddRange(new BaseLayoutItem[] { layoutControlItem13, layoutControlItem15, layoutControlItem16, layoutControlItem17, layoutControlItem18, layoutControlItem20, layoutControlItem21, layoutControlItem22, layoutControlItem23, layoutControlItem28, layoutControlItem19, layoutControlItem24 });
            Root.Location = new Point(0, 0);
            Root.Name = "Root";
            Root.Size = new Size(591, 238);
            Root.Text = "Получатель платежа";
            //
            // layoutControlItem13
            //
            layoutControlItem13.Control = autoCompleteEdit7;
            layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            layoutControlItem13.Location = new Point(0, 0);
            layoutControlItem13.MaxSize = new Size(600, 24);
            layoutControlItem13.MinSize = new Size(550, 24);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new Size(571, 24);
            layoutControlItem13.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem13.Text = "Наименование";
            layoutControlItem13.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem13.TextSize = new Size(105, 13);
            layoutControlItem13.TextToControlDistance = 5;
            //
            // layoutControlItem15
            //
            layoutControlItem15.Control = autoCompleteEdit8;
            layoutControlItem15.CustomizationFormText = "layoutControlItem15";
            layoutControlItem15.Location = new Point(0, 24);
            layoutControlItem15.MaxSize = new Size(279, 24);
            layoutControlItem15.MinSize = new Size(89, 24);
            layoutControlItem15.Name = "layoutControlItem15";
            layoutControlItem15.Size = new Size(279, 24);
            layoutControlItem15.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem15.Text = "ИНН";
            layoutControlItem15.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem15.TextSize = new Size(105, 13);
            layoutControlItem15.TextToControlDistance = 5;
            //
            // layoutControlItem16
            //
            layoutControlItem16.Control = autoCompleteEdit9;
            layoutControlItem16.CustomizationFormText = "КПП";
            layoutControlItem16.Location = new Point(279, 24);
            layoutControlItem16.MaxSize = new Size(292, 24);
            layoutControlItem16.MinSize = new Size(84, 24);
            layoutControlItem16.Name = "layoutControlItem16";
            layoutControlItem16.Size = new Size(292, 24);
            layoutControlItem16.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem16.Text = "КПП";
            layoutControlItem16.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem16.TextSize = new Size(95, 20);
            layoutControlItem16.TextToControlDistance = 5;
            //
            // layoutControlItem17
            //
            layoutControlItem17.Control = dataLookUpEdit2;
            layoutControlItem17.CustomizationFormText = "ОКТМО";
            layoutControlItem17.Location = new Point(0, 48);
            layoutControlItem17.MaxSize = new Size(279, 24);
            layoutControlItem17.MinSize = new Size(99, 24);
            layoutControlItem17.Name = "layoutControlItem17";
            layoutControlItem17.Size = new Size(279, 24);
            layoutControlItem17.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem17.Text = "ОКТМО";
            layoutControlItem17.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem17.TextSize = new Size(105, 20);
            layoutControlItem17.TextToControlDistance = 5;
            //
            // layoutControlItem18
            //
            layoutControlItem18.Control = autoCompleteEdit10;
            layoutControlItem18.CustomizationFormText = "ОГРН";
            layoutControlItem18.Location = new Point(279, 48);
            layoutControlItem18.MaxSize = new Size(292, 24);
            layoutControlItem18.MinSize = new Size(279, 24);
            layoutControlItem18.Name = "layoutControlItem18";
            layoutControlItem18.Size = new Size(292, 24);
            layoutControlItem18.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem18.Text = "ОГРН";
            layoutControlItem18.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem18.TextSize = new Size(95, 20);
            layoutControlItem18.TextToControlDistance = 5;
            //
            // layoutControlItem20
            //
            layoutControlItem20.Control = autoCompleteEdit12;
            layoutControlItem20.CustomizationFormText = "Номер счета";
            layoutControlItem20.Location = new Point(279, 72);
            layoutControlItem20.MaxSize = new Size(292, 24);
            layoutControlItem20.MinSize = new Size(279, 24);
            layoutControlItem20.Name = "layoutControlItem20";
            layoutControlItem20.Size = new Size(292, 24);
            layoutControlItem20.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem20.Text = "Номер счета";
            layoutControlItem20.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem20.TextSize = new Size(95, 20);
            layoutControlItem20.TextToControlDistance = 5;
            //
            // layoutControlItem21
            //
            layoutControlItem21.Control = autoCompleteEdit13;
            layoutControlItem21.CustomizationFormText = "Наименование банка";
            layoutControlItem21.Location = new Point(0, 96);
            layoutControlItem21.MaxSize = new Size(600, 24);
            layoutControlItem21.MinSize = new Size(279, 24);
            layoutControlItem21.Name = "layoutControlItem21";
            layoutControlItem21.Size = new Size(571, 24);
            layoutControlItem21.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem21.Text = "Наименование банка";
            layoutControlItem21.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem21.TextSize = new Size(105, 20);
            layoutControlItem21.TextToControlDistance = 5;
            //
            // layoutControlItem22
            //
            layoutControlItem22.Control = autoCompleteEdit14;
            layoutControlItem22.CustomizationFormText = "БИК банка";
            layoutControlItem22.Location = new Point(0, 120);
            layoutControlItem22.MaxSize = new Size(279, 0);
            layoutControlItem22.MinSize = new Size(165, 24);
            layoutControlItem22.Name = "layoutControlItem22";
            layoutControlItem22.Size = new Size(277, 24);
            layoutControlItem22.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem22.Text = "БИК банка";
            layoutControlItem22.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem22.TextSize = new Size(105, 20);
            layoutControlItem22.TextToControlDistance = 5;
            //
            // layoutControlItem23
            //
            layoutControlItem23.Control = autoCompleteEdit15;
            layoutControlItem23.CustomizationFormText = "SWIFT банка";
            layoutControlItem23.Location = new Point(277, 120);
            layoutControlItem23.MaxSize = new Size(0, 24);
            layoutControlItem23.MinSize = new Size(165, 24);
            layoutControlItem23.Name = "layoutControlItem23";
            layoutControlItem23.Size = new Size(294, 24);
            layoutControlItem23.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem23.Text = "SWIFT банка";
            layoutControlItem23.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem23.TextSize = new Size(95, 20);
            layoutControlItem23.TextToControlDistance = 5;
            //
            // layoutControlItem28
            //
            layoutControlItem28.Control = autoCompleteEdit18;
            layoutControlItem28.CustomizationFormText = "Полное наименование получателя платежа";
            layoutControlItem28.Location = new Point(0, 168);
            layoutControlItem28.MaxSize = new Size(600, 24);
            layoutControlItem28.MinSize = new Size(550, 24);
            layoutControlItem28.Name = "layoutControlItem28";
            layoutControlItem28.Size = new Size(571, 31);
            layoutControlItem28.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem28.Text = "Полное наименование получателя платежа";
            layoutControlItem28.TextSize = new Size(222, 13);
            //
            // layoutControlItem19
            //
            layoutControlItem19.Control = dataLookUpEdit5;
            layoutControlItem19.CustomizationFormText = "Вид счета";
            layoutControlItem19.Location = new Point(0, 72);
            layoutControlItem19.MaxSize = new Size(279, 24);
            layoutControlItem19.MinSize = new Size(109, 24);
            layoutControlItem19.Name = "layoutControlItem19";
            layoutControlItem19.Size = new Size(279, 24);
            layoutControlItem19.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem19.Text = "Вид счета";
            layoutControlItem19.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem19.TextSize = new Size(105, 20);
            layoutControlItem19.TextToControlDistance = 5;
            //
            // layoutControlItem24
            //
            layoutControlItem24.Control = autoCompleteEdit16;
            layoutControlItem24.CustomizationFormText = "Корр. счет банка";
            layoutControlItem24.Location = new Point(0, 144);
            layoutControlItem24.Name = "layoutControlItem24";
            layoutControlItem24.Size = new Size(571, 24);
            layoutControlItem24.Text = "Корр. счет банка";
            layoutControlItem24.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItem24.TextSize = new Size(105, 20);
            layoutControlItem24.TextToControlDistance = 5;
            //
            // dataLookUpEdit1
            //
            dataLookUpEdit1.DataBindings.Add(new Binding("EditValue", modelBindingSource, "Kbk", true));
            dataLookUpEdit1.Location = new Point(469, 108);
            dataLookUpEdit1.Name = "dataLookUpEdit1";
            dataLookUpEdit1.Properties.AllowNullInput = DefaultBoolean.False;
            dataLookUpEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dataLookUpEdit1.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Code", "", 5, FormatType.None, "", true, HorzAlignment.Near) });
            dataLookUpEdit1.Properties.DataSource = kbkBindingSource;
            dataLookUpEdit1.Properties.DisplayMember = "Code";
            dataLookUpEdit1.Properties.NullText = " ";
            dataLookUpEdit1.Properties.ShowHeader = false;
            dataLookUpEdit1.Properties.ValueMember = "Code";
            dataLookUpEdit1.Size = new Size(134, 20);
            dataLookUpEdit1.StyleController = layoutControl1;
            dataLookUpEdit1.TabIndex = 23;
            //
            // kbkBindingSource
            //
            kbkBindingSource.DataSource = typeof(IS.DaldeNia.Platform.Core.Data.KBK);
            //
            // ceQrCode
            //
            ceQrCode.DataBindings.Add(new Binding("EditValue", modelBindingSource, "IsActive", true));
            ceQrCode.Location = new Point(580, 12);
            ceQrCode.Name = "ceQrCode";
            ceQrCode.Properties.Appearance.ForeColor = Color.Black;
            ceQrCode.Properties.Appearance.Options.UseForeColor = true;
            ceQrCode.Properties.Caption = "";
            ceQrCode.Size = new Size(23, 19);
            ceQrCode.StyleController = layoutControl1;
            ceQrCode.TabIndex = 51;
            //
            // autoCompleteEdit6
            //
            autoCompleteEdit6.AutoCompleteTypeCode = "Place";
            autoCompleteEdit6.DataBindings.Add(new Binding("EditValue", modelBindingSource, "CurrencyCode", true));
            autoCompleteEdit6.Location = new Point(378, 108);
            autoCompleteEdit6.Name = "autoCompleteEdit6";
            autoCompleteEdit6.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit6.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit6.Properties.Sorted = true;
            autoCompleteEdit6.Size = new Size(62, 20);
            autoCompleteEdit6.StyleController = layoutControl1;
            autoCompleteEdit6.TabIndex = 45;
            //
            // dataLookUpEdit3
            //
            dataLookUpEdit3.DataBindings.Add(new Binding("EditValue", modelBindingSource, "Okato", true));
            dataLookUpEdit3.Location = new Point(125, 108);
            dataLookUpEdit3.Name = "dataLookUpEdit3";
            dataLookUpEdit3.Properties.AllowNullInput = DefaultBoolean.False;
            dataLookUpEdit3.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dataLookUpEdit3.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("CodeNote", "", 5, FormatType.None, "", true, HorzAlignment.Near) });
            dataLookUpEdit3.Properties.DataSource = okatoBindingSource;
            dataLookUpEdit3.Properties.DisplayMember = "CodeNote";
            dataLookUpEdit3.Properties.NullText = " ";
            dataLookUpEdit3.Properties.ShowHeader = false;
            dataLookUpEdit3.Properties.ValueMember = "Code";
            dataLookUpEdit3.Size = new Size(180, 20);
            dataLookUpEdit3.StyleController = layoutControl1;
            dataLookUpEdit3.TabIndex = 22;
            //
            // autoCompleteEdit2
            //
            autoCompleteEdit2.AutoCompleteTypeCode = "";
            autoCompleteEdit2.DataBindings.Add(new Binding("EditValue", modelBindingSource, "Description", true));
            autoCompleteEdit2.Location = new Point(125, 60);
            autoCompleteEdit2.Name = "autoCompleteEdit2";
            autoCompleteEdit2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit2.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit2.Properties.Sorted = true;
            autoCompleteEdit2.Size = new Size(478, 20);
            autoCompleteEdit2.StyleController = layoutControl1;
            autoCompleteEdit2.TabIndex = 44;
            //
            // autoCompleteEdit1
            //
            autoCompleteEdit1.AutoCompleteTypeCode = "";
            autoCompleteEdit1.DataBindings.Add(new Binding("EditValue", modelBindingSource, "Name", true));
            autoCompleteEdit1.Location = new Point(125, 36);
            autoCompleteEdit1.Name = "autoCompleteEdit1";
            autoCompleteEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit1.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit1.Properties.Sorted = true;
            autoCompleteEdit1.Size = new Size(478, 20);
            autoCompleteEdit1.StyleController = layoutControl1;
            autoCompleteEdit1.TabIndex = 43;
            //
            // autoCompleteEdit3
            //
            autoCompleteEdit3.AutoCompleteTypeCode = "";
            autoCompleteEdit3.DataBindings.Add(new Binding("EditValue", modelBindingSource, "Code", true));
            autoCompleteEdit3.Location = new Point(125, 12);
            autoCompleteEdit3.Name = "autoCompleteEdit3";
            autoCompleteEdit3.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            autoCompleteEdit3.Properties.CharacterCasing = CharacterCasing.Normal;
            autoCompleteEdit3.Properties.Sorted = true;
            autoCompleteEdit3.Size = new Size(403, 20);
            autoCompleteEdit3.StyleController = layoutControl1;
            autoCompleteEdit3.TabIndex = 42;
            //
            // layoutControlGroup1
            //
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem5, layoutControlItem10, layoutControlItem12, layoutControlItem26, layoutControlItem27, layoutControlItem8, layoutControlItem11 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(615, 406);
            layoutControlGroup1.Text = "Root";
            //
            // layoutControlItem1
            //
            layoutControlItem1.Control = autoCompleteEdit3;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.MaxSize = new Size(0, 24);
            layoutControlItem1.MinSize = new Size(223, 24);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(520, 24);
            layoutControlItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem1.Text = "Код услуги";
            layoutControlItem1.TextSize = new Size(110, 13);
            //
            // layoutControlItem2
            //
            layoutControlItem2.Control = autoCompleteEdit1;
            layoutControlItem2.CustomizationFormText = "Наименование услуги";
            layoutControlItem2.Location = new Point(0, 24);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(595, 24);
            layoutControlItem2.Text = "Наименование услуги";
            layoutControlItem2.TextSize = new Size(110, 13);
            //
            // layoutControlItem3
            //
            layoutControlItem3.Control = autoCompleteEdit2;
            layoutControlItem3.CustomizationFormText = "Описание услуги";
            layoutControlItem3.Location = new Point(0, 48);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(595, 24);
            layoutControlItem3.Text = "Описание услуги";
            layoutControlItem3.TextSize = new Size(110, 13);
            //
            // layoutControlItem5
            //
            layoutControlItem5.Control = dataLookUpEdit3;
            layoutControlItem5.CustomizationFormText = "ОКТМО";
            layoutControlItem5.Location = new Point(0, 96);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new Size(297, 24);
            layoutControlItem5.Text = "ОКТМО";
            layoutControlItem5.TextSize = new Size(110, 13);
            //
            // layoutControlItem8
            //
            layoutControlItem8.Control = autoCompleteEdit6;
            layoutControlItem8.CustomizationFormText = "Код валюты";
            layoutControlItem8.Location = new Point(297, 96);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new Size(135, 24);
            layoutControlItem8.Text = "Код валюты";
            layoutControlItem8.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem8.TextSize = new Size(64, 13);
            layoutControlItem8.TextToControlDistance = 5;
            //
            // layoutControlItem10
            //
            layoutControlItem10.Control = ceQrCode;
            layoutControlItem10.CustomizationFormText = "Активно";
            layoutControlItem10.Location = new Point(520, 0);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new Size(75, 24);
            layoutControlItem10.Text = "Активно";
            layoutControlItem10.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem10.TextSize = new Size(43, 13);
            layoutControlItem10.TextToControlDistance = 5;
            //
            // layoutControlItem11
            //
            layoutControlItem11.Control = dataLookUpEdit1;
            layoutControlItem11.CustomizationFormText = "КБК";
            layoutControlItem11.Location = new Point(432, 96);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new Size(163, 24);
            layoutControlItem11.Text = "КБК";
            layoutControlItem11.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem11.TextSize = new Size(20, 13);
            layoutControlItem11.TextToControlDistance = 5;
            //
            // layoutControlItem12
            //
            layoutControlItem12.Control = layoutControl2;
            layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            layoutControlItem12.Location = new Point(0, 144);
            layoutControlItem12.MinSize = new Size(180, 48);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new Size(595, 242);
            layoutControlItem12.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem12.Text = "layoutControlItem12";
            layoutControlItem12.TextSize = new Size(0, 0);
            layoutControlItem12.TextToControlDistance = 0;
            layoutControlItem12.TextVisible = false;
            //
            // layoutControlItem26
            //
            layoutControlItem26.Control = autoCompleteEdit17;
            layoutControlItem26.CustomizationFormText = "Назначение платежа";
            layoutControlItem26.Location = new Point(0, 120);
            layoutControlItem26.Name = "layoutControlItem26";
            layoutControlItem26.Size = new Size(595, 24);
            layoutControlItem26.Text = "Назначение платежа";
            layoutControlItem26.TextSize = new Size(110, 13);
            //
            // layoutControlItem27
            //
            layoutControlItem27.Control = dataLookUpEdit4;
            layoutControlItem27.CustomizationFormText = "Вид платежа";
            layoutControlItem27.Location = new Point(0, 72);
            layoutControlItem27.Name = "layoutControlItem27";
            layoutControlItem27.Size = new Size(595, 24);
            layoutControlItem27.Text = "Вид платежа";
            layoutControlItem27.TextSize = new Size(110, 13);
            //
            // layoutControlItem25
            //
            layoutControlItem25.CustomizationFormText = "Печать QR кода";
            layoutControlItem25.Location = new Point(0, 96);
            layoutControlItem25.Name = "layoutControlItem25";
            layoutControlItem25.Size = new Size(649, 23);
            layoutControlItem25.Text = "Печать QR кода";
            layoutControlItem25.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem25.TextSize = new Size(83, 13);
            layoutControlItem25.TextToControlDistance = 5;
            //
            // layoutControlItem9
            //
            layoutControlItem9.CustomizationFormText = "Печать QR кода";
            layoutControlItem9.Location = new Point(0, 96);
            layoutControlItem9.Name = "layoutControlItem25";
            layoutControlItem9.Size = new Size(649, 23);
            layoutControlItem9.Text = "Печать QR кода";
            layoutControlItem9.TextAlignMode = TextAlignModeItem.AutoSize;
            layoutControlItem9.TextSize = new Size(83, 13);
            layoutControlItem9.TextToControlDistance = 5;
            //
            // layoutControlItem14
            //
            layoutControlItem14.Control = autoCompleteEdit7;
            layoutControlItem14.CustomizationFormText = "layoutControlItem13";
            layoutControlItem14.Location = new Point(0, 0);
            layoutControlItem14.Name = "layoutControlItem13";
            layoutControlItem14.Size = new Size(571, 25);
            layoutControlItem14.Text = "Наименование";
            layoutControlItem14.TextSize = new Size(73, 13);
            layoutControlItem14.TextToControlDistance = 5;
            //
            // GISGMPServiceCatalogEditWinForm
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(615, 442);
            Controls.Add(layoutControl1);
            Controls.Add(editFormButtonsControl1);
            Name = "GISGMPServiceCatalogEditWinForm";
            Text = "Услуга";
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)dataLookUpEdit4.Properties).EndInit();
            ((ISupportInitialize)modelBindingSource).EndInit();
            ((ISupportInitialize)paymentKindBindingSource).EndInit();
            ((ISupportInitialize)autoCompleteEdit17.Properties).EndInit();
            ((ISupportInitialize)layoutControl2).EndInit();
            layoutControl2.ResumeLayout(false);
            ((ISupportInitialize)dataLookUpEdit5.Properties).EndInit();
            ((ISupportInitialize)accountKindBindingSource).EndInit();
            ((ISupportInitialize)autoCompleteEdit18.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit16.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit15.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit14.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit13.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit12.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit10.Properties).EndInit();
            ((ISupportInitialize)dataLookUpEdit2.Properties).EndInit();
            ((ISupportInitialize)okatoBindingSource).EndInit();
            ((ISupportInitialize)autoCompleteEdit9.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit7.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit8.Properties).EndInit();
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)layoutControlItem13).EndInit();
            ((ISupportInitialize)layoutControlItem15).EndInit();
            ((ISupportInitialize)layoutControlItem16).EndInit();
            ((ISupportInitialize)layoutControlItem17).EndInit();
            ((ISupportInitialize)layoutControlItem18).EndInit();
            ((ISupportInitialize)layoutControlItem20).EndInit();
            ((ISupportInitialize)layoutControlItem21).EndInit();
            ((ISupportInitialize)layoutControlItem22).EndInit();
            ((ISupportInitialize)layoutControlItem23).EndInit();
            ((ISupportInitialize)layoutControlItem28).EndInit();
            ((ISupportInitialize)layoutControlItem19).EndInit();
            ((ISupportInitialize)layoutControlItem24).EndInit();
            ((ISupportInitialize)dataLookUpEdit1.Properties).EndInit();
            ((ISupportInitialize)kbkBindingSource).EndInit();
            ((ISupportInitialize)ceQrCode.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit6.Properties).EndInit();
            ((ISupportInitialize)dataLookUpEdit3.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit2.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit1.Properties).EndInit();
            ((ISupportInitialize)autoCompleteEdit3.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)layoutControlItem8).EndInit();
            ((ISupportInitialize)layoutControlItem10).EndInit();
            ((ISupportInitialize)layoutControlItem11).EndInit();
            ((ISupportInitialize)layoutControlItem12).EndInit();
            ((ISupportInitialize)layoutControlItem26).EndInit();
            ((ISupportInitialize)layoutControlItem27).EndInit();
            ((ISupportInitialize)viewModelBindingSource).EndInit();
            ((ISupportInitialize)layoutControlItem25).EndInit();
            ((ISupportInitialize)layoutControlItem9).EndInit();
            ((ISupportInitialize)layoutControlItem14).EndInit();
            ResumeLayout(false);
        }
    }
}
