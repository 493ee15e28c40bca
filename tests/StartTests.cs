/*
 * Checks what the window shows at start: the default plan with a single empty disk when nothing is
 * saved, and otherwise the plan an earlier window left.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PlanForm.Tests
{
    public class StartTests
    {
        [Fact]
        public void WithNoSavedPlanTheDefaultPlanIsShown()
        {
            Ui.Run(form =>
            {
                ListView disk = Ui.Get<ListView>(form, "listView2");
                Label label = Ui.Get<Label>(form, "label2");
                Assert.True(disk.Visible);
                Assert.Equal("Server Data", disk.Columns[0].Text);
                Assert.True(label.Visible);
                // The full 931.51 is free because the default disk holds nothing.
                Assert.Equal("(D:) 931.51: Free(931.51)", label.Text);
                Assert.False(Ui.Get<ListView>(form, "listView3").Visible);
            });
        }

        [Fact]
        public void WithASavedPlanThatPlanIsReopened()
        {
            Ui.Run(form =>
            {
                // The ampersand and the decimal size must both come back unchanged after saving
                // and reopening.
                Ui.AddEntry(form, Ui.Get<ListView>(form, "listView1"), "Music & Films", "1.5");
                // Typed after the entry was added, so only closing the window saves it.
                Ui.Get<ComboBox>(form, "whsv1").Text = "oldserver";
            });
            Ui.Run(form =>
            {
                // The second window must show the server name typed in the first one.
                Assert.Equal("oldserver", Ui.Get<ComboBox>(form, "whsv1").Text);
                ListViewItem item = Ui.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "Music & Films", "1.5" }, new[] { item.SubItems[0].Text, item.SubItems[1].Text });
            }, keep: true);
        }
    }
}
