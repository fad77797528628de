/*
 * Runs a Form on its own STA background thread with a message loop and adds the control built by
 * create to it. Call, Do and Click run code on that thread and wait for the result. Ended is set
 * when the loop returns, whether Dispose closed the form or the code under test ended the
 * application. The assembly attribute runs the tests one at a time.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TradeTiger.Tests
{
    // A shown host window on its own UI thread, as the terminal would have it.
    sealed class UiHost : IDisposable
    {
        public Form Form;
        public readonly ManualResetEvent Ended = new ManualResetEvent(false);
        readonly Thread ui;

        public UiHost(Func<Control> create)
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Form();
                Form.Controls.Add(create());
                Form.Show();
                // Set only after Show, so the form's handle exists before the constructor returns
                // and BeginInvoke can be used.
                ready.Set();
                Application.ThreadException += (sender, e) => Console.WriteLine(e.Exception.Message);
                Application.Run(Form);
                Ended.Set();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
        }

        public T Call<T>(Func<T> f)
        {
            IAsyncResult result = Form.BeginInvoke(f);
            // A hang becomes a failed assertion after 30 s; EndInvoke rethrows any exception
            // thrown by f.
            Assert.True(result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)), "the UI thread hangs");
            return (T)Form.EndInvoke(result);
        }

        public void Do(Action a)
        {
            Call(() => { a(); return 0; });
        }

        // Raises the control's click as a user's click does.
        public void Click(Control control)
        {
            // Control.OnClick is protected, so it is called through reflection to raise Click.
            Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty }));
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out waiting for " + what);
                // Polls every 50 ms and fails after 30 s, naming what it waited for.
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            Do(() => Form.Close());
            // Waits until Application.Run has returned on the UI thread.
            ui.Join();
        }
    }
}
