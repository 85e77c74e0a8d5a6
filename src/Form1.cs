/*
 * Launches an external program (vice\xvic.exe with vice\boraygammon.prg) on a background thread
 * and launches it again whenever a watched file changes. Shown starts a 15-second timer and calls
 * go(), which starts the BackgroundWorker only if it is idle. The worker plays a sound, raises the
 * window, runs the program and waits for it to exit, then stores the file's contents in the static
 * last and minimizes the window. Each timer tick rereads the file and calls go() when the contents
 * are non-empty and differ from last. Load switches the UI text to English unless the installed UI
 * culture's name contains "svenska".
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace bghelper
{
    [DesignerGenerated]
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns Timer1, which InitializeComponent creates with this container, so Dispose releases
        /// the timer together with the form.
        /// </summary>
        private IContainer components;

        [AccessedThroughProperty("Timer1")]
        private System.Windows.Forms.Timer _Timer1;

        [AccessedThroughProperty("RichTextBox1")]
        private RichTextBox _RichTextBox1;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        [AccessedThroughProperty("BackgroundWorker1")]
        private BackgroundWorker _BackgroundWorker1;

        /// <summary>
        /// File contents saved after the last run. The worker thread writes this and the timer tick
        /// on the UI thread compares against it. It starts empty.
        /// </summary>
        private static string last = "";

        /// <summary>
        /// Swedish by default; Form1_Load replaces it with English on other UI cultures.
        /// </summary>
        private static string alreadyOpenMessage = "VICE är väl redan öppet?";

        public Form1()
        {
            Load += new System.EventHandler(Form1_Load);
            Shown += new System.EventHandler(Form1_Shown);
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Components is null if InitializeComponent never ran, so the check avoids a null
                // dereference.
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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            Timer1 = new System.Windows.Forms.Timer(components);
            RichTextBox1 = new RichTextBox();
            Button1 = new Button();
            BackgroundWorker1 = new BackgroundWorker();
            SuspendLayout();
            Timer1.Interval = 15000;
            RichTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            RichTextBox1.BackColor = Color.White;
            RichTextBox1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            RichTextBox1.Location = new Point(12, 38);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.ReadOnly = true;
            RichTextBox1.Size = new Size(283, 413);
            RichTextBox1.TabIndex = 1;
            RichTextBox1.Text = resources.GetString("RichTextBox1.Text");
            Button1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Button1.BackColor = Color.FromArgb(224, 224, 255);
            Button1.Location = new Point(12, 9);
            Button1.Name = "Button1";
            Button1.Size = new Size(283, 23);
            Button1.TabIndex = 2;
            Button1.Text = "Öppna spelet";
            Button1.UseVisualStyleBackColor = false;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(192, 191, 255);
            ClientSize = new Size(307, 463);
            Controls.Add(Button1);
            Controls.Add(RichTextBox1);
            Location = new Point(10, 10);
            Name = "Form1";
            StartPosition = FormStartPosition.Manual;
            Text = "gammonhjälp -";
            ResumeLayout(false);
        }

        virtual internal System.Windows.Forms.Timer Timer1
        {
            get { return _Timer1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Delegates for the same target and method compare equal, so the new handler can
                // remove the one attached to the old timer before attaching to the new one.
                EventHandler handler = new EventHandler(Timer1_Tick);
                if (_Timer1 != null) _Timer1.Tick -= handler;
                _Timer1 = value;
                if (_Timer1 != null) _Timer1.Tick += handler;
            }
        }

        virtual internal RichTextBox RichTextBox1
        {
            get { return _RichTextBox1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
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
                EventHandler handler = new EventHandler(Button1_Click);
                if (_Button1 != null) _Button1.Click -= handler;
                _Button1 = value;
                if (_Button1 != null) _Button1.Click += handler;
            }
        }

        virtual internal System.ComponentModel.BackgroundWorker BackgroundWorker1
        {
            get { return _BackgroundWorker1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Only DoWork is attached; go() and DoWork together form the whole run cycle.
                DoWorkEventHandler handler = new DoWorkEventHandler(BackgroundWorker1_DoWork);
                if (_BackgroundWorker1 != null) _BackgroundWorker1.DoWork -= handler;
                _BackgroundWorker1 = value;
                if (_BackgroundWorker1 != null) _BackgroundWorker1.DoWork += handler;
            }
        }

        private void Timer1_Tick(object sender, System.EventArgs e)
        {
            // Skips the tick during a run, so the file is not polled while the program is open.
            if (BackgroundWorker1.IsBusy)
                return;

            try
            {
                // The path is relative to the working directory. A missing file throws, and the
                // catch below makes that tick do nothing.
                string str = My.MyProject.Computer.FileSystem.ReadAllText("vice\\BGAMMONSAVED");
                // Binary comparison of the new contents with last. Example: if last is "A",
                // reading "A" does nothing, reading "B" starts a run, and reading "" never does.
                if (Operators.CompareString(str, last, false) != 0 & Operators.CompareString(str, "", false) != 0)
                    go();
            }
            catch (System.Exception ex)
            {
                // The error is recorded and cleared at once, so a failed read only skips this
                // tick.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        public void go()
        {
            // RunWorkerAsync throws when the worker is already running, so every caller goes
            // through this check.
            if (!BackgroundWorker1.IsBusy)
                BackgroundWorker1.RunWorkerAsync();
        }

        private void Form1_Shown(object sender, System.EventArgs e)
        {
            // Polling starts only once the window is shown, and the first run starts immediately.
            Timer1.Enabled = true;
            go();
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            if (BackgroundWorker1.IsBusy)
                Interaction.MsgBox(alreadyOpenMessage, MsgBoxStyle.OkOnly, null);
            else
                go();
        }

        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // WaitToComplete blocks the worker until the sound ends, and only then is the window
            // raised.
            My.MyProject.Computer.Audio.Play("vice\\bghelper.wav", AudioPlayMode.WaitToComplete);
            // The window is worked only on the thread that made it.
            Invoke(new MethodInvoker(() =>
            {
                Focus();
                BringToFront();
                WindowState = FormWindowState.Minimized;
                // Minimizing and then restoring leaves the window in Normal state even if it was
                // minimized. Update then repaints it at once.
                WindowState = FormWindowState.Normal;
                Update();
            }));
            // Without a play mode the sound plays in the background, so the program starts while
            // it plays.
            My.MyProject.Computer.Audio.Play("vice\\bghelper.wav");
            // The wait is unlimited, so the worker stays busy until the program exits. Meanwhile
            // ticks are skipped and the button shows the message.
            Interaction.Shell("vice\\xvic.exe vice\\boraygammon.prg", AppWinStyle.NormalFocus, true, Timeout.Infinite);
            try
            {
                // Recording the contents after exit keeps the next tick from relaunching for the
                // same save. If the read fails, last and the window stay unchanged.
                last = My.MyProject.Computer.FileSystem.ReadAllText("vice\\BGAMMONSAVED");
                Invoke(new MethodInvoker(() => WindowState = FormWindowState.Minimized));
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            if (!My.MyProject.Computer.Info.InstalledUICulture.DisplayName.ToLower().Contains("svenska"))
            {
                Button1.Text = "Open the game";
                Text = "gammon help";
                alreadyOpenMessage = "VICE is already open?";
                // Reading Form2 through My.MyProject.Forms creates that form if needed, and its
                // resource text is used as this box's text.
                RichTextBox1.Text = My.MyProject.Forms.Form2.RichTextBox1.Text;
            }
        }

        private void RichTextBox1_TextChanged(object sender, System.EventArgs e)
        {
        }
    }
}
