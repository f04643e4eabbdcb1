/*
 * A fixed-size search bar made of a text box with two image buttons beside it, all built at
 * construction by InitializeComponent. Button clicks and the Enter key wrap the box's current text
 * in a SearchEventArgs and raise OnSearchDown or OnSearchUp, with this control as sender.
 * Listeners subscribe to those two events, and the control does no searching itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace searchctl
{
    public class searchctlControl : UserControl
    {
        private TextBox SearchTextBox;
        private Button SearchDownbtn;
        private Button SearchUpbtn;
        private Container components;

        public searchctlControl()
        {
            // This must run first, because the click and key handlers read SearchTextBox, which
            // stays null until it is created here.
            InitializeComponent();
        }

        public event SearchDownEventHandler OnSearchDown;

        public event SearchUpEventHandler OnSearchUp;

        /// <summary>
        /// Copying to a local first means a handler removed on another thread between the null
        /// check and the call cannot cause a null call.
        /// </summary>
        protected void raise_OnSearchDown(object sender, SearchEventArgs e)
        {
            SearchDownEventHandler handler = OnSearchDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Uses the same local-copy pattern as raise_OnSearchDown; with no subscribers, the call
        /// does nothing.
        /// </summary>
        protected void raise_OnSearchUp(object sender, SearchEventArgs e)
        {
            SearchUpEventHandler handler = OnSearchUp;
            if (handler != null)
            {
                handler(sender, e);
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

        /// <summary>
        /// The pieces sit left to right: the box spans x 0 to 120, the down button starts at 121,
        /// and the up button starts at 143 and ends at 166, the control's width.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(searchctlControl));
            this.SearchTextBox = new TextBox();
            this.SearchDownbtn = new Button();
            this.SearchUpbtn = new Button();
            this.SuspendLayout();
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Location = new Point(0, 1);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new Size(120, 20);
            this.SearchTextBox.TabIndex = 0;
            this.SearchTextBox.KeyPress += new KeyPressEventHandler(this.SearchTextBox_KeyPress);
            // 
            // SearchDownbtn
            // 
            this.SearchDownbtn.Image = (Image)resources.GetObject("SearchDownbtn.Image");
            this.SearchDownbtn.Location = new Point(121, 0);
            this.SearchDownbtn.Name = "SearchDownbtn";
            this.SearchDownbtn.Size = new Size(23, 22);
            this.SearchDownbtn.TabIndex = 1;
            this.SearchDownbtn.UseVisualStyleBackColor = true;
            this.SearchDownbtn.Click += new EventHandler(this.SearchDownbtn_Click);
            // 
            // SearchUpbtn
            // 
            this.SearchUpbtn.Image = (Image)resources.GetObject("SearchUpbtn.Image");
            this.SearchUpbtn.Location = new Point(143, 0);
            this.SearchUpbtn.Name = "SearchUpbtn";
            this.SearchUpbtn.Size = new Size(23, 22);
            this.SearchUpbtn.TabIndex = 2;
            this.SearchUpbtn.UseVisualStyleBackColor = true;
            this.SearchUpbtn.Click += new EventHandler(this.SearchUpbtn_Click);
            // 
            // searchctlControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.SearchUpbtn);
            this.Controls.Add(this.SearchDownbtn);
            this.Controls.Add(this.SearchTextBox);
            this.Name = "searchctlControl";
            this.Size = new Size(166, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// An empty box raises nothing from either button.
        /// </summary>
        private void SearchDownbtn_Click(object sender, EventArgs e)
        {           
            // Equals("") rejects only an exactly empty string, so a box holding only spaces still
            // raises the event.
            if (!SearchTextBox.Text.Equals(""))
             {
                SearchDown(SearchTextBox.Text);
            }
        }

        private void SearchUpbtn_Click(object sender, EventArgs e)
        {
            if (!SearchTextBox.Text.Equals(""))
            {
                SearchEventArgs s = new SearchEventArgs(SearchTextBox.Text);
                raise_OnSearchUp(this, s);
            }           
        }

        /// <summary>
        /// Both the Enter key and the down button route through here, so sender is always this
        /// control.
        /// </summary>
        private void SearchDown(String str)
        {                     
            SearchEventArgs s = new SearchEventArgs(str);
            raise_OnSearchDown(this, s);           
        }

        /// <summary>
        /// Enter (KeyChar 13) searches down with no empty-text check, so down handlers may receive
        /// an empty string, while up has no keyboard path.
        /// </summary>
        private void SearchTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {                
                SearchDown(SearchTextBox.Text);               
            }
        }

    }
}
