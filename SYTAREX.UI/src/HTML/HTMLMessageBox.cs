/*
 * Shows HTML content as a modal message box with an optional icon and one to three buttons. The
 * static Show overloads turn a MessageBoxIcon into a resource image, create the form, call Init
 * and return the ShowDialog result, disposing the form afterwards. Init stores the button set in
 * _Buttons, labels and sizes the buttons, renders the HTML and sizes the form to fit it. The click
 * handlers then read _Buttons to map each of the three physical buttons to a DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.HTML
{
    public class HTMLMessageBox : Form
    {

        /// <summary>
        /// Read by all three click handlers. With AbortRetryIgnore, cmdYes returns Ignore, cmdNo
        /// returns Retry and cmdCancel returns Abort.
        /// </summary>
        private MessageBoxButtons _Buttons;

        private System.Windows.Forms.Button cmdNo;
        private System.Windows.Forms.Button cmdYes;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.PictureBox picGlyph;
        private System.Windows.Forms.HtmlPanel html;

        private System.ComponentModel.IContainer components = null;

        public HTMLMessageBox()
        {
            InitializeComponent();
        }

        public static DialogResult Show(string HTML, string Caption, MessageBoxButtons Buttons = MessageBoxButtons.OK, MessageBoxIcon Icon = MessageBoxIcon.Asterisk, string ButtonTextYes = "", string ButtonTextNo = "")
        {
            Image icon = null;
            // MessageBoxIcon.None matches no branch and leaves the image null, so Init shows no
            // glyph and starts the text at the glyph's left edge.
            if (Icon == MessageBoxIcon.Asterisk) icon = Properties.Resources.MessageBoxIconAsterisk;
            else if (Icon == MessageBoxIcon.Error) icon = Properties.Resources.MessageBoxIconError;
            else if (Icon == MessageBoxIcon.Exclamation) icon = Properties.Resources.MessageBoxIconExclamation;
            else if (Icon == MessageBoxIcon.Hand) icon = Properties.Resources.MessageBoxIconHand;
            else if (Icon == MessageBoxIcon.Information) icon = Properties.Resources.MessageBoxIconInformation;
            else if (Icon == MessageBoxIcon.Question) icon = Properties.Resources.MessageBoxIconQuestion;
            else if (Icon == MessageBoxIcon.Stop) icon = Properties.Resources.MessageBoxIconStop;
            return Show(HTML, Caption, Buttons, icon, ButtonTextYes, ButtonTextNo);
        }

        public static DialogResult Show(string HTML, string Caption, MessageBoxButtons Buttons = MessageBoxButtons.OK, Image Icon = null, string ButtonTextYes = "", string ButtonTextNo = "")
        {
            using (HTMLMessageBox Box = new HTMLMessageBox())
            {
                Box.Init(HTML, Caption, Buttons, Icon, ButtonTextYes, ButtonTextNo);
                // The result is returned before the using block disposes the form.
                return Box.ShowDialog();
            }
        }

        private void Init(string HTML, string Caption, MessageBoxButtons Buttons = MessageBoxButtons.OK, Image Icon = null, string ButtonTextYes = "", string ButtonTextNo = "")
        {
            _Buttons = Buttons;

            this.Text = Caption;

            // Button texts must not be null: an empty text picks the default label, but a null one
            // throws on .Length.
            if (Buttons == MessageBoxButtons.OK)
            {
                cmdYes.Text = (ButtonTextYes.Length > 0) ? ButtonTextYes : "OK";
                cmdNo.Visible = false;
                cmdCancel.Visible = false;
                AutoSizeButton(cmdYes);
                cmdYes.Left = (this.ClientRectangle.Width / 2) - (cmdYes.Width / 2);
                this.AcceptButton = cmdYes;
                // Enter and Esc both press the single button, so Esc also returns OK.
                this.CancelButton = cmdYes;
            }
            else if (Buttons == MessageBoxButtons.OKCancel)
            {
                cmdYes.Text = (ButtonTextYes.Length > 0) ? ButtonTextYes : "OK";
                cmdNo.Visible = false;
                AutoSizeButton(cmdYes);
                this.AcceptButton = cmdYes;
                this.CancelButton = cmdCancel;
            }
            else if (Buttons == MessageBoxButtons.RetryCancel)
            {
                cmdYes.Text = (ButtonTextYes.Length > 0) ? ButtonTextYes : "Retry";
                cmdNo.Visible = false;
                AutoSizeButton(cmdYes);
                this.AcceptButton = cmdYes;
                this.CancelButton = cmdCancel;
            }
            else if (Buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                cmdYes.Text = (ButtonTextYes.Length > 0) ? ButtonTextYes : "Ignore";
                cmdNo.Text = (ButtonTextNo.Length > 0) ? ButtonTextNo : "Retry";
                AutoSizeButton(cmdYes);
                AutoSizeButton(cmdNo);
                this.AcceptButton = cmdYes;
                this.CancelButton = cmdCancel;
            }
            else if (Buttons == MessageBoxButtons.YesNo)
            {
                cmdYes.Text = (ButtonTextYes.Length > 0) ? ButtonTextYes : "Yes";
                cmdNo.Text = (ButtonTextNo.Length > 0) ? ButtonTextNo : "No";
                cmdCancel.Visible = false;
                AutoSizeButton(cmdYes);
                AutoSizeButton(cmdNo);
                this.AcceptButton = cmdYes;
                // Esc presses No here, so closing with Esc returns DialogResult.No.
                this.CancelButton = cmdNo;
            }
            else if (Buttons == MessageBoxButtons.YesNoCancel)
            {
                cmdYes.Text = (ButtonTextYes.Length > 0) ? ButtonTextYes : "Yes";
                cmdNo.Text = (ButtonTextNo.Length > 0) ? ButtonTextNo : "No";
                AutoSizeButton(cmdYes);
                AutoSizeButton(cmdNo);
                this.AcceptButton = cmdYes;
                this.CancelButton = cmdCancel;
            }

            
            if (Icon != null)
            {
                picGlyph.Image = Icon;
                // picGlyph auto-sizes to the image, so its Right follows the icon width, and the
                // text starts 8 pixels past it.
                html.Left = picGlyph.Right + 8;
            }
            else
            {
                html.Left = picGlyph.Left;
            }
            html.Width = this.ClientRectangle.Width - html.Left - 12;
            // Every {0} in the HTMLMessageBoxFormat resource is replaced by the caller's HTML as
            // given.
            html.Text = Properties.Resources.HTMLMessageBoxFormat.Replace("{0}", HTML);
            html.HtmlContainer.BackgroundColor = "WhiteSmoke";
            // Panel and form heights come from the content's ActualBottom after it is assigned.
            // The panel gets 10 pixels of padding, and the form's extra 80 holds the title bar and
            // the button row.
            html.Height = (int)(html.HtmlContainer.ActualBottom + 10);
            this.Height = (int)(html.HtmlContainer.ActualBottom + 80);
            html.MeasureBounds();

            // Buttons are placed only after the form height is set, because their Top is measured
            // 6 pixels up from the bottom of the client area. cmdYes sits 14 pixels from the right
            // edge, cmdCancel sits 14 pixels left of it, and cmdNo lines up with the text's left
            // edge.
            cmdNo.Top = this.ClientRectangle.Height - cmdNo.Height - 6;
            cmdYes.Top = cmdNo.Top;
            cmdCancel.Top = cmdNo.Top;
            cmdYes.Left = this.ClientSize.Width - cmdYes.Width - 14;
            cmdCancel.Left = cmdYes.Left - cmdCancel.Width - 14;
            cmdNo.Left = html.Left;

        }

        private void AutoSizeButton(Button button)
        {
            // Reading Handle creates the window handle if needed, so measuring works before the
            // dialog is shown.
            using (Graphics graphics = Graphics.FromHwnd(this.Handle))
            {
                SizeF Size = graphics.MeasureString(button.Text, button.Font);
                // Example: text 40 pixels wide gives 60, which is raised to the 75-pixel minimum,
                // while text 90 pixels wide gives 110.
                int w = (int)(Size.Width + 10 + 10); // padding left + padding right
                if (w < 75) button.Width = 75;
                else button.Width = w;
            }
        }

        private void cmdNo_Click(object sender, EventArgs e)
        {
            if (this._Buttons == MessageBoxButtons.AbortRetryIgnore) DialogResult = System.Windows.Forms.DialogResult.Retry;
            else DialogResult = System.Windows.Forms.DialogResult.No;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (this._Buttons == MessageBoxButtons.AbortRetryIgnore) DialogResult = System.Windows.Forms.DialogResult.Abort;
            else DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void cmdYes_Click(object sender, EventArgs e)
        {
            // OK and OKCancel fall through to OK.
            if (_Buttons == MessageBoxButtons.YesNo || _Buttons == MessageBoxButtons.YesNoCancel) DialogResult = System.Windows.Forms.DialogResult.Yes;
            else if (_Buttons == MessageBoxButtons.RetryCancel) DialogResult = System.Windows.Forms.DialogResult.Retry;
            else if (_Buttons == MessageBoxButtons.AbortRetryIgnore) DialogResult = System.Windows.Forms.DialogResult.Ignore;
            else DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Init later overwrites these designer positions, laying out the buttons and panel from
        /// the content.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdNo = new System.Windows.Forms.Button();
            this.cmdYes = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.picGlyph = new System.Windows.Forms.PictureBox();
            this.html = new System.Windows.Forms.HtmlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picGlyph)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdNo
            // 
            this.cmdNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdNo.Location = new System.Drawing.Point(91, 308);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new System.Drawing.Size(87, 25);
            this.cmdNo.TabIndex = 0;
            this.cmdNo.Text = "No";
            this.cmdNo.UseVisualStyleBackColor = true;
            this.cmdNo.Click += new System.EventHandler(this.cmdNo_Click);
            // 
            // cmdYes
            // 
            this.cmdYes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdYes.Location = new System.Drawing.Point(453, 308);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new System.Drawing.Size(87, 25);
            this.cmdYes.TabIndex = 1;
            this.cmdYes.Text = "Yes";
            this.cmdYes.UseVisualStyleBackColor = true;
            this.cmdYes.Click += new System.EventHandler(this.cmdYes_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(359, 308);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(87, 25);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // picGlyph
            // 
            this.picGlyph.Location = new System.Drawing.Point(14, 13);
            this.picGlyph.Name = "picGlyph";
            this.picGlyph.Size = new System.Drawing.Size(60, 56);
            this.picGlyph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGlyph.TabIndex = 3;
            this.picGlyph.TabStop = false;
            // 
            // html
            // 
            this.html.AutoScroll = true;
            this.html.AutoScrollMinSize = new System.Drawing.Size(528, 13);
            this.html.BackColor = System.Drawing.Color.WhiteSmoke;
            this.html.Location = new System.Drawing.Point(91, 0);
            this.html.Name = "html";
            this.html.Size = new System.Drawing.Size(449, 303);
            this.html.TabIndex = 4;
            this.html.Text = "htmlPanel1";
            // 
            // HTMLMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(553, 346);
            this.ControlBox = false;
            this.Controls.Add(this.picGlyph);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdYes);
            this.Controls.Add(this.cmdNo);
            this.Controls.Add(this.html);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTMLMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTMLMessageBox";
            ((System.ComponentModel.ISupportInitialize)(this.picGlyph)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
       
    }
}
