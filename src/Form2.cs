/*
 * Help window with a read-only text box filled from the form's resources and a button that closes
 * it. Form1 also reads this box's text for its own display on non-Swedish systems.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace bghelper
{
    [DesignerGenerated]
    public class Form2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent here never assigns this, so Dispose's null check skips it.
        /// </summary>
        private IContainer components;

        [AccessedThroughProperty("RichTextBox1")]
        private RichTextBox _RichTextBox1;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        public Form2()
        {
            // Attached before InitializeComponent, so it is already in place when Load fires after
            // the form is shown.
            Load += new System.EventHandler(Form2_Load);
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form2));
            RichTextBox1 = new RichTextBox();
            Button1 = new Button();
            SuspendLayout();
            RichTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            RichTextBox1.BackColor = Color.White;
            RichTextBox1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RichTextBox1.Location = new Point(8, 9);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.ReadOnly = true;
            RichTextBox1.Size = new Size(285, 336);
            RichTextBox1.TabIndex = 0;
            RichTextBox1.Text = resources.GetString("RichTextBox1.Text");
            Button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Button1.Location = new Point(218, 351);
            Button1.Name = "Button1";
            Button1.Size = new Size(75, 23);
            Button1.TabIndex = 1;
            Button1.Text = "Close help";
            Button1.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(300, 379);
            Controls.Add(Button1);
            Controls.Add(RichTextBox1);
            Location = new Point(10, 100);
            Name = "Form2";
            StartPosition = FormStartPosition.Manual;
            Text = "BG Helper Help";
            ResumeLayout(false);
        }

        virtual internal RichTextBox RichTextBox1
        {
            get { return _RichTextBox1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Removes the handler from any previous box and attaches it to the new one, so
                // replacing the box moves the subscription.
                EventHandler handler = new EventHandler(RichTextBox1_TextChanged);
                if (_RichTextBox1 != null) _RichTextBox1.TextChanged -= handler;
                _RichTextBox1 = value;
                if (_RichTextBox1 != null) _RichTextBox1.TextChanged += handler;
            }
        }

        virtual internal Button Button1
        {
            get { return _Button1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Assigning Button1 in InitializeComponent wires Button1_Click through this
                // setter.
                EventHandler handler = new EventHandler(Button1_Click);
                if (_Button1 != null) _Button1.Click -= handler;
                _Button1 = value;
                if (_Button1 != null) _Button1.Click += handler;
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // If this disposes the form, the next read of My.MyProject.Forms.Form2 builds a new
            // one, because that accessor replaces disposed instances.
            Close();
        }

        /// <summary>
        /// Empty; attached in the constructor and does nothing.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
        }

        private void RichTextBox1_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
