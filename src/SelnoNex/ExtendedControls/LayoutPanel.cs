using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelnoNex.ExtendedControls
{
    class LayoutPanel : Panel
    {
        #region Fields

        int _controlSpacing = 10;

        #endregion

        #region Properties

        bool _layoutOnResize;
        public bool LayoutOnResize { get => _layoutOnResize; set => _layoutOnResize = value; }

        [Description("Indicates how much space there will be between the child controls"),
        DefaultValue(10),
        Category("Layout")]
        public int ControlSpacing
        {
            get
            {
                return this._controlSpacing;
            }

            set
            {
                this._controlSpacing = value;
            }
        }

        #endregion

        #region Constructors

        public LayoutPanel()
        {
            LayoutOnResize = true;
        }

        #endregion

        #region Methods

        public void LayoutControls()
        {
            AutoScrollPosition = Point.Empty;
            
            int rowIndex = 0, controlX = 0, rowControlY = 0;
            foreach (Control c in this.Controls)
            {
                var x = controlX = _controlSpacing + (c.Width + _controlSpacing) * rowIndex;
                var y = _controlSpacing + (_controlSpacing + c.Height) * rowControlY;
                rowIndex++;

                var loc = new Point(x, y);
                if (controlX + c.Width < Width)
                    c.Location = loc;
                else
                {
                    rowIndex = 0;
                    rowControlY++;
                    var controlX2 = x = controlX = _controlSpacing + (_controlSpacing + c.Width) * rowIndex;
                    var rowControlY2 = y = _controlSpacing + (_controlSpacing + c.Height) * rowControlY;

                    Point loc2 = new Point(controlX2, rowControlY2);

                    if (!c.Location.Equals(loc2))
                        c.Location = loc2;

                    rowIndex++;
                }
            }
        }
        public void AddControlsAndLayout(params Control[] controls)
        {
            SuspendLayout();
            Controls.Clear();
            Controls.AddRange(controls);
            LayoutControls();
            ResumeLayout();
        }
        
        #endregion

        #region Overrides

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            SuspendLayout();
            LayoutControls();
            ResumeLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SuspendLayout();
            LayoutControls();
            ResumeLayout();
        }

        #endregion
    }
}
