using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PMessagesViewer.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartWritesDefaultConfigurationAndOpensInArabic()
        {
            Configurations config = Ui.FirstStart();
            Assert.True(config.HasInitialized);
            Assert.True(File.Exists(Path.Combine(Configurations.AppData, "config.xml")));
            MainForm form = Ui.Main(config);
            Assert.Equal(RightToLeft.Yes, form.RightToLeft);
            Assert.Equal("قارئ الرسائل الخاصة للمنتديات", form.Text);
            form.Close();
        }
    }
}
