/*
 * Reads a file of doubles that follow a two-int header into unmanaged memory, sorts them ascending
 * in place, and writes one interpolated percentile per step of p from 0 to 1, multiplied by 180/π.
 * button1_Click drives the whole flow: load, qSort, then calc_at_p for each p. The buffer is freed
 * in finally, even when saving is cancelled or throws.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace calcHinge
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private unsafe void button1_Click(object sender, EventArgs e)
        {
            string filenameStr;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filenameStr = openFileDialog1.FileName;
                using (BinaryReader br = new BinaryReader(new FileStream(filenameStr, FileMode.Open)))
                {
                    double* dstart;
                    double* d;
                    // Counts the whole doubles after the 8-byte header; trailing bytes are
                    // dropped, e.g. an 812-byte file gives 100.
                    int numFrames = (int)(br.BaseStream.Length - 2 * sizeof(int)) / sizeof(double);
                    // move to first data frame, after header
                    br.BaseStream.Seek(2 * sizeof(int), SeekOrigin.Begin);
                    // dstart keeps the block start for sorting and freeing, while d advances as
                    // values are read.
                    dstart = d = (double*)Marshal.AllocHGlobal(numFrames * sizeof(double));
                    try
                    {
                        for (int i = 0; i < numFrames; i++, d++)
                            *d = br.ReadDouble();
                        // With zero frames Ub is -1, so qSort returns at once.
                        qSort(dstart, 0, numFrames - 1);
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            filenameStr = saveFileDialog1.FileName;
                            using (BinaryWriter bw = new BinaryWriter(new FileStream(filenameStr, FileMode.Create)))
                            {
                                double dp;
                                for (dp = 0.0; dp <= 1.0; dp += 0.01)
                                    bw.Write(calc_at_p(dstart, numFrames, dp) / Math.PI * 180.0);
                            }
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal((IntPtr)dstart);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts d[Lb..Ub] inclusive by partitioning around the middle value, swapping equal values
        /// too, so j ends below i and both halves shrink.
        /// </summary>
        private unsafe void qSort(double *d, int Lb, int Ub)
        {
            int i, j;
            double p, t;
            if (Lb >= Ub)
            {
                return;
            }
            i = Lb;
            j = Ub;
            p = d[(Lb + Ub) / 2];
            do
            {
                // The pivot, or a value swapped in earlier, stops each scan inside the range.
                for (; d[i] < p; i++) ;
                for (; d[j] > p; j--) ;
                if (i <= j)
                {
                    t = d[i];
                    d[i] = d[j];
                    d[j] = t;
                    i++; j--;
                }
            } while (i <= j);
            qSort(d, Lb, j);
            qSort(d, i, Ub);
            return;
        }
        /// <summary>
        /// Needs d sorted ascending and n of at least 1; p outside the interior clamps to the first
        /// or last sample.
        /// </summary>
        unsafe double calc_at_p(double *d, int n, double p)
        {
            // fidx is a 1-based position centred on each sample; e.g. n=100, p=0.25 gives fidx
            // 25.5, so res = 0.5*d[24] + 0.5*d[25].
            double fidx = .5 + n * p;
            int idx;
            double res;
            if (fidx <= 1.0)
            {
                res = *d;
            }
            else if (fidx >= n)
            {
                res = d[n - 1];
            }
            else
            {
                idx = (int)fidx;
                double ofs = fidx - idx;
                res = (1.0 - ofs) * d[idx - 1] + ofs * d[idx];
            }
            return res;
        }
    }
}
