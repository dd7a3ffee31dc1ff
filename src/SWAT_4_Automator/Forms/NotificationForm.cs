/*
 * Shows a tool-window list of error, warning and success messages, newest at the top, through the
 * static AddNotification, which works on the instance held in Current, so Current must be set
 * before any call. Each call stores its text and type and restarts a 300 ms timer. When the timer
 * fires, the stored item is listed, ItemAddedDelayed is raised and a sound plays. Closing only
 * hides the form, and its visibility is saved to settings.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace SWAT_4_Automator
{
    public class NotificationForm : Form
    {
        #region Events

        public event EventHandler ItemAddedDelayed;

        #endregion

        #region Members

        /// <summary>
        /// Hold the newest notification until the timer fires; AddNotification writes them and
        /// OnItemAddedDelayed reads them.
        /// </summary>
        NotifyType _lastNotifyType;
        String _lastText;

        #endregion

        #region Constructor

        public NotificationForm()
        {
            InitializeComponent();

            // Image order here must match NotifyType, because an item's image index is its type
            // minus one: Error (1) uses image 0, Warning uses 1 and Success uses 2.
            listView.SmallImageList = new ImageList();
            listView.SmallImageList.Images.Add(Properties.Resources.Error);
            listView.SmallImageList.Images.Add(Properties.Resources.Warning);
            listView.SmallImageList.Images.Add(Properties.Resources.Success);
        }

        #endregion

        #region Properties

        public static NotificationForm Current { get; set; }

        #endregion

        #region Overrides

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            //Keep track of this
            Properties.Settings.Default.NotificationsVisible = Visible;
        }

        /// <summary>
        /// Runs from timer_Tick once no new notification has come in for the timer interval.
        /// Success plays one fixed sound; errors and warnings pick one of two at random, as Next(0,
        /// 2) returns 0 or 1.
        /// </summary>
        void OnItemAddedDelayed()
        {
            Current.listView.Items.Insert(0, _lastText, (int)_lastNotifyType - 1);

            if (ItemAddedDelayed != null)
                ItemAddedDelayed(this, EventArgs.Empty);


            if (_lastNotifyType == NotifyType.Success)
            {
                Misc.PlaySound(Properties.Resources.SayBeep);
            }
            else
            {
                Random rand = new Random();
                int randNum = rand.Next(0, 2);

                if (randNum == 1)
                    Misc.PlaySound(Properties.Resources.TeamSay1);
                else
                    Misc.PlaySound(Properties.Resources.TeamSay2);

            }
        }

        public static void AddNotification(String text, NotifyType notifyType)
        {
            // Only errors bring a hidden window up; warnings and successes are listed without
            // showing it.
            if (notifyType == NotifyType.Error)
                Current.Show();

            //One still waiting is listed now, only the last of a burst is heard
            if (Current.timer.Enabled)
                Current.listView.Items.Insert(0, Current._lastText, (int)Current._lastNotifyType - 1);

            Current._lastText = text;
            Current._lastNotifyType = notifyType;

            // Stopping before starting restarts the countdown, so a burst of calls less than 300
            // ms apart is sounded once, after the last one.
            Current.timer.Stop();
            Current.timer.Start();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling and hiding keeps the form alive, so Current stays usable and the window
            // can be shown again.
            e.Cancel = true;
            Visible = false;

            base.OnClosing(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The single column spans the form, so each message uses the full width.
            listView.Columns[0].Width = Width;
        }

        #endregion

        #region Private Methods

        private void btnClear_Click(object sender, EventArgs e)
        {
            listView.Items.Clear();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();

            OnItemAddedDelayed();
        }

        #endregion

        #region Enum

        /// <summary>
        /// Values start at 1 so that value minus one is the image index set up in the constructor.
        /// </summary>
        public enum NotifyType
        {
            Error = 1,
            Warning,
            Success
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private ListView listView;
        private ColumnHeader columnHeader1;
        private RolloverButton btnClear;
        private Timer timer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationForm));
            this.listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.btnClear = new RolloverButton();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowColumnReorder = true;
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.AutoArrange = false;
            this.listView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            this.listView.GridLines = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Margin = new Padding(0);
            this.listView.Name = "listView";
            this.listView.Scrollable = false;
            this.listView.ShowGroups = false;
            this.listView.Size = new System.Drawing.Size(528, 115);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Notifications";
            this.columnHeader1.Width = 522;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClear.AutoSize = true;
            this.btnClear.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Cursor = Cursors.Hand;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Image = Properties.Resources.Clear;
            this.btnClear.Location = new System.Drawing.Point(503, 118);
            this.btnClear.MouseDownImage = null;
            this.btnClear.MouseEnterImage = Properties.Resources.ClearIllum;
            this.btnClear.MouseLeaveImage = Properties.Resources.Clear;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(22, 22);
            this.btnClear.TabIndex = 2;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // timer
            // 
            this.timer.Interval = 300;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // NotificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 143);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.listView);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "TOC";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
