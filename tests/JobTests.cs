/*
 * Tests the main form's launch cycle by reflection, with every test run on one shared STA thread.
 * Each call to OnUiThread first moves into the stubs folder, clears the pid file and writes a
 * fresh random save text. It then queues the test on the thread from StartUiThread and blocks
 * until the test ends, rethrowing any failure. The emulator in stubs adds one log line per start
 * and writes its pid file, so Starts counts launches and EndLaunch kills that process to let the
 * worker finish. Ticks and clicks are raised by invoking the protected OnTick and OnClick
 * directly.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace bghelper.Tests
{
    /// <summary>
    /// Drives the program's own classes in stubs/, the run folder that stubs/start lays out, with
    /// the stand-in emulator.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Includes non-public and static members, so tests can read private fields such as last
        /// and alreadyOpenMessage.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly Type Project = typeof(Form1).Assembly.GetType("bghelper.My.MyProject");
        private static readonly string Stubs = FindStubs(AppDomain.CurrentDomain.BaseDirectory);
        private static readonly string SaveFile = Path.Combine(Stubs, "vice", "BGAMMONSAVED");
        private static readonly string PidFile = Path.Combine(Stubs, "vice", "xvic.pid");
        private static readonly string LogFile = Path.Combine(Stubs, "vice", "xvic.log");

        /// <summary>
        /// Walks up parent folders from the test output folder until one holds stubs/start.
        /// TrimEnd('/') keeps GetDirectoryName from returning the same folder for a path with a
        /// trailing slash.
        /// </summary>
        private static string FindStubs(string folder) =>
            File.Exists(Path.Combine(folder, "stubs", "start")) ? Path.Combine(folder, "stubs") : FindStubs(Path.GetDirectoryName(folder.TrimEnd('/')));

        /// <summary>
        /// A Type as target reads a static member with a null instance. A property is tried first,
        /// then a field, and a name that matches neither throws.
        /// </summary>
        private static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            PropertyInfo property = type.GetProperty(name, Any);
            return property != null ? property.GetValue(instance) : type.GetField(name, Any).GetValue(instance);
        }

        /// <summary>
        /// Looks the method up by name alone, so the name must not be overloaded or GetMethod
        /// throws.
        /// </summary>
        private static void Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, Any).Invoke(target, args);

        private static object Forms => Get(Project, "Forms");
        /// <summary>
        /// Reads the default instance through Forms. Each test disposes it, so the next read gives
        /// a new form, as the help form test checks for Form2.
        /// </summary>
        private static Form1 Form1 => (Form1)Get(Forms, "Form1");
        private static BackgroundWorker Worker(Form1 form) => (BackgroundWorker)Get(form, "BackgroundWorker1");
        private static void Tick(Form1 form) => Call(Get(form, "Timer1"), "OnTick", EventArgs.Empty);
        private static void Click(object form) => Call(Get(form, "Button1"), "OnClick", EventArgs.Empty);
        /// <summary>
        /// Zero until the log file exists.
        /// </summary>
        private static int Starts() => File.Exists(LogFile) ? File.ReadAllLines(LogFile).Length : 0;

        /// <summary>
        /// Pumps messages between polls so worker completions posted to this thread can run. Fails
        /// the test after 20 seconds.
        /// </summary>
        private static void WaitUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits for the stand-in emulator to start, ends it and waits for the launch to return.</summary>
        private static void EndLaunch(Form1 form)
        {
            // The trailing newline shows the pid is fully written before it is parsed.
            WaitUntil(() => File.Exists(PidFile) && File.ReadAllText(PidFile).EndsWith("\n"));
            Process.GetProcessById(int.Parse(File.ReadAllText(PidFile).Trim())).Kill();
            // Removing the file makes a later EndLaunch wait for the next start's pid rather than
            // reuse this one.
            File.Delete(PidFile);
            WaitUntil(() => !Worker(form).IsBusy);
        }

        /// <summary>
        /// Runs a test on the one thread that all tests share: Mono posts every BackgroundWorker
        /// completion to the first thread that made a control. The form is new for each test.
        /// </summary>
        private static void OnUiThread(Action<Form1> test)
        {
            ExceptionDispatchInfo failure = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            // The launch logs the relative path vice\boraygammon.prg, so relative paths must
            // resolve under stubs.
            Directory.SetCurrentDirectory(Stubs);
            File.Delete(PidFile);
            // A new random text differs from whatever a launch recorded, which
            // Tick_WithNewSaveText_Launches relies on.
            File.WriteAllText(SaveFile, Guid.NewGuid().ToString());
            Tests.Add(() =>
            {
                try
                {
                    Form1 form = Form1;
                    // A form that launches has been shown, so it has its window.
                    _ = form.Handle;
                    try
                    {
                        test(form);
                    }
                    finally
                    {
                        // A launch left running would keep the emulator alive into the next test.
                        if (Worker(form).IsBusy)
                            EndLaunch(form);
                        form.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Captured so the waiting test thread rethrows it with its original stack
                    // trace.
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
                done.Set();
            });
            done.Wait();
            failure?.Throw();
        }

        /// <summary>
        /// Started once, when the class is first used; later tests queue onto the same thread.
        /// </summary>
        private static readonly BlockingCollection<Action> Tests = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> tests = new BlockingCollection<Action>();
            // A launch must work the window only on the thread that made it.
            Control.CheckForIllegalCrossThreadCalls = true;
            Thread thread = new Thread(() =>
            {
                foreach (Action test in tests.GetConsumingEnumerable())
                    test();
            });
            // A background thread does not keep the test process alive after the run.
            thread.IsBackground = true;
            // Windows Forms controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tests;
        }

        [Fact]
        public void Start_MakesForm1TheMainForm() => OnUiThread(form =>
        {
            object application = Get(Project, "Application");
            Call(application, "OnCreateMainForm");
            Assert.Same(form, Get(application, "MainForm"));
        });

        [Fact]
        public void Language_OtherThanSwedish_ShowsEnglishTextsAndForm2Help() => OnUiThread(form =>
        {
            // Load is raised alone: showing the form would launch too.
            Call(form, "OnLoad", EventArgs.Empty);
            Assert.Equal("Open the game", ((Button)Get(form, "Button1")).Text);
            Assert.Equal("gammon help", form.Text);
            Assert.Equal("VICE is already open?", Get(typeof(Form1), "alreadyOpenMessage"));
            string help = new ComponentResourceManager(typeof(Form2)).GetString("RichTextBox1.Text");
            Assert.Equal(help, ((RichTextBox)Get(form, "RichTextBox1")).Text);
        });

        [Fact]
        public void Launch_RunsTheGameThenRecordsTheSaveAndMinimizes() => OnUiThread(form =>
        {
            // The launch adds one log line. Save text written before the emulator is killed
            // becomes the recorded last text, and the form ends minimized.
            int before = Starts();
            form.go();
            WaitUntil(() => Starts() == before + 1);
            Assert.Equal("vice\\boraygammon.prg", File.ReadAllLines(LogFile)[before]);
            File.WriteAllText(SaveFile, "move 1");
            EndLaunch(form);
            Assert.Equal("move 1", Get(typeof(Form1), "last"));
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
        });

        [Fact]
        public void Button_WhenIdle_Launches() => OnUiThread(form =>
        {
            Click(form);
            Assert.True(Worker(form).IsBusy);
        });

        [Fact]
        public void Tick_WithNewSaveText_Launches() => OnUiThread(form =>
        {
            Tick(form);
            Assert.True(Worker(form).IsBusy);
        });

        [Fact]
        public void Tick_IgnoresTheRecordedTextAnEmptyAndAMissingSaveFile() => OnUiThread(form =>
        {
            // Once a launch has recorded the current text, ticks with that same text, with an
            // empty file and with no file each start nothing.
            form.go();
            EndLaunch(form);
            Tick(form);
            Assert.False(Worker(form).IsBusy);
            File.WriteAllText(SaveFile, "");
            Tick(form);
            Assert.False(Worker(form).IsBusy);
            File.Delete(SaveFile);
            Tick(form);
            Assert.False(Worker(form).IsBusy);
        });

        [Fact]
        public void WhileALaunchRuns_TickAndGoStartNothingMore() => OnUiThread(form =>
        {
            // The save changes mid-launch, yet neither Tick nor go starts a second emulator, so
            // the count stays at before + 1.
            int before = Starts();
            form.go();
            WaitUntil(() => Starts() == before + 1);
            File.WriteAllText(SaveFile, "move 2");
            Tick(form);
            form.go();
            EndLaunch(form);
            Assert.Equal(before + 1, Starts());
        });

        [Fact]
        public void HelpForm_CloseHelp_DisposesItAndTheNextIsNew() => OnUiThread(_ =>
        {
            object help = Get(Forms, "Form2");
            // Clicking Button1 on the help form closes it, which disposes it, so Forms hands out a
            // new instance.
            Click(help);
            Assert.True(((Form)help).IsDisposed);
            Assert.NotSame(help, Get(Forms, "Form2"));
        });
    }
}
