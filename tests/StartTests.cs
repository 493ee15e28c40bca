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
                Assert.Equal("(D:) 931.51: Free(931.51)", label.Text);
                Assert.False(Ui.Get<ListView>(form, "listView3").Visible);
            });
        }
    }
}
