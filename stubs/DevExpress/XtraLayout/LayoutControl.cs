// Stand-in for the DevExpress WinForms controls (the layout control, DevExpress.XtraLayout), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public class LayoutAppearanceCollection
    {
        public LayoutAppearanceCollection()
        {
            // These appearances are only created and held; the layout never applies them to
            // disabled controls or items, unlike DevExpress, which paints those with them.
            ControlDisabled = new AppearanceObject();
            DisabledLayoutItem = new AppearanceObject();
        }

        public AppearanceObject ControlDisabled { get; private set; }

        public AppearanceObject DisabledLayoutItem { get; private set; }
    }

    public class OptionsCustomizationForm
    {
        /// <summary>
        /// Only stored: this stub has no customization form, while the DevExpress LayoutControl
        /// offers one for rearranging items at run time.
        /// </summary>
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>IsReadOnly True makes every editor of the layout read-only.</summary>
    public class LayoutOptionsView
    {
        private readonly LayoutControl owner;
        private DefaultBoolean isReadOnly = DefaultBoolean.Default;

        internal LayoutOptionsView(LayoutControl owner)
        {
            this.owner = owner;
        }

        public DefaultBoolean IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                // Only True acts here, and only on the BaseEdit controls in Controls at that
                // moment. False or Default leaves those editors read-only, and editors added later
                // stay editable, whereas DevExpress treats the option as a setting for all editors
                // of the layout.
                if (value == DefaultBoolean.True)
                {
                    foreach (Control control in owner.Controls)
                    {
                        var edit = control as DevExpress.XtraEditors.BaseEdit;
                        if (edit != null)
                            edit.Properties.ReadOnly = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A panel that places the controls of the LayoutControlItems reachable from Root where the
    /// items are, each with its caption as a Label to the left, and draws the frames of the groups
    /// that have borders. Items are laid out after EndInit, when the control is created and when it
    /// is resized; items reaching the right edge of their group take up a change of width.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        // Geometry as the DevExpress designer files have it: a cell has a 2 px margin around its
        // control; a group's items start 10 px in (and 29 px down under a header); the root group
        // without borders still keeps 10 px all round.
        private const int ItemPadding = 2;
        private const int GroupIndent = 10;
        private const int GroupHeaderIndent = 29;
        private const int GroupHeaderHeight = 20;

        private readonly Dictionary<BaseLayoutItem, Label> captions = new Dictionary<BaseLayoutItem, Label>();
        private readonly List<KeyValuePair<LayoutControlGroup, Rectangle>> frames = new List<KeyValuePair<LayoutControlGroup, Rectangle>>();
        private LayoutControlGroup root;
        private SizeF scale = new SizeF(1f, 1f);
        private int initCount;
        private bool layingOut;

        public LayoutControl()
        {
            Appearance = new LayoutAppearanceCollection();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            OptionsView = new LayoutOptionsView(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public LayoutAppearanceCollection Appearance { get; private set; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutOptionsView OptionsView { get; private set; }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                    root.RootOwner = null;
                root = value;
                if (root != null)
                    root.RootOwner = this;
                RequestLayout();
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            RequestLayout();
        }

        /// <summary>Places the items again.</summary>
        public void RequestLayout()
        {
            if (initCount > 0 || layingOut || root == null)
                return;
            ApplyLayout();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RequestLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            RequestLayout();
        }

        /// <summary>The form's automatic scaling (to its font) scales the item geometry too.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            scale = new SizeF(scale.Width * factor.Width, scale.Height * factor.Height);
            RequestLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var frame in frames)
                DrawFrame(e.Graphics, frame.Key, frame.Value);
        }

        private void ApplyLayout()
        {
            layingOut = true;
            SuspendLayout();
            try
            {
                frames.Clear();
                var used = new HashSet<BaseLayoutItem>();
                // The layout is worked out in the designer's units and scaled when placed.
                var widthChange = root.Size.Width > 0 ? (int)Math.Round(ClientSize.Width / scale.Width) - root.Size.Width : 0;
                var bounds = new Rectangle(0, 0, root.Size.Width + widthChange, root.Size.Height);
                LayoutGroup(root, bounds, true, widthChange, used);

                foreach (var item in new List<BaseLayoutItem>(captions.Keys))
                {
                    if (used.Contains(item))
                        continue;
                    Controls.Remove(captions[item]);
                    captions[item].Dispose();
                    captions.Remove(item);
                }
            }
            finally
            {
                ResumeLayout(false);
                layingOut = false;
            }
            Invalidate();
        }

        private void LayoutGroup(LayoutControlGroup group, Rectangle bounds, bool isRoot, int widthChange, HashSet<BaseLayoutItem> used)
        {
            Point origin;
            int designClientWidth;
            if (group.GroupBordersVisible)
            {
                var frame = isRoot ? bounds : Inflate(bounds, -ItemPadding);
                frames.Add(new KeyValuePair<LayoutControlGroup, Rectangle>(group, Scaled(frame)));
                origin = new Point(frame.X + GroupIndent, frame.Y + (group.TextVisible ? GroupHeaderIndent : GroupIndent));
                designClientWidth = group.Size.Width - 2 * GroupIndent - (isRoot ? 0 : 2 * ItemPadding);
            }
            else if (isRoot)
            {
                origin = new Point(bounds.X + GroupIndent, bounds.Y + GroupIndent);
                designClientWidth = group.Size.Width - 2 * GroupIndent;
            }
            else
            {
                origin = bounds.Location;
                designClientWidth = group.Size.Width;
            }

            foreach (var item in group.Items)
            {
                var rect = new Rectangle(origin.X + item.Location.X, origin.Y + item.Location.Y, item.Size.Width, item.Size.Height);
                var reachesRight = item.Location.X + item.Size.Width >= designClientWidth;
                if (reachesRight)
                    rect.Width = Math.Max(rect.Width + widthChange, 2 * ItemPadding + 1);

                var childGroup = item as LayoutControlGroup;
                if (childGroup != null)
                {
                    LayoutGroup(childGroup, rect, false, reachesRight ? widthChange : 0, used);
                    continue;
                }
                var controlItem = item as LayoutControlItem;
                if (controlItem != null)
                    PlaceItem(controlItem, rect, used);
            }
        }

        private void PlaceItem(LayoutControlItem item, Rectangle rect, HashSet<BaseLayoutItem> used)
        {
            var inner = Inflate(rect, -ItemPadding);
            var control = item.Control;

            if (item.TextVisible && item.Text.Length > 0)
            {
                var label = GetCaption(item);
                // AutoSize captions (and those with no TextSize) are as wide as their text in the
                // font in use; the others keep the designer's TextSize.
                var textWidth = item.TextAlignMode == TextAlignModeItem.AutoSize || item.TextSize.Width <= 0
                    ? (int)Math.Ceiling(TextRenderer.MeasureText(item.Text, label.Font).Width / scale.Width)
                    : item.TextSize.Width;
                var tall = inner.Height > 26;
                label.Text = item.Text;
                label.TextAlign = tall ? ContentAlignment.TopLeft : ContentAlignment.MiddleLeft;
                label.Bounds = Scaled(new Rectangle(inner.X, inner.Y + (tall ? 3 : 0), textWidth, tall ? 20 : inner.Height));
                used.Add(item);
                var shift = textWidth + item.TextToControlDistance;
                inner.X += shift;
                inner.Width = Math.Max(inner.Width - shift, 1);
            }

            if (control == null)
                return;
            if (control.Parent != this)
                Controls.Add(control);
            control.Bounds = Scaled(inner);
        }

        private Label GetCaption(LayoutControlItem item)
        {
            Label label;
            if (!captions.TryGetValue(item, out label))
            {
                label = new Label();
                label.AutoSize = false;
                label.AutoEllipsis = true;
                label.TabStop = false;
                captions.Add(item, label);
                Controls.Add(label);
            }
            item.AppearanceItemCaption.ApplyTo(label);
            return label;
        }

        /// <summary>
        /// Frames and headers use fixed system colors and a bold copy of the control's font,
        /// whereas DevExpress draws groups from its current skin.
        /// </summary>
        private void DrawFrame(Graphics graphics, LayoutControlGroup group, Rectangle frame)
        {
            if (frame.Width < 2 || frame.Height < 2)
                return;
            if (group.TextVisible)
            {
                var header = new Rectangle(frame.X, frame.Y, frame.Width, (int)Math.Round(GroupHeaderHeight * scale.Height));
                using (var brush = new SolidBrush(SystemColors.ControlLight))
                    graphics.FillRectangle(brush, header);
                var textBounds = new Rectangle(header.X + 6, header.Y, header.Width - 12, header.Height);
                using (var bold = new Font(Font, FontStyle.Bold))
                {
                    TextRenderer.DrawText(graphics, group.Text, bold, textBounds, SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            using (var pen = new Pen(SystemColors.ControlDark))
                graphics.DrawRectangle(pen, frame.X, frame.Y, frame.Width - 1, frame.Height - 1);
        }

        private Rectangle Scaled(Rectangle rect)
        {
            var left = (int)Math.Round(rect.Left * scale.Width);
            var top = (int)Math.Round(rect.Top * scale.Height);
            var right = (int)Math.Round(rect.Right * scale.Width);
            var bottom = (int)Math.Round(rect.Bottom * scale.Height);
            return new Rectangle(left, top, Math.Max(right - left, 1), Math.Max(bottom - top, 1));
        }

        private static Rectangle Inflate(Rectangle rect, int by)
        {
            var result = rect;
            result.Inflate(by, by);
            return result;
        }
    }
}
