using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the WinForms message loop, the registry and the desktop folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarsaTor.Tests
{
    /// <summary>
    /// Runs code that opens windows and answers them as a user would: on each tick of a WinForms
    /// timer it notes every open form's type and label text, then clicks the form's visible button
    /// that has the given text, or closes a form that has none.
    /// </summary>
    static class FormDriver
    {
        /// <summary>
        /// Runs action on a thread of its own, as the installer runs on its process's one thread:
        /// under Mono, the Application.Exit that ends Program.Main also ends the next message loops
        /// of a thread that goes on.
        /// </summary>
        public static List<string> Run(string buttonText, Action action)
        {
            var seen = new List<string>();
            Exception error = null;
            var thread = new Thread(() =>
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        {
                            seen.Add(form.GetType().Name + ":" + string.Join("|", form.Controls.OfType<Label>().Select(l => l.Text)));
                            Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == buttonText);
                            if (button != null)
                            {
                                button.PerformClick();
                            }
                            else
                            {
                                form.Close();
                            }
                        }
                    };
                    timer.Start();
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return seen;
        }
    }
}
