/*
 * Shows a borderless splash form that paints a linear gradient over its background and then draws
 * each entry of an editable text list, passing each entry the form's font and a chosen assembly.
 * Changing the assembly, the gradient colors or the angle invalidates the form so the next paint
 * uses the new values. A nested collection editor lets the designer add, replace and delete text
 * entries, and repaints the edited form after each change.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Drawing.Design;

#endregion

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class SplashScreenWindowBase : Form
    {
        #region Private Members

        /// <summary>
        /// Gradient start color, end color and angle, read on every background paint.
        /// </summary>
        private Color m_bgColor1;
        private Color m_bgColor2;
        private float m_bgGradientAngle;

        private TextCollection m_texts;
        /// <summary>
        /// Handed to every text entry when drawing.
        /// </summary>
        private Assembly m_assembly;

        private IContainer components;

        #endregion

        #region Construction

        public SplashScreenWindowBase()
        {
            InitializeComponent();
            
            // The back-reference lets the collection know which form owns it.
            m_texts = new TextCollection();
            m_texts.Parent = this;

            // By default this is the assembly containing this class; set AssemblyToShow to draw
            // details from another one.
            m_assembly = Assembly.GetExecutingAssembly();
        }

        //
        // Properties
        //

        public Assembly AssemblyToShow
        {
            get
            {
                return m_assembly;
            }
            set
            {
                m_assembly = value;
                Invalidate();
            }
        }

        [
            Localizable(true),
            Category("Splash Screen")
        ]
        public Color GradientBackgroundColor1
        {
            get
            {
                return m_bgColor1;
            }
            set
            {
                m_bgColor1 = value;
                this.Invalidate();
            }
        }

        [
            Localizable(true),
            Category("Splash Screen")
        ]
        public Color GradientBackgroundColor2
        {
            get
            {
                return m_bgColor2;
            }
            set
            {
                m_bgColor2 = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Zero is not serialized by the designer; at zero degrees the gradient runs from left to
        /// right.
        /// </summary>
        [
            Localizable(true),
            Category("Splash Screen"),
            DefaultValue(0.0f)
        ]
        public float GradientAngle
        {
            get
            {
                return m_bgGradientAngle;
            }
            set
            {
                m_bgGradientAngle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Content serialization makes the designer save the individual entries, so no setter is
        /// needed.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            Category("Splash Screen"),
            Editor(typeof(TextCollectionEditor), typeof(UITypeEditor))
        ]
        public TextCollection Texts
        {
            get
            {
                return m_texts;
            }
        }

        //
        // Methods
        //

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);

            // The gradient covers the whole client area on top of what the base painted; a
            // zero-width or zero-height client area makes the brush constructor throw.
            using (Brush brush = new LinearGradientBrush(ClientRectangle, m_bgColor1, m_bgColor2, m_bgGradientAngle))
            {
                pevent.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
        }

        protected void Draw(Graphics g, Rectangle rect)
        {
            // Entries are drawn in list order, so later entries paint over earlier ones.
            foreach (SplashScreenTextBase text in m_texts)
            {
                // Null entries are skipped.
                if (text != null)
                {
                    // The collection is reassigned on every paint, so entries added through the
                    // designer also point at the list they are in.
                    text.Collection = m_texts;
                    text.Draw(g, rect, Font, m_assembly);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashScreenWindowBase));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Agilent.MassMelvavelmetry.Icpms.Properties.Resources.ZenveDexSplashScreen;
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreenWindowBase";
            this.ResumeLayout(false);
        }

        //
        // Collection Members
        //

        public class TextCollection : List<SplashScreenTextBase>
        {
            private SplashScreenWindowBase m_parent;

            public TextCollection()
            {
            }

            internal SplashScreenWindowBase Parent
            {
                get
                {
                    return m_parent;
                }
                set
                {
                    m_parent = value;
                }
            }
        }

        //
        // Collection Editor
        //
        public class TextCollectionEditor : CollectionEditor
        {
            public TextCollectionEditor(Type type)
                : base(type)
            {
            }

            private void OnChange()
            {
                // The editor's context instance is the object whose property is being edited, so
                // this is null when that object is not a splash form.
                SplashScreenWindowBase parent = Context.Instance as SplashScreenWindowBase;

                if (parent != null)
                {
                    parent.Invalidate();
                }
            }

            protected override Type[] CreateNewItemTypes()
            {
                // Only the base text type is offered when adding new entries.
                return new Type[] { typeof(SplashScreenTextBase) };
            }

            protected override object SetItems(object editValue, object[] value)
            {
                // The base call stores the edited items before the repaint, so the form draws the
                // new list.
                object retObj = base.SetItems(editValue, value);

                OnChange();

                return retObj;
            }

            protected override void DestroyInstance(object instance)
            {
                base.DestroyInstance(instance);

                SplashScreenWindowBase parent = Context.Instance as SplashScreenWindowBase;

                if (parent != null)
                {
                    // The destroyed entry is removed from the form's list so it is not drawn
                    // again.
                    parent.Texts.Remove((SplashScreenTextBase)instance);
                }

                OnChange();
            }
        }

        #endregion
    }
}
