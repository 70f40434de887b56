/*
 * A progress bar drawn entirely by the control: the part filled with ForeColor is proportional to
 * Value within Minimum..Maximum, and a centred caption is built from StatusMessage and,
 * optionally, the percentage. Property setters invalidate on change so OnPaint redraws. The
 * Minimum and Maximum setters keep min ≤ max and pull Value into range, while Value itself rejects
 * values outside the range. The caption is drawn twice, in swapped colours under two clip regions,
 * so it stays readable over both the filled and the empty part. Designer descriptions are
 * localized through the nested attribute.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;

namespace SOLRENEX.PELTALIN.Client.ClientTool.Controls
{
    [ToolboxBitmap(typeof(PercentageProgress))]
    public class PercentageProgress : Control
    {
        public PercentageProgress()
        {
            // All drawing happens in OnPaint with no background erase, and double buffering keeps
            // repeated redraws from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            TabStop = false;
        }

        private BorderStyle border = BorderStyle.FixedSingle;

        [LocalizedDescription("Descr.BorderStyle")]
        [Category("Appearance")]
        [DefaultValue(BorderStyle.FixedSingle)]
        public BorderStyle BorderStyle
        {
            get { return border; }
            set
            {
                if (value != border)
                {
                    border = value;
                    Invalidate();
                }
            }
        }

        private bool showPercentage;

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowPercentage
        {
            get { return showPercentage; }
            set
            {
                if (value != showPercentage)
                {
                    showPercentage = value;
                    Invalidate();
                }
            }
        }

        private string statusMessage = "";

        [Category("Appearance")]
        [DefaultValue("Please Wait")]
        public string StatusMessage
        {
            get { return statusMessage; }
            set
            {
                if (value != statusMessage)
                {
                    statusMessage = value;
                    Invalidate();
                }
            }
        }

        private int currentValue;

        [Category("Behavior")]
        [LocalizedDescription("Descr.Value")]
        [DefaultValue(0)]
        public int Value
        {
            get { return currentValue; }
            set
            {
                if (value < Minimum || value > Maximum)
                    throw new ArgumentException(Lookup("ExArgRange"));
                if (currentValue != value)
                {
                    currentValue = value;
                    Invalidate();
                }
            }
        }

        private int min;

        [Category("Behavior")]
        [LocalizedDescription("Descr.Minimum")]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return min; }
            set
            {
                min = value;
                if (min > max)
                    max = value;
                if (Value < min)
                    Value = min;
            }
        }

        private int max = 100;

        [Category("Behavior")]
        [LocalizedDescription("Descr.Maximum")]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return max; }
            set
            {
                max = value;
                if (max < min)
                    min = value;
                if (Value > max)
                    Value = max;
            }
        }

        /// <summary>
        /// An empty range (min == max) gives position 0 and divisor 1, so the bar draws empty at 0%
        /// rather than dividing by zero. Example: with 0..200, value 50 and width 300, the
        /// percentage is 25 and the fill is 75 pixels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;

            int range = Maximum - Minimum;
            int position = range == 0 ? 0 : Value - Minimum;
            if (range == 0)
                range = 1;
            // Integer division truncates, so 199 of 200 shows 99%; the product is taken in 64 bits,
            // so positions in the millions do not overflow.
            int percent = (int)((long)position * 100 / range);

            using (StringFormat sf = new StringFormat())
            using (Brush foreground = new SolidBrush(ForeColor))
            using (Brush background = new SolidBrush(BackColor))
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                // Example: message "Saving" with percentage shown gives "Saving: 25%". No message
                // and no percentage gives an empty caption.
                string statusString = "";
                if (showPercentage)
                {
                    if (statusMessage.Length > 0)
                    {
                        statusString = String.Format("{0}: {1}%", statusMessage, percent);
                    }
                    else
                    {
                        statusString = String.Format("{0}%", percent);
                    }
                }
                else
                {
                    if (statusMessage.Length > 0)
                    {
                        statusString = statusMessage;
                    }
                    else
                    {
                        statusString = "";
                    }
                }

                // First pass: clip to the filled part, fill it, and draw the caption in the
                // background colour across the whole control; the clip keeps only the letters over
                // the fill.
                Rectangle r = ClientRectangle;
                r.Width = (int)((long)r.Width * position / range);
                g.SetClip(r);
                g.FillRectangle(foreground, r);
                g.DrawString(statusString, Font, background, ClientRectangle, sf);

                // Second pass: the remaining empty part is filled, and the caption is drawn in the
                // foreground colour.
                r.X = r.Width;
                r.Width = ClientRectangle.Width - r.X;
                g.SetClip(r);
                g.FillRectangle(background, r);
                g.DrawString(statusString, Font, foreground, ClientRectangle, sf);

                // The clip is restored to the paint area before the border is drawn around the
                // whole control; BorderStyle.None draws no border.
                g.SetClip(pe.ClipRectangle);
                switch (BorderStyle)
                {
                    case BorderStyle.FixedSingle:
                        ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
                        break;
                    case BorderStyle.Fixed3D:
                        ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
                        break;
                }
            }

            base.OnPaint(pe);
        }

        #region Props
        /// <summary>
        /// Text and BackgroundImage are hidden from the designer and the editor because OnPaint
        /// uses neither.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        public override string Text { get { return base.Text; } set { base.Text = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        public override Image BackgroundImage { get { return base.BackgroundImage; } set { base.BackgroundImage = value; } }

        /// <summary>
        /// DefaultValue(false) matches the constructor, so the designer does not write out the
        /// value false.
        /// </summary>
        [DefaultValue(false)]
        public bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }
        #endregion

        #region Color
        /// <summary>
        /// These flags record whether a colour was set explicitly. Setting Color.Empty clears the
        /// flag, so the getters fall back to SystemColors.Window and SystemColors.Highlight, and
        /// only that reset makes an explicit Invalidate call.
        /// </summary>
        private bool backColorSet;
        private bool foreColorSet;

        public override Color BackColor
        {
            get
            {
                return backColorSet ? base.BackColor : SystemColors.Window;
            }
            set
            {
                backColorSet = (value != Color.Empty);
                base.BackColor = value;
                if (!backColorSet) Invalidate();
            }
        }

        public override Color ForeColor
        {
            get
            {
                return foreColorSet ? base.ForeColor : SystemColors.Highlight;
            }
            set
            {
                foreColorSet = (value != Color.Empty);
                base.ForeColor = value;
                if (!foreColorSet) Invalidate();
            }
        }
        #endregion

        #region Localization
        /// <summary>
        /// A new ResourceManager reads the resources named after this type on each call; GetString
        /// returns null for a key it lacks.
        /// </summary>
        private static string Lookup(string res) { return new ResourceManager(typeof(PercentageProgress)).GetString(res); }

        #region Resource Description Attribute
        [AttributeUsage(AttributeTargets.Property)]
        public class LocalizedDescriptionAttribute : DescriptionAttribute
        {
            bool gotString;
            public LocalizedDescriptionAttribute(string res) : base(res) { }
            public override string Description
            {
                get
                {
                    if (!gotString)
                    {
                        gotString = true;
                        string str = PercentageProgress.Lookup(DescriptionValue);
                        if (null != str) DescriptionValue = str;
                    }
                    return base.Description;
                }
            }
        }
        #endregion

        #endregion
    }
}
