using System;
using System.Drawing;
using System.Windows.Forms;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    /// <summary>
    /// Draws one channel of an impulse data file over a picture box: time across, pressure up. A
    /// zoom shows only the samples under a range of pixels; a reset shows the whole signal.
    /// </summary>
    public class SignalGraph
    {
        private PictureBox mPictureBox;
        private ChannelData mChannel;
        private int mFirstSample;
        private int mLastSample;

        public SignalGraph(PictureBox pictureBox, ImpulseTestResult result, ChannelData channel)
        {
            mPictureBox = pictureBox;
            mChannel = channel;
            Reset();
        }

        public PictureBox PictureBox
        {
            get
            {
                return mPictureBox;
            }
        }

        public void Reset()
        {
            mFirstSample = 0;
            mLastSample = mChannel.Data.Length - 1;
            mPictureBox.Invalidate();
        }

        /// <summary>
        /// Shows only the samples under the pixels from x1 to x2, in either order.
        /// </summary>
        public void Zoom(int x1, int x2)
        {
            int first = SampleAt(Math.Min(x1, x2));
            int last = SampleAt(Math.Max(x1, x2));
            if (last > first)
            {
                mFirstSample = first;
                mLastSample = last;
            }
            mPictureBox.Invalidate();
        }

        private int SampleAt(int x)
        {
            x = Math.Max(0, Math.Min(x, mPictureBox.Width));
            return mFirstSample + (int)((long)(mLastSample - mFirstSample) * x / Math.Max(1, mPictureBox.Width));
        }

        /// <summary>
        /// Draws, for each pixel column, a line from the lowest to the highest pressure of its
        /// samples, scaled so that the largest pressure shown fills half the height.
        /// </summary>
        public void PaintImpulseChannel(Graphics g)
        {
            int width = mPictureBox.Width;
            int height = mPictureBox.Height;
            float middle = height / 2f;
            g.Clear(Color.White);
            g.DrawLine(Pens.LightGray, 0, middle, width, middle);

            float largest = 0;
            for (int i = mFirstSample; i <= mLastSample; i++)
            {
                largest = Math.Max(largest, Math.Abs(mChannel.Data[i]));
            }
            if (largest == 0 || width == 0)
            {
                return;
            }
            float scale = (middle - 2) / largest;

            for (int x = 0; x < width; x++)
            {
                int first = SampleAt(x);
                int last = Math.Max(first, SampleAt(x + 1) - 1);
                float low = float.MaxValue, high = float.MinValue;
                // The column also takes the sample before it, so that neighbouring columns join.
                for (int i = Math.Max(mFirstSample, first - 1); i <= last; i++)
                {
                    low = Math.Min(low, mChannel.Data[i]);
                    high = Math.Max(high, mChannel.Data[i]);
                }
                g.DrawLine(Pens.DarkBlue, x, middle - high * scale, x, middle - low * scale + 1);
            }
        }
    }
}
