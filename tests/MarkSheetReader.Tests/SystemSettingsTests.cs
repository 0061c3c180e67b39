/*
 * Checks that the system settings dialog, opened from FormSetting's button, writes an edited
 * threshold to SystemData.ini on OK and keeps the saved value on Cancel. Edit queues nested
 * handlers: one for FormSystem and, inside it, one for the number pad. It presses the threshold's
 * box and then clicks the chosen button. All of these are queued before the btnSystem click shows
 * the dialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 6: system settings (FormSystem from 設定's ※ button).</summary>
    public class SystemSettingsTests
    {
        /// <summary>Opens FormSystem, types value into the box of the threshold, and closes with button.</summary>
        private static void Edit(FormSetting form, string value, string button)
        {
            SystemData sys = GlobalObject.Instance.SystemData;
            Ui.OnDialog<FormSystem>(f =>
            {
                // The dialog must have one number box per entry of ParamList, read from the
                // control's private list.
                List<GraphicalNumBox> boxes = Ui.Get<List<GraphicalNumBox>>(Ui.Get<GraphicalNumBoxs>(f, "numBoxs"), "_listNumBox");
                Assert.Equal(sys.ParamList.Count, boxes.Count);
                Ui.OnDialog<GraphicalFormInputNumber>(n =>
                {
                    Screens.Type(Ui.Get<GraphicalNumPad>(n, "numPad"), value);
                    Ui.Get<GraphicalButton>(n, "btnOK").PerformClick();
                });
                // Picks the box whose value is the ThresholdMark object itself, so the pad's
                // handler edits that parameter.
                Ui.Press(boxes.First(b => b.GetValue() == sys.ThresholdMark));
                Ui.Click(f, button);
            });
            Ui.Click(form, "btnSystem");
        }

        [Fact]
        public void OkWritesTheEditedValueToTheIniAndCancelReadsItBack()
        {
            string ini = null;
            int afterCancel = 0;
            Ui.Run(() =>
            {
                string data = Temp.DataFolder();
                FormSetting form = new FormSetting();
                form.Show();
                Edit(form, "150", "btnOK");
                ini = File.ReadAllText(Path.Combine(data, "SystemData.ini"));
                Edit(form, "99", "btnCancel");
                afterCancel = GlobalObject.Instance.SystemData.ThresholdMark.GetValue();
            });
            Assert.Contains("ThresholdMark=150", ini);
            // The value is still 150 after typing 99 and cancelling, so Cancel reads back what OK
            // saved instead of keeping the edit.
            Assert.Equal(150, afterCancel);
        }
    }
}
