/*
 * Tests that AldavelMessageBox shows only the buttons of its style. It also checks that ShowDialog
 * returns the DialogResult of the button FormDriver clicks, or Cancel when FormDriver closes the
 * window because no button matches.
 */
using System.Linq;
using System.Windows.Forms;
using Util.Tools;
using Xunit;

namespace GarsaTor.Tests
{
    public class AldavelMessageBoxTests
    {
        [Theory]
        [InlineData(AldavelMessageBox.MessageBoxStyle.Ok, "确定", DialogResult.OK, "确定")]
        [InlineData(AldavelMessageBox.MessageBoxStyle.YesNoCancel, "是", DialogResult.Yes, "是|否|取消")]
        [InlineData(AldavelMessageBox.MessageBoxStyle.YesNoCancel, "否", DialogResult.No, "是|否|取消")]
        [InlineData(AldavelMessageBox.MessageBoxStyle.YesNoCancel, "取消", DialogResult.Cancel, "是|否|取消")]
        public void ShowsTheButtonsOfItsStyleAndReturnsTheClickedOnesResult(AldavelMessageBox.MessageBoxStyle style, string click, DialogResult expected, string buttons)
        {
            FormDriver.Run(click, () =>
            {
                using (var box = new AldavelMessageBox("系统提示", "内容", style))
                {
                    string shown = null;
                    // The buttons are read in Shown because a control reports Visible only while
                    // its form is displayed. They are joined in the order they were added to
                    // Controls, which gives "是|否|取消".
                    box.Shown += (s, e) => shown = string.Join("|", box.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Text));

                    Assert.Equal(expected, box.ShowDialog());
                    Assert.Equal("系统提示", box.Text);
                    Assert.Equal(buttons, shown);
                }
            });
        }

        [Fact]
        public void ClosingTheWindowGivesCancel()
        {
            // A null text matches no button, so FormDriver closes the box instead of clicking.
            FormDriver.Run(null, () =>
            {
                using (var box = new AldavelMessageBox("系统提示", "内容", AldavelMessageBox.MessageBoxStyle.Ok))
                {
                    Assert.Equal(DialogResult.Cancel, box.ShowDialog());
                }
            });
        }
    }
}
