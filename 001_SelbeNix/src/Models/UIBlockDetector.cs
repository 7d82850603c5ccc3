/*
 * Watches for UI-thread stalls. A dispatcher timer on the UI thread restarts a shared stopwatch
 * every 15 ms, and a thread-pool timer reads the elapsed time on the same period, so a reading
 * well above 15 ms means UI ticks stopped arriving.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;

namespace SelbeNix.Models
{
    public class UIBlockDetector
    {
        private IDispatcherTimer uiTimer;
        private System.Threading.Timer sysTimer;

        public UIBlockDetector(int maxFreezeTimeInMilliseconds = 70)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

            // UI Timer
            this.uiTimer = Application.Current.Dispatcher.CreateTimer();
            this.uiTimer.Interval = TimeSpan.FromMilliseconds(15);
            this.uiTimer.Tick += (s, e) =>
            {
                // Both callbacks lock the stopwatch because they run on different threads.
                lock( sw)
                {
                    sw.Restart();
                }
            };
            this.uiTimer.Start();

            // Background Timer
            this.sysTimer = new System.Threading.Timer((state) =>
            {
                lock( sw)
                {
                    long time = sw.ElapsedMilliseconds;
                }
            }, null, TimeSpan.FromMilliseconds(000), TimeSpan.FromMilliseconds(15));
        }
    }
}
