/*
 * Drives the TRCConfig dialog modally against a temperature-rise XML file that each test sets up,
 * then checks the boxes it shows, its DialogResult, its message boxes and the file bytes left on
 * disk. WriteFile or WriteFullFile prepares the file, Run shows the dialog and performs a test's
 * actions from its Shown event, and ReadRows reads saved rows back. A dialog still open after the
 * actions ends with Abort, which marks a Save that refused to close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Common;
using Xunit;

namespace CommonTests
{
    /// <summary>
    /// Opens TRCConfig as a program does, on its own copy of XML\TemperatureRiseSlope.xml beside the
    /// test exe, and works it through its boxes and buttons.
    /// </summary>
    public class TRCConfigTests
    {
        /// <summary>
        /// Every test shares this one path, so each test writes or deletes the file itself rather
        /// than relying on earlier leftovers.
        /// </summary>
        static readonly string FilePath = Path.Combine(Application.StartupPath, "XML", "TemperatureRiseSlope.xml");

        // Each box and the row it reads and writes.
        static readonly string[][] Boxes =
        {
            new[] { "txtRotatingSpeed01", "RotatingSpeed1" },
            new[] { "txtRotatingSpeed02", "RotatingSpeed2" },
            new[] { "txtTemperatureRiseTime01", "RiseTime1" },
            new[] { "txtTemperatureRiseTime02", "RiseTime2" },
            new[] { "txtIntervals", "SamplingInterval" },
            new[] { "txtRotateSpeedChangeRange", "RotateSpeedChangeRange" },
            new[] { "txtOutputGain", "OutputGain" },
            new[] { "txtConversionFactor", "ConversionFactor" },
            new[] { "txtTemperatureTolerance", "TemperatureTolerance" },
            new[] { "txtMaxRotatingSpeed", "MaxRotatingSpeed" },
        };

        /// <summary>
        /// Takes name/value pairs in order; an odd count throws when i + 1 runs past the end.
        /// </summary>
        static void WriteFile(params string[] namesAndValues)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            StringBuilder xml = new StringBuilder("<NewDataSet>");
            for (int i = 0; i < namesAndValues.Length; i += 2)
                xml.Append("<row><ParamName>" + namesAndValues[i] + "</ParamName><ParamValue>" + namesAndValues[i + 1] + "</ParamValue></row>");
            File.WriteAllText(FilePath, xml.Append("</NewDataSet>").ToString());
        }

        static void WriteFullFile()
        {
            // Box i's row gets 10 + i, so RotatingSpeed1 is 10 and MaxRotatingSpeed is 19, giving
            // a complete file with distinct values.
            WriteFile(Boxes.SelectMany((b, i) => new[] { b[1], (10 + i).ToString() }).ToArray());
        }

        static Dictionary<string, string> ReadRows()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(FilePath);
            // DataSet infers a table named row; ToDictionary throws if Save wrote a ParamName
            // twice.
            return ds.Tables["row"].Rows.Cast<DataRow>().ToDictionary(r => (string)r["ParamName"], r => (string)r["ParamValue"]);
        }

        /// <summary>
        /// Shows the dialog modally and runs act once it is shown. Every message box is recorded and
        /// dismissed; a dialog that act leaves open is closed with Abort.
        /// </summary>
        static DialogResult Run(Action<TRCConfig> act, List<string> messages)
        {
            using (TRCConfig dialog = new TRCConfig())
            using (Timer timer = new Timer { Interval = 50 })
            {
                // A WinForms timer ticks on the UI thread even inside a message box's own modal
                // loop, so a box is recorded and closed here while the dialog's handler waits on
                // it.
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing a box changes Application.OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // Mono's message box keeps its text in this field.
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                // Running from Shown means the controls exist and have been filled before act
                // touches them.
                dialog.Shown += (s, e) =>
                {
                    act(dialog);
                    // Setting DialogResult closes a modal form, so ShowDialog returns instead of
                    // hanging.
                    if (dialog.DialogResult == DialogResult.None)
                        dialog.DialogResult = DialogResult.Abort;
                };
                return dialog.ShowDialog();
            }
        }

        static TextBox Box(Form dialog, string name)
        {
            // Controls[name] only searches direct children of the form.
            return (TextBox)dialog.Controls[name];
        }

        [Fact]
        public void LoadFillsTheBoxesAndShowsDefaultsForMissingRows()
        {
            // RotateSpeedChangeRange and MaxRotatingSpeed are absent, so the last two asserts
            // check the defaults 5 and 0.
            WriteFile("RotatingSpeed1", "41", "RotatingSpeed2", "32", "RiseTime1", "63", "RiseTime2", "94",
                "SamplingInterval", "7", "OutputGain", "1.2", "ConversionFactor", "0.8", "TemperatureTolerance", "3");
            List<string> messages = new List<string>();
            Dictionary<string, string> shown = new Dictionary<string, string>();

            Run(d => { foreach (string[] b in Boxes) shown[b[0]] = Box(d, b[0]).Text; }, messages);

            Assert.Empty(messages);
            Assert.Equal("41", shown["txtRotatingSpeed01"]);
            Assert.Equal("32", shown["txtRotatingSpeed02"]);
            Assert.Equal("63", shown["txtTemperatureRiseTime01"]);
            Assert.Equal("94", shown["txtTemperatureRiseTime02"]);
            Assert.Equal("7", shown["txtIntervals"]);
            Assert.Equal("1.2", shown["txtOutputGain"]);
            Assert.Equal("0.8", shown["txtConversionFactor"]);
            Assert.Equal("3", shown["txtTemperatureTolerance"]);
            Assert.Equal("5", shown["txtRotateSpeedChangeRange"]);
            Assert.Equal("0", shown["txtMaxRotatingSpeed"]);
        }

        [Fact]
        public void SaveWritesEachBoxIntoItsRowKeepsOtherRowsAndClosesWithOK()
        {
            // An extra OtherParam row with no box shows that Save keeps rows it does not edit.
            WriteFile(Boxes.SelectMany(b => new[] { b[1], "1" }).Concat(new[] { "OtherParam", "9" }).ToArray());
            List<string> messages = new List<string>();

            DialogResult result = Run(d =>
            {
                // Padding with spaces makes the check below also prove trimming: " 20 " must be
                // stored as 20.
                for (int i = 0; i < Boxes.Length; i++)
                    Box(d, Boxes[i][0]).Text = " " + (20 + i) + " ";
                ((Button)d.Controls["btnSave"]).PerformClick();
            }, messages);

            Assert.Equal(DialogResult.OK, result);
            Assert.Empty(messages);
            Dictionary<string, string> rows = ReadRows();
            for (int i = 0; i < Boxes.Length; i++)
                Assert.Equal((20 + i).ToString(), rows[Boxes[i][1]]);
            Assert.Equal("9", rows["OtherParam"]);
        }

        [Theory]
        [InlineData("txtIntervals", "5s", "取样间隔时间，数据格式错误！")]
        [InlineData("txtRotateSpeedChangeRange", "-1", "转速增量范围，数据格式错误！")]
        [InlineData("txtTemperatureTolerance", "-0.5", "温度允差，数据格式错误！")]
        [InlineData("txtMaxRotatingSpeed", "-1", "最大转速，数据格式错误！")]
        public void SaveStopsAtABadBoxWithItsMessageAndFocusAndWritesNothing(string name, string text, string message)
        {
            WriteFullFile();
            byte[] before = File.ReadAllBytes(FilePath);
            List<string> messages = new List<string>();
            bool focused = false;
            int selected = -1;

            DialogResult result = Run(d =>
            {
                Box(d, name).Text = text;
                // With the selection cleared first, a full-length selection afterwards can only
                // come from the dialog.
                Box(d, name).Select(0, 0);
                ((Button)d.Controls["btnSave"]).PerformClick();
                focused = d.ActiveControl == Box(d, name);
                selected = Box(d, name).SelectionLength;
            }, messages);

            // Abort comes from Run, meaning the dialog stayed open.
            Assert.Equal(DialogResult.Abort, result);
            Assert.Equal(new[] { message }, messages);
            Assert.True(focused);
            Assert.Equal(text.Length, selected);
            // Equal bytes show the file was not rewritten at all.
            Assert.Equal(before, File.ReadAllBytes(FilePath));
        }

        [Fact]
        public void CancelClosesWithCancelAndWritesNothing()
        {
            WriteFullFile();
            byte[] before = File.ReadAllBytes(FilePath);

            DialogResult result = Run(d =>
            {
                // The edit before cancelling makes unchanged bytes prove it was discarded.
                Box(d, "txtIntervals").Text = "99";
                ((Button)d.Controls["btnCancel"]).PerformClick();
            }, new List<string>());

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(before, File.ReadAllBytes(FilePath));
        }

        [Fact]
        public void AMissingFileGivesNotFoundThenMissingData()
        {
            File.Delete(FilePath);
            List<string> messages = new List<string>();

            Run(d => { }, messages);

            // Built with backslashes, not Path.Combine, to match the dialog's message text
            // exactly; the message follows the path with no separator.
            string path = Application.StartupPath + "\\XML\\TemperatureRiseSlope.xml";
            Assert.Equal(new[] { path + "文件不存在", path + "文件缺少数据" }, messages);
        }
    }
}
