/*
 * Checks the rules behind each feature: config version and fallback, HEX parsing, chip size and
 * address limits, the layout and file checks before merging, and the compare against HEX. Faulty
 * input is built either in Ui.Config before Open or as files on disk, and each test checks that
 * the log names the fault and nothing is written.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IAP_APP_9C.Tests
{
    /// <summary>
    /// 功能所依赖的规则：配置版本、HEX解析、芯片大小、地址、合并前的布局与文件检查
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Start_RefusesOtherVersionAndReplacesBrokenFile()
        {
            using (Ui ui = new Ui())
            {
                // A version other than the expected one makes the form refuse the file.
                ui.Config.VersionProtocol = "2021-01-01";
                ui.Open();
                Assert.Equal(string.Empty, ui.Text("tbNameChip"));
                RichTextBox rtb = ui.Get<RichTextBox>("rtbLog");
                rtb.Select(rtb.Text.IndexOf("协议版本异常2"), 6);
                // The version error is drawn in red, the error colour.
                Assert.Equal(Color.Red, rtb.SelectionColor);
                // 没有已载入的配置：设置地址只记录异常
                ui.Click("btnSetAddrIap");
                Assert.Contains("(this.cfg == null)", ui.Log);

                // A missing version is reported with a different number than a wrong one.
                ui.Config.VersionProtocol = null;
                File.WriteAllText(ui.Cfg, Newtonsoft.Json.JsonConvert.SerializeObject(ui.Config));
                ui.Click("btnRefreshCfg");
                Assert.Contains("协议版本异常1", ui.Log);

                // JSON that cannot be parsed makes the form switch back to the default config
                // file.
                File.WriteAllText(ui.Cfg, "{ broken");
                ui.Click("btnRefreshCfg");
                Assert.EndsWith("ConfigDefault.cfg", Properties.Settings.Default.FileConfig);
                Assert.Equal("GD32F305VC  /  STM32F105VC", ui.Text("tbNameChip"));
            }
        }

        [Fact]
        public void HexData_ReadsKeilFileDropsBadLinesAndRejectsAddressWithoutData()
        {
            using (Ui ui = new Ui())
            {
                string hex = Path.Combine(ui.Dir, "a.hex");
                byte[] data = Enumerable.Range(0, 40).Select(i => (byte)(i + 1)).ToArray();
                File.WriteAllText(hex, Ui.Hex(0x08002800, data));
                HexData good = new HexData(hex);
                Assert.True(good.FlgValid);
                Assert.Equal(0x08002800, good.BeginLimit.Begin);
                Assert.Equal(0x08002800 + 40, good.BeginLimit.Limit);
                Assert.Equal(data, good.Data);

                // 最后一条数据记录的校验和错误：该行被丢弃
                string[] lines = File.ReadAllLines(hex);
                string last = lines[3];
                // XOR 0xFF always changes the checksum byte, so this line's sum no longer checks
                // out.
                lines[3] = last.Substring(0, last.Length - 2) + (Convert.ToByte(last.Substring(last.Length - 2), 16) ^ 0xFF).ToString("X2");
                File.WriteAllLines(hex, lines);
                HexData dropped = new HexData(hex);
                // Only the two 16-byte records remain, so the limit is begin + 32.
                Assert.Equal(0x08002800 + 32, dropped.BeginLimit.Limit);
                Assert.Equal(data.Take(32), dropped.Data);

                // 没有 05 与 01 记录，最后一条是数据记录：照常读出
                File.WriteAllLines(hex, lines.Take(3));
                Assert.Equal(data.Take(32), new HexData(hex).Data);
                Assert.True(new HexStrDate(":00000001FF", 0x0800).FlgValid);

                // 04 记录之后不是数据记录：整个文件无效
                File.WriteAllLines(hex, new[] { lines[0], lines[4], lines[5] });
                HexData lone = new HexData(hex);
                Assert.False(lone.FlgValid);
                Assert.Null(lone.Data);
            }
        }

        [Fact]
        public void ChipSize_RefusesOddSmallLargeAndNonDigits()
        {
            using (Ui ui = new Ui().Open())
            {
                // The cases are: not a multiple of 2, under 32, over 4096, and not decimal digits.
                foreach (var c in new[] { ("33", "不是2KBytes的倍数"), ("30", "不在[32KBytes, 4096KBytes]范围内"), ("4098", "不在[32KBytes, 4096KBytes]范围内"), ("0x100", "芯片大小设置异常") })
                {
                    ui.Click("btnSetSizeChip", Ui.Enter("tbSizeChip", c.Item1));
                    Assert.Contains(c.Item2, ui.Log);
                    // Each refused value leaves the shown size, and the saved size, at 256.
                    Assert.Equal("256", ui.Text("tbChipSize"));
                }
                Assert.Equal(256, ui.Saved.SizeChipKbytes);
            }
        }

        [Fact]
        public void Address_RefusesBadFormatAndOffBoundary()
        {
            using (Ui ui = new Ui().Open())
            {
                ui.Click("btnSetAddrApp", Ui.Enter("tbAddr", "abc"));
                Assert.Contains("请确认您输入的地址格式为0xDDDDDDDD,<abc>", ui.Log);
                // Seven digits parse as 0x800280, which leaves 640 over a 2048 multiple.
                ui.Click("btnSetAddrApp", Ui.Enter("tbAddr", "0x0800280"));
                Assert.Contains("请确认您输入的地址是2KBytes的倍数,<0x0800280>", ui.Log);
                Assert.Equal("0x08002800", ui.Text("tbAddrApp"));
            }
        }

        [Theory]
        [InlineData("iap", "IAP地址设置异常")]
        [InlineData("gap", "IAP连4K大小都没有")]
        [InlineData("align", "(Util.NotMultipleOf2KBytes(cfg.App.Addr0x) == false)")]
        [InlineData("big", "IAP文件大小，大于期望值")]
        public void Merge_RefusesBadLayoutAndTooBigFileWithoutAsking(string fault, string message)
        {
            using (Ui ui = new Ui())
            {
                // The IAP is moved off 0x08000000.
                if (fault == "iap") { ui.Config.Iap = new AddrComment("0x08000800", "IAP"); }
                // The APP at 0x08000800 leaves only 0x800, which is 2 KBytes, for the IAP.
                if (fault == "gap") { ui.Config.App = new AddrComment("0x08000800", "APP"); }
                // 0x2900 is 10496, which leaves 256 over a 2048 multiple.
                if (fault == "align") { ui.Config.App.Addr0x = 0x08002900; }
                // 0x2801 bytes is one byte more than the 0x2800 gap before the APP.
                Ui.WriteBinHex(Path.Combine(ui.Dir, "iap", "boot.bin"), 0x08000000, fault == "big" ? 0x2801 : 0x100, 1);
                Ui.WriteBinHex(Path.Combine(ui.Dir, "app", "main.bin"), 0x08002800, 0x100, 2);
                ui.Open();
                ui.Click("btnRefreshFileShow");
                ui.Click("btnMerge");
                Assert.Contains(message, ui.Log);
                // The out folder must stay empty after a refusal.
                Assert.Empty(Directory.GetFiles(Path.Combine(ui.Dir, "out")));
            }
        }

        [Fact]
        public void Merge_RefusedThenMendedAndRefreshedMergesAgain()
        {
            using (Ui ui = new Ui())
            {
                ui.Config.PathOut = Path.Combine(ui.Dir, "later");
                Ui.WriteBinHex(Path.Combine(ui.Dir, "iap", "boot.bin"), 0x08000000, 0x100, 1);
                Ui.WriteBinHex(Path.Combine(ui.Dir, "app", "main.bin"), 0x08002800, 0x100, 2);
                ui.Open();
                ui.Click("btnRefreshFileShow");
                ui.Click("btnMerge");
                Assert.Contains("！PathOut 路径不存在！", ui.Log);

                // Merging works once the folder exists and the file list is refreshed.
                Directory.CreateDirectory(ui.Config.PathOut);
                ui.Click("btnRefreshFileShow");
                ui.Click("btnMerge", Ui.Choose(null));
                Assert.True(File.Exists(Path.Combine(ui.Config.PathOut, "boot_main.bin")));
            }
        }

        [Fact]
        public void Merge_CancelOrBinDifferentFromHexWritesNothing()
        {
            using (Ui ui = new Ui().Open())
            {
                string bin = Path.Combine(ui.Dir, "app", "main.bin");
                Ui.WriteBinHex(Path.Combine(ui.Dir, "iap", "boot.bin"), 0x08000000, 0x100, 1);
                byte[] app = Ui.WriteBinHex(bin, 0x08002800, 0x100, 2);
                // The bin is changed after its hex was written, so the two no longer agree.
                app[0x80] ^= 1;
                File.WriteAllBytes(bin, app);
                ui.Click("btnRefreshFileShow");
                // Cancelling the save dialog must write nothing.
                ui.Click("btnMerge", Ui.Press("Cancel"));
                Assert.Empty(Directory.GetFiles(Path.Combine(ui.Dir, "out")));
                // Accepting the save dialog still writes nothing, because the compare fails.
                ui.Click("btnMerge", Ui.Choose(null));
                Assert.Contains(">>>合并的IAP文件数据，与HEX文件所合并的数据，不一致！<<<", ui.Log);
                Assert.Empty(Directory.GetFiles(Path.Combine(ui.Dir, "out")));
            }
        }

        [Fact]
        public void Merge_WithoutHexIntoAnotherFolderMakesItTheOutFolder()
        {
            using (Ui ui = new Ui())
            {
                // With compare off, the bins need no .hex twins.
                ui.Config.FlgCompareHex = false;
                ui.Open();
                File.WriteAllBytes(Path.Combine(ui.Dir, "iap", "boot.bin"), new byte[0x100]);
                File.WriteAllBytes(Path.Combine(ui.Dir, "app", "main.bin"), new byte[0x100]);
                string other = Directory.CreateDirectory(Path.Combine(ui.Dir, "other")).FullName;
                ui.Click("btnRefreshFileShow");
                // Saving into another folder turns that folder into the saved out folder.
                ui.Click("btnMerge", Ui.Choose(Path.Combine(other, "x.bin")));
                Assert.True(File.Exists(Path.Combine(other, "x.bin")));
                Assert.Equal(other, ui.Saved.PathOut);
                Assert.Contains("未开启功能：对比HEX", ui.Log);
            }
        }
    }
}
