using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LicenseMan;
using Microsoft.Win32;
using Obsaro;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The main window as Program.Main opens it once the licence check has passed: frmParent's
    /// start builds its hosted tab forms, and SetCultureInfo gives the 12 tabs their captions
    /// from the English language tables. The application data folder and the (file-backed)
    /// registry are pointed at a temp folder; the registry holds the WinPcap entries the start
    /// checks, as on a machine with WinPcap installed. Needs MONO_IOMAP=all.
    /// </summary>
    public class MainWindowTests : BehindGate
    {
        [Fact]
        public void MainWindowOpensWithItsTwelveTabsCaptionedFromTheEnglishTables()
        {
            LicenseKey.LicType = License.BaseConcurrent;
            using (frmParent main = OpenMainWindow())
            {
                AnswerBoxes();
                Assert.Empty(Boxes);

                Assert.True(main.Visible);
                Assert.StartsWith(Path.Combine(tmp, "61850 TesT v3.1.5"), GStaticVars.AppDataPath.Replace('\\', '/'));
                TabControl tabs = Field<TabControl>(main, "tbcAdvMain");
                // SetCultureInfo pads each caption it reads with spaces; Save keeps its designer text.
                Assert.Equal(new[] { "   Files   ", "   GOOSE Messages   ", "   SV Messages   ", "   MMS   ", "   Live Data   ",
                    "   Logging   ", "   COMTRADE   ", "   Communication   ", "   Preferences   ", "   F6 Instrument   ", "   Save    ", "     Help     " },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Text.Replace("\n", "")).ToArray());
                // A caption only the message log table gives, read after the main window's tables.
                Assert.Equal("StNum", GStaticVars.StateChangeNo);
                Assert.Equal("Start GOOSE Scanning", Field<string>(main, "strStartDiscovery"));
                // Each tab holds its hosted form.
                foreach (string page in new[] { "tbgFile", "tbgGOOSEMsg", "tbgSVMessages", "tbg61850Client", "tbgLivDat", "tbgLog", "tbgComtrade", "tbgPrefrnc", "tbgF6Inst", "tbgHelp" })
                    Assert.NotEmpty(Field<Control>(main, page).Controls.Cast<Control>());

                // The Save tab only opens its menu: the Live Data page stays shown and live.
                GlobalVariables g = Field<GlobalVariables>(main, "m_GlobalVars");
                tabs.SelectedTab = Field<TabPage>(main, "tbgLivDat");
                Assert.True(g.LiveDataActive);
                tabs.SelectedTab = Field<TabPage>(main, "tbgSave");
                Field<ContextMenuStrip>(main, "contextMenuStripOptions").Close();
                Assert.Same(Field<TabPage>(main, "tbgLivDat"), tabs.SelectedTab);
                Assert.True(g.LiveDataActive);

                // A theme keeps each strip's light/dark direction: menu and status strips light
                // first, the tool strip dark first.
                new ThemeHelper().SetTheme(main, ThemeHelper.ThemeStyles.Blue);
                CustomMenuStrip menu = Field<CustomMenuStrip>(main, "menuStrip1");
                GradientToolStrip tools = Field<GradientToolStrip>(main, "toolStrip1");
                GradientStatusStrip status = Field<GradientStatusStrip>(main, "statusStrip1");
                Assert.True(menu.GradientFirstColor.GetBrightness() > menu.GradientSecondColor.GetBrightness(), "menu");
                Assert.True(tools.GradientFirstColor.GetBrightness() < tools.GradientSecondColor.GetBrightness(), "tools");
                Assert.True(status.GradientFirstColor.GetBrightness() > status.GradientSecondColor.GetBrightness(), "status");
            }
        }
    }
}
