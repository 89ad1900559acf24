// Stand-in for the Infragistics.Win UI element tree: the rectangles a stand-in control is made of (cells, headers,
// row selectors, images ...), used by the parts for hit-testing (ElementFromPoint, GetAncestor, GetContext),
// by draw filters (IUIElementDrawFilter with UIElementDrawParams passed by ref) and creation filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>A rectangle of a control with the object it shows (its context) and its child elements.</summary>
    public abstract class UIElement
    {
        private readonly UIElementsCollection m_children = new UIElementsCollection();
        private UIElement m_parent;
        private Control m_control;

        protected UIElement(UIElement parent)
        {
            m_parent = parent;
            if (parent != null) parent.m_children.Add(this);
        }

        /// <summary>Root element of <paramref name="control"/>.</summary>
        protected UIElement(Control control)
        {
            m_control = control;
        }

        public UIElement Parent { get { return m_parent; } }

        /// <summary>Bounds in the control's client coordinates.</summary>
        public Rectangle Rect { get; set; }

        /// <summary>Bounds less a one-pixel border.</summary>
        public virtual Rectangle RectInsideBorders
        {
            get
            {
                Rectangle r = Rect;
                r.Inflate(-1, -1);
                return r.Width < 0 || r.Height < 0 ? new Rectangle(Rect.Location, Size.Empty) : r;
            }
        }

        public UIElementsCollection ChildElements { get { return m_children; } }

        /// <summary>The control the element belongs to.</summary>
        public virtual Control Control
        {
            get { return m_control ?? (m_parent != null ? m_parent.Control : null); }
        }

        /// <summary>The object this element shows (a row, cell, header ...), or null.</summary>
        protected virtual object PrimaryContext { get { return null; } }

        /// <summary>A context of <paramref name="type"/> this element shows itself, if any.</summary>
        protected virtual object ContextOfType(Type type)
        {
            object context = PrimaryContext;
            return context != null && type.IsInstanceOfType(context) ? context : null;
        }

        /// <summary>This element or the nearest ancestor of <paramref name="type"/>.</summary>
        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = this; e != null; e = e.m_parent)
            {
                if (type.IsInstanceOfType(e)) return e;
            }
            return null;
        }

        /// <summary>The object of <paramref name="type"/> shown by this element or its ancestors, or null.</summary>
        public object GetContext(Type type)
        {
            if (type == null) return null;
            for (UIElement e = this; e != null; e = e.m_parent)
            {
                object context = e.ContextOfType(type);
                if (context != null) return context;
            }
            return null;
        }

        /// <summary>The deepest element under <paramref name="point"/> (client coordinates), or null.</summary>
        public UIElement ElementFromPoint(Point point)
        {
            if (!Rect.Contains(point)) return null;
            if (!ClipRect.IsEmpty && !ClipRect.Contains(point)) return null;
            for (int i = m_children.Count - 1; i >= 0; i--)
            {
                UIElement hit = m_children[i].ElementFromPoint(point);
                if (hit != null) return hit;
            }
            return this;
        }

        /// <summary>Has the control repaint this element.</summary>
        public void Invalidate()
        {
            Control control = Control;
            if (control != null && !control.IsDisposed) control.Invalidate(Rect);
        }

        internal void ClearChildElements()
        {
            foreach (UIElement child in m_children) child.m_parent = null;
            m_children.Clear();
        }

        // ---- drawing, shared by the stand-in controls that paint through elements ----

        /// <summary>The values the element is drawn with; null takes the parent's (after its draw filter ran).</summary>
        internal AppearanceData DrawAppearance;
        internal UIElementBorderStyle BorderStyle = UIElementBorderStyle.None;
        internal Border3DSide BorderSides = Border3DSide.All;
        /// <summary>Part of the control the element may draw in (and be hit in); empty for no limit.</summary>
        internal Rectangle ClipRect = Rectangle.Empty;

        /// <summary>Whether the element lets its parent's back color show (draws its own only when it differs).</summary>
        internal virtual bool IsTransparent { get { return false; } }
        internal virtual bool DrawsImage { get { return false; } }

        /// <summary>Draws the element and its children, calling the draw filter for the phases it asks for.</summary>
        internal void Draw(Graphics g, IUIElementDrawFilter filter, AppearanceData inherited, Color parentBackColor)
        {
            Rectangle clip = Rectangle.Round(g.ClipBounds);
            if (!Rect.IntersectsWith(clip) || Rect.Width <= 0 || Rect.Height <= 0) return;
            if (!ClipRect.IsEmpty)
            {
                if (!ClipRect.IntersectsWith(Rect)) return;
                GraphicsState state = g.Save();
                try
                {
                    g.SetClip(ClipRect, CombineMode.Intersect);
                    DrawCore(g, filter, inherited, parentBackColor);
                }
                finally
                {
                    g.Restore(state);
                }
                return;
            }
            DrawCore(g, filter, inherited, parentBackColor);
        }

        private void DrawCore(Graphics g, IUIElementDrawFilter filter, AppearanceData inherited, Color parentBackColor)
        {
            AppearanceData data = DrawAppearance != null ? DrawAppearance.Clone() : (inherited != null ? inherited.Clone() : new AppearanceData());
            if (DrawAppearance != null && inherited != null)
            {
                // Values the element leaves open come from the parent.
                if (data.ForeColor.IsEmpty) data.ForeColor = inherited.ForeColor;
                data.FontData.MergeFrom(inherited.FontData);
            }
            UIElementDrawParams p = new UIElementDrawParams(this, g, data);
            DrawPhase phases = DrawPhase.None;
            if (filter != null) phases = filter.GetPhasesToFilter(ref p);

            if (!Filtered(filter, phases, DrawPhase.BeforeDrawBackColor, ref p)) DrawBackColor(ref p, parentBackColor);
            Filtered(filter, phases, DrawPhase.AfterDrawBackColor, ref p);
            Filtered(filter, phases, DrawPhase.BeforeDrawImageBackground, ref p);
            if (!Filtered(filter, phases, DrawPhase.BeforeDrawBorders, ref p)) DrawBorders(ref p);
            if (DrawsImage)
            {
                if (!Filtered(filter, phases, DrawPhase.BeforeDrawImage, ref p)) DrawImage(ref p);
                Filtered(filter, phases, DrawPhase.AfterDrawImage, ref p);
            }
            if (!Filtered(filter, phases, DrawPhase.BeforeDrawForeground, ref p))
            {
                DrawForeground(ref p);
                Color back = IsTransparent && (p.AppearanceData.BackColor.IsEmpty || p.AppearanceData.BackColor == parentBackColor)
                    ? parentBackColor : p.AppearanceData.BackColor;
                for (int i = 0; i < m_children.Count; i++) m_children[i].Draw(g, filter, p.AppearanceData, back);
            }
            DrawFocus(ref p);
            Filtered(filter, phases, DrawPhase.AfterDrawFocus, ref p);
            Filtered(filter, phases, DrawPhase.AfterDrawElement, ref p);
        }

        private static bool Filtered(IUIElementDrawFilter filter, DrawPhase phases, DrawPhase phase, ref UIElementDrawParams p)
        {
            return filter != null && (phases & phase) != 0 && filter.DrawElement(phase, ref p);
        }

        internal virtual void DrawBackColor(ref UIElementDrawParams p, Color parentBackColor)
        {
            AppearanceData data = p.AppearanceData;
            if (data.BackColor.IsEmpty) return;
            if (IsTransparent && data.BackColor == parentBackColor) return;
            Rectangle r = Rect;
            if (!data.BackColor2.IsEmpty && data.BackGradientStyle != GradientStyle.Default && data.BackGradientStyle != GradientStyle.None && r.Width > 0 && r.Height > 0)
            {
                LinearGradientMode mode = data.BackGradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
                using (LinearGradientBrush brush = new LinearGradientBrush(r, data.BackColor, data.BackColor2, mode)) p.Graphics.FillRectangle(brush, r);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(data.BackColor)) p.Graphics.FillRectangle(brush, r);
            }
        }

        internal virtual void DrawBorders(ref UIElementDrawParams p)
        {
            if (BorderStyle == UIElementBorderStyle.None || BorderStyle == UIElementBorderStyle.Default) return;
            Color color = p.AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : p.AppearanceData.BorderColor;
            p.DrawBorders(BorderStyle, BorderSides, color, Rect, Rect);
        }

        internal virtual void DrawImage(ref UIElementDrawParams p) { }
        internal virtual void DrawForeground(ref UIElementDrawParams p) { }
        internal virtual void DrawFocus(ref UIElementDrawParams p) { }

        /// <summary>Draws <paramref name="text"/> in <paramref name="rect"/> with the appearance's font, color and alignment.</summary>
        internal static void DrawText(ref UIElementDrawParams p, string text, Rectangle rect, Font baseFont, bool wrap)
        {
            if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0) return;
            AppearanceData data = p.AppearanceData;
            Font font = data.FontData.CreateFont(baseFont ?? Control.DefaultFont);
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping;
            switch (data.TextHAlign)
            {
                case HAlign.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HAlign.Right: flags |= TextFormatFlags.Right; break;
                default: flags |= TextFormatFlags.Left; break;
            }
            switch (data.TextVAlign)
            {
                case VAlign.Top: flags |= TextFormatFlags.Top; break;
                case VAlign.Bottom: flags |= TextFormatFlags.Bottom; break;
                default: flags |= TextFormatFlags.VerticalCenter; break;
            }
            if (wrap || data.TextTrimming == TextTrimming.Word) flags |= TextFormatFlags.WordBreak;
            else flags |= TextFormatFlags.SingleLine;
            if (data.TextTrimming == TextTrimming.EllipsisCharacter) flags |= TextFormatFlags.EndEllipsis;
            else if (data.TextTrimming == TextTrimming.EllipsisWord) flags |= TextFormatFlags.WordEllipsis;
            Color color = data.ForeColor.IsEmpty ? SystemColors.ControlText : data.ForeColor;
            try
            {
                TextRenderer.DrawText(p.Graphics, text, font, rect, color, flags);
            }
            finally
            {
                if (!ReferenceEquals(font, baseFont)) font.Dispose();
            }
        }
    }

    /// <summary>An element that shows a line of text (captions, group-by rows).</summary>
    internal class TextUIElement : UIElement
    {
        internal TextUIElement(UIElement parent, string text) : base(parent) { Text = text; }

        internal string Text { get; set; }
        internal bool Wrap { get; set; }
        internal override bool IsTransparent { get { return true; } }

        internal override void DrawForeground(ref UIElementDrawParams p)
        {
            Control control = Control;
            DrawText(ref p, Text, Rect, control != null ? control.Font : null, Wrap);
        }
    }

    /// <summary>The child elements of an element.</summary>
    public class UIElementsCollection : IEnumerable
    {
        private readonly List<UIElement> m_list = new List<UIElement>();

        public int Count { get { return m_list.Count; } }
        public UIElement this[int index] { get { return m_list[index]; } }
        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }

        internal void Add(UIElement element) { m_list.Add(element); }
        internal void Clear() { m_list.Clear(); }
    }

    /// <summary>An element that shows an image.</summary>
    public class ImageUIElement : UIElement
    {
        public ImageUIElement(UIElement parent, Image image) : base(parent)
        {
            Image = image;
        }

        public Image Image { get; set; }

        internal override bool IsTransparent { get { return true; } }
        internal override bool DrawsImage { get { return Image != null; } }

        internal override void DrawImage(ref UIElementDrawParams p)
        {
            p.DrawImage(Image, Rect, true, null);
        }
    }

    /// <summary>The check box of a check-box cell.</summary>
    public class CheckIndicatorUIElement : UIElement
    {
        public CheckIndicatorUIElement(UIElement parent) : base(parent) { }

        internal CheckState CheckState { get; set; }
        internal override bool IsTransparent { get { return true; } }

        internal override void DrawForeground(ref UIElementDrawParams p)
        {
            ButtonState state = CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
            if (CheckState == CheckState.Indeterminate) state = ButtonState.Checked | ButtonState.Inactive;
            ControlPaint.DrawCheckBox(p.Graphics, Rect, state | ButtonState.Flat);
        }
    }

    /// <summary>The element an embedded editor draws a value in (the text of a cell).</summary>
    public class EmbeddableUIElementBase : UIElement
    {
        public EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext)
            : base(parent)
        {
            Owner = owner;
            Editor = editor;
            OwnerContext = ownerContext;
        }

        public EmbeddableEditorOwnerBase Owner { get; private set; }
        public EmbeddableEditorBase Editor { get; private set; }
        /// <summary>What the owner needs to find the value (for a grid: the cell).</summary>
        public object OwnerContext { get; private set; }

        /// <summary>Whether the value's text fits in the element without being cut.</summary>
        public bool IsDataFullyVisible
        {
            get
            {
                Control control = Control;
                if (Owner == null || Editor == null) return true;
                string text = Editor.DataValueToText(Owner.GetValue(OwnerContext), Owner, OwnerContext);
                if (string.IsNullOrEmpty(text)) return true;
                Font font = Owner.GetFont(OwnerContext) ?? (control != null ? control.Font : Control.DefaultFont);
                Size size = TextRenderer.MeasureText(text, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
                Rectangle r = RectInsideBorders;
                return size.Width <= r.Width && size.Height <= r.Height + 2;
            }
        }

        protected override object PrimaryContext { get { return OwnerContext; } }

        internal override bool IsTransparent { get { return true; } }

        internal override void DrawForeground(ref UIElementDrawParams p)
        {
            if (Owner == null || Editor == null) return;
            string text = Editor.DataValueToText(Owner.GetValue(OwnerContext), Owner, OwnerContext);
            Control control = Control;
            Font font = Owner.GetFont(OwnerContext) ?? (control != null ? control.Font : null);
            DrawText(ref p, text, RectInsideBorders, font, false);
        }
    }

    /// <summary>Arguments naming an element (mouse entering or leaving it).</summary>
    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    /// <summary>Lets the owner of a control change how its elements are drawn.</summary>
    public interface IUIElementDrawFilter
    {
        /// <summary>The phases of drawing <paramref name="drawParams"/>' element the filter wants to see.</summary>
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        /// <summary>Called for each asked phase; true means the filter drew it and the default drawing is skipped.</summary>
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>Lets the owner of a control look at or change the child elements created for an element.</summary>
    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    /// <summary>What a draw filter gets: the element, the graphics and the resolved appearance it is drawn with.</summary>
    public struct UIElementDrawParams
    {
        private readonly UIElement m_element;
        private readonly Graphics m_graphics;
        private readonly AppearanceData m_appearanceData;

        internal UIElementDrawParams(UIElement element, Graphics graphics, AppearanceData appearanceData)
        {
            m_element = element;
            m_graphics = graphics;
            m_appearanceData = appearanceData;
        }

        public UIElement Element { get { return m_element; } }
        public Graphics Graphics { get { return m_graphics; } }
        /// <summary>The values the element is drawn with; a filter may change them.</summary>
        public AppearanceData AppearanceData { get { return m_appearanceData; } }
        public Rectangle ElementDrawingRect { get { return m_element != null ? m_element.Rect : Rectangle.Empty; } }

        public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides)
        {
            Color color = m_appearanceData != null && !m_appearanceData.BorderColor.IsEmpty ? m_appearanceData.BorderColor : SystemColors.ControlDark;
            Rectangle r = ElementDrawingRect;
            DrawBorders(borderStyle, sides, color, r, r);
        }

        public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Rectangle rect, Rectangle clipRect)
        {
            DrawBorders(borderStyle, sides, borderColor, borderColor, borderColor, rect, clipRect);
        }

        public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Color borderColor3DBase,
            Color borderColor3DShadow, Rectangle rect, Rectangle clipRect)
        {
            if (m_graphics == null || borderStyle == UIElementBorderStyle.None) return;
            Color light = borderColor3DBase, dark = borderColor3DShadow;
            if (borderStyle == UIElementBorderStyle.Raised) { light = ControlPaint.LightLight(borderColor3DBase); dark = ControlPaint.Dark(borderColor3DShadow); }
            else if (borderStyle == UIElementBorderStyle.Inset) { light = ControlPaint.Dark(borderColor3DShadow); dark = ControlPaint.LightLight(borderColor3DBase); }
            using (Pen lightPen = CreatePen(borderStyle, light))
            using (Pen darkPen = CreatePen(borderStyle, borderStyle == UIElementBorderStyle.TwoColor ? dark : (light == dark ? light : dark)))
            {
                DrawSides(sides, lightPen, darkPen, lightPen, darkPen, rect, clipRect);
            }
        }

        public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Corners corners, Pen leftPen, Pen rightPen,
            Pen topPen, Pen bottomPen, Rectangle rect, Rectangle clipRect)
        {
            if (m_graphics == null || borderStyle == UIElementBorderStyle.None) return;
            DrawSides(sides, leftPen, rightPen, topPen, bottomPen, rect, clipRect);
        }

        private void DrawSides(Border3DSide sides, Pen left, Pen right, Pen top, Pen bottom, Rectangle rect, Rectangle clipRect)
        {
            Region oldClip = m_graphics.Clip;
            try
            {
                if (!clipRect.IsEmpty) m_graphics.SetClip(clipRect, CombineMode.Intersect);
                int x2 = rect.Right - 1, y2 = rect.Bottom - 1;
                if (top != null && (sides & Border3DSide.Top) != 0) m_graphics.DrawLine(top, rect.Left, rect.Top, x2, rect.Top);
                if (left != null && (sides & Border3DSide.Left) != 0) m_graphics.DrawLine(left, rect.Left, rect.Top, rect.Left, y2);
                if (bottom != null && (sides & Border3DSide.Bottom) != 0) m_graphics.DrawLine(bottom, rect.Left, y2, x2, y2);
                if (right != null && (sides & Border3DSide.Right) != 0) m_graphics.DrawLine(right, x2, rect.Top, x2, y2);
            }
            finally
            {
                m_graphics.Clip = oldClip;
            }
        }

        private static Pen CreatePen(UIElementBorderStyle style, Color color)
        {
            Pen pen = new Pen(color.IsEmpty ? SystemColors.ControlDark : color);
            switch (style)
            {
                case UIElementBorderStyle.Dashed: pen.DashStyle = DashStyle.Dash; break;
                case UIElementBorderStyle.Dotted: pen.DashStyle = DashStyle.Dot; break;
                case UIElementBorderStyle.Dotted4: pen.DashPattern = new float[] { 1f, 3f }; break;
            }
            return pen;
        }

        /// <summary>Draws <paramref name="image"/> into <paramref name="rect"/>, scaled down to fit when asked.</summary>
        public void DrawImage(Image image, Rectangle rect, bool scaleToFit, ImageAttributes imageAttributes)
        {
            if (m_graphics == null || image == null) return;
            Rectangle dest = rect;
            if (scaleToFit)
            {
                float scale = Math.Min(1f, Math.Min(rect.Width / (float)image.Width, rect.Height / (float)image.Height));
                Size size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                dest = new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
            }
            if (imageAttributes != null)
                m_graphics.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
            else
                m_graphics.DrawImage(image, dest);
        }
    }
}
