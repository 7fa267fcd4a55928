/*
 * Scrolls a row of hyperlinks from right to left across the control, over and over. SetContent
 * turns each dictionary entry into a link: the key is the visible text and the value is the Open
 * command parameter. ResetAnimation measures the panel and moves Canvas.Left from the control's
 * right edge until the panel has fully left on the left side. The open handler starts a process
 * with that parameter. Mouse enter and leave pause and resume the running clock.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Diagnostics;

namespace VmApp
{
    public partial class Marquee : UserControl
    {
        #region fields
        private DoubleAnimation _anim;
        private AnimationClock _clock;
        #endregion

        #region constructor
        public Marquee()
        {
            InitializeComponent();

            _anim = new DoubleAnimation();
            Storyboard.SetTargetProperty(_anim, new PropertyPath("(Canvas.Left)"));
            _anim.RepeatBehavior = RepeatBehavior.Forever;

            // ActualWidth is not meaningful before load, so the first animation is built here.
            this.Loaded += (o, e) => ResetAnimation();
        }
        #endregion

        #region public methods
        public void SetContent(IDictionary<string, string> content)
        {
            // Replaces earlier links rather than appending to them.
            stkPanel.Children.Clear();
            foreach (KeyValuePair<string, string> kvp in content)
            {
                try
                {
                    TextBlock tb = new TextBlock();
                    Run r = new Run(kvp.Key);
                    Hyperlink hyper = new Hyperlink(r);
                    hyper.Command = System.Windows.Input.ApplicationCommands.Open;
                    // The value comes back as e.Parameter in openCmd_Executed.
                    hyper.CommandParameter = kvp.Value;
                    tb.Inlines.Add(hyper);
                    stkPanel.Children.Add(tb);
                } catch (Exception ){ }
            }
            // Rebuilt so the scroll distance matches the new panel width.
            ResetAnimation();
        }
        #endregion

        #region methods
        private void ResetAnimation()
        {
            if (!this.IsLoaded)
            {
                return;
            }
            else if (_clock != null)
            {
                // Stopped before a new clock replaces it.
                _clock.Controller.Stop();
            }

            // An unbounded measure gives the panel's full natural width in DesiredSize.
            this.stkPanel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            double animTime = this.ActualWidth + this.stkPanel.DesiredSize.Width;
            // Speed stays 30 units per second: a 300-wide control and a 150-wide panel give 450/30
            // = 15 seconds.
            this._anim.Duration = new Duration(TimeSpan.FromSeconds(animTime / 30.0));
            this._anim.To = -this.stkPanel.DesiredSize.Width;
            this._anim.From = this.ActualWidth;

            this._clock = this._anim.CreateClock();
            // SnapshotAndReplace drops any earlier animation on Canvas.Left.
            this.stkPanel.ApplyAnimationClock(Canvas.LeftProperty, this._clock, HandoffBehavior.SnapshotAndReplace);
        }
        #endregion

        #region event handlers...
        private void openCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // A missing or non-string parameter does nothing.
            string uri = e.Parameter as string;
            if (uri == null)
            {
                return;
            }

            try
            {
                System.Diagnostics.Process.Start(uri);
            }
            catch(Exception) { }
        }
        #endregion

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Null until the first animation runs after load.
            if (this._clock == null)
            {
                return;
            }
            this._clock.Controller.Pause();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this._clock == null)
            {
                return;
            }
            this._clock.Controller.Resume();
        }

    }
}
