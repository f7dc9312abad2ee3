/*
 * Tests Form1 end to end by clicking button1 and answering its file dialogs with a timer in place
 * of a user. ClickAndAnswer queues the answers and reports how many dialogs opened. The facts
 * check that count and the table file written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace calcHinge
{
    public class Form1Tests
    {
        // Clicks button1 and answers each file dialog that opens in turn, as a user would:
        // a path types it into the file-name box and accepts, null cancels. Returns how many
        // dialogs opened.
        static int ClickAndAnswer(params string[] answers)
        {
            var pending = new Queue<string>(answers);
            var seen = new List<Form>();
            using (var form = new Form1())
            using (var timer = new Timer { Interval = 100 })
            {
                // Ticks run on the UI thread while the modal dialog pumps messages, so the handler
                // can reach the open dialog.
                timer.Tick += delegate
                {
                    // A dialog is any other visible form with an accept button. Seen stops a
                    // closing dialog from being answered a second time.
                    Form dialog = Application.OpenForms.Cast<Form>()
                        .FirstOrDefault(f => f != form && f.Visible && f.AcceptButton != null && !seen.Contains(f));
                    if (dialog == null)
                    {
                        return;
                    }
                    seen.Add(dialog);
                    string answer = pending.Count > 0 ? pending.Dequeue() : null;
                    if (answer == null)
                    {
                        ((Button)dialog.CancelButton).PerformClick();
                        return;
                    }
                    FileNameBox(dialog).Text = answer;
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                form.Show();
                timer.Start();
                ((Button)form.Controls["button1"]).PerformClick();
            }
            return seen.Count;
        }

        /// <summary>
        /// Searches the control tree depth first and returns the first editable drop-down combo
        /// box, taken as the file-name box, or null.
        /// </summary>
        static ComboBox FileNameBox(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                var box = c as ComboBox;
                if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    return box;
                }
                box = FileNameBox(c);
                if (box != null)
                {
                    return box;
                }
            }
            return null;
        }

        [Fact]
        public void FrameFileBecomesItsPercentileTable()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string frames = Path.Combine(dir, "frames.bin");
            string table = Path.Combine(dir, "table.bin");
            // Writes the ints 1 and 3, the three angles in radians, then three zero bytes.
            using (var bw = new BinaryWriter(File.Create(frames)))
            {
                bw.Write(1);
                bw.Write(3);
                foreach (double deg in new[] { 30.0, 10.0, 20.0 })
                {
                    bw.Write(deg * Math.PI / 180.0);
                }
                bw.Write(new byte[3]);
            }

            // Two dialogs open: the first gets the frame file, the second the table path.
            Assert.Equal(2, ClickAndAnswer(frames, table));

            byte[] bytes = File.ReadAllBytes(table);
            // The table holds 100 doubles. For angles 10, 20 and 30, the checked slots 0, 25, 50,
            // 75 and 99 hold 10, 12.5, 20, 27.5 and 30 degrees.
            Assert.Equal(100 * sizeof(double), bytes.Length);
            Assert.Equal(10.0, BitConverter.ToDouble(bytes, 0), 1e-9);
            Assert.Equal(12.5, BitConverter.ToDouble(bytes, 25 * sizeof(double)), 1e-9);
            Assert.Equal(20.0, BitConverter.ToDouble(bytes, 50 * sizeof(double)), 1e-9);
            Assert.Equal(27.5, BitConverter.ToDouble(bytes, 75 * sizeof(double)), 1e-9);
            Assert.Equal(30.0, BitConverter.ToDouble(bytes, 99 * sizeof(double)), 1e-9);
        }

        [Fact]
        public void CancelledOpenAsksForNoSavePath()
        {
            // Cancelling the first dialog must end the click without a second dialog opening.
            Assert.Equal(1, ClickAndAnswer((string)null));
        }
    }
}
