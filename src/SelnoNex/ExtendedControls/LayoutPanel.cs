/*
 * A panel that places its children left to right in rows, with ControlSpacing pixels before and
 * between them, and wraps to a new row when a child would reach the right edge. Layout runs again
 * when a child is removed, when the panel resizes (if LayoutOnResize is set), and after
 * AddControlsAndLayout replaces all the children.
 */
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

        public bool LayoutOnResize { get; set; }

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

        /// <summary>
        /// Each position uses the current child's own size multiplied by its column or row index,
        /// so the grid only lines up evenly when all children are the same size. For example, with
        /// spacing 10, width 100 and panel Width 350: x is 10, 120 and 230, then the next x of 340
        /// fails because 440 is not less than 350. That child wraps to x=10 on row 1.
        /// </summary>
        public void LayoutControls()
        {
            // Scrolling back to the origin makes the computed locations match unscrolled client
            // coordinates.
            AutoScrollPosition = Point.Empty;
            
            int columnIndex = 0, rowIndex = 0;
            foreach (Control c in this.Controls)
            {
                var x = _controlSpacing + (c.Width + _controlSpacing) * columnIndex;
                var y = _controlSpacing + (_controlSpacing + c.Height) * rowIndex;
                columnIndex++;

                var loc = new Point(x, y);
                if (x + c.Width < Width)
                    c.Location = loc;
                else
                {
                    columnIndex = 0;
                    rowIndex++;
                    x = _controlSpacing + (_controlSpacing + c.Width) * columnIndex;
                    y = _controlSpacing + (_controlSpacing + c.Height) * rowIndex;

                    Point loc2 = new Point(x, y);

                    if (!c.Location.Equals(loc2))
                        c.Location = loc2;

                    columnIndex++;
                }
            }
        }
        /// <summary>
        /// Replaces all the children in one step. Controls.Clear only detaches the old children and
        /// does not dispose them.
        /// </summary>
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

        /// <summary>
        /// Lays the remaining children out again so that no gap is left where the removed child
        /// was.
        /// </summary>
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
            if (!LayoutOnResize)
                return;
            SuspendLayout();
            LayoutControls();
            ResumeLayout();
        }

        #endregion
    }
}
