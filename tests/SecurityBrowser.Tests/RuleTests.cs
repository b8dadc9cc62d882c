using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

using App_CommonLib;
using Microsoft.Win32;
using Xunit;

namespace CalneRen.Tests
{
    // The rules that the jobs rest on.
    public class RuleTests
    {
        [Fact]
        public void Security_DecryptsWhatItEncryptedOnlyWithTheSameKey()
        {
            string url = "https://tools.company.example:8008/qams2018/login_page.php";
            string encrypted = Security.Encrypt(url, Session.Key);
            Assert.NotEqual(url, encrypted);
            Assert.Equal(url, Security.Decrypt(encrypted, Session.Key));
            try
            {
                Assert.NotEqual(url, Security.Decrypt(encrypted, "ANOTHER_KEY"));
            }
            catch (CryptographicException)
            {
            }
        }

        [Fact]
        public void ServerConfigTools_ReadsBackWhatItWrote_AndNullForAMissingOrForeignFile()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a", "1"));
                ServerList_Obj list = new ServerConfigTools().Deserialize("Data.bin");
                Assert.Equal(new[] { "****Key****", "A" }, list.Select(e => e.Description));
                Assert.Equal(new[] { 0, 1 }, list.Select(e => e.Index));
                Assert.Equal("1", list[1].ActiveBase);
                Assert.Equal('1', list[1].BrowserBase);

                Assert.Null(new ServerConfigTools().Deserialize("Missing.bin"));
                File.WriteAllText("Text.bin", "not a server list");
                Assert.Null(new ServerConfigTools().Deserialize("Text.bin"));
                using (FileStream stream = File.Create("String.bin"))
                    new BinaryFormatter().Serialize(stream, "not a server list");
                Assert.Null(new ServerConfigTools().Deserialize("String.bin"));
            }
        }

        [Fact]
        public void HomeMenu_LeavesOutSpecialEntries_AndWithoutServersFallsBackAfterCancel()
        {
            using (Session s = new Session())
            {
                s.Save(s.Server("A", "a"), s.Server("B", "b", "1"));
                s.Start();
                Assert.Equal(new[] { "A", "B", "Setting", "Clear Cache" }, s.HomeMenu());
                s.WaitForTitle("b");
            }

            using (Session s = new Session())
            {
                s.Save();
                Task cancel = Ui.Answer(f => f is frmEnterPassword, f => Ui.Click(f, "btnCancel"));
                s.Start();
                cancel.Wait();
                Assert.Equal(new[] { "Setting", "Clear Cache" }, s.HomeMenu());
                Assert.Equal("https://www.company.example", s.Tab.OrigURL);
            }

            // Without the password entry, and with a ratio entry beside it.
            foreach (string[] special in new[] { new string[0], new[] { "****Key****", "****Ratio****" } })
            {
                using (Session s = new Session())
                {
                    ServerList_Obj list = new ServerList_Obj();
                    list.AddRange(special.Select(d => new Server_Obj { Description = d, URL = "1" }));
                    list.Add(s.Server("A", "a"));
                    new ServerConfigTools().Serialize(list, "Data.bin");
                    s.Start();
                    Assert.Equal(new[] { "A", "Setting", "Clear Cache" }, s.HomeMenu());
                    // Laid out one below the other, as the drop-down shows them.
                    Assert.True(s.Item("toolStripDropDownButtonHome", "Clear Cache").Bounds.Top > s.Item("toolStripDropDownButtonHome", "A").Bounds.Top);
                }
            }
        }

        [Fact]
        public void Zoom_StaysBetween50And400Percent()
        {
            try
            {
                foreach (int stored in new[] { 10000, 1000000 })
                {
                    Registry.SetValue(Session.ZoomKey, "ZoomFactor", stored, RegistryValueKind.DWord);
                    using (Session s = new Session())
                    {
                        s.Save(s.Server("A", "a"));
                        s.Start();
                        int level = stored < 100000 ? 50 : 400;
                        Assert.Equal(level, s.Tab.ZoomLevel);
                        s.Click("toolStripDropDownButtonZoom", stored < 100000 ? "Zoom Out (Ctrl+Down)" : "Zoom In (Ctrl+Up)");
                        Assert.Equal(level, s.Tab.ZoomLevel);
                    }
                }
            }
            finally
            {
                Registry.SetValue(Session.ZoomKey, "ZoomFactor", 100000, RegistryValueKind.DWord);
            }
        }
    }
}
