/*
 * Drives the real Form1 through the Ui helper the way a user would: it clicks buttons, answers
 * each dialog in order, then checks the shown text, the saved config file, the persisted settings
 * and the log. Each test builds its own temporary folders and window inside a using block, so
 * nothing carries over between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IAP_APP_9C.Tests
{
    /// <summary>
    /// 每个功能一个测试，经由 Form1 的按钮与对话框，如同用户操作
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The default config lives in MergeCfg beside the executable. It is deleted first so the
        /// test proves that start-up writes it again.
        /// </summary>
        [Fact]
        public void Start_MissingConfig_WritesAndShowsDefaults()
        {
            string def = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MergeCfg", "ConfigDefault.cfg");
            if (File.Exists(def)) { File.Delete(def); }
            // writeCfg false leaves the current config path pointing at a missing file.
            using (Ui ui = new Ui().Open(writeCfg: false))
            {
                Assert.True(File.Exists(def));
                Assert.StartsWith("合并TR-9C程序IAP APP, 2022-08-28, ", ui.Form.Text);
                Assert.Equal("GD32F305VC  /  STM32F105VC", ui.Text("tbNameChip"));
                Assert.Equal("256", ui.Text("tbChipSize"));
                Assert.Equal(new[] { "0x08000000", "0x08002800", "0x0803D000", "0x0803D800", "0x0803E000" },
                    new[] { "tbAddrIap", "tbAddrApp", "tbAddrOther0", "tbAddrOther1", "tbAddrOther2" }.Select(ui.Text));
                Assert.True(ui.Get<CheckBox>("chkCompareHexFile").Checked);
                // Separators are normalised because the shown path and the built path may use
                // different slashes.
                Assert.Equal(def, ui.Text("tbFileCfg").Replace('\\', '/'));
                Assert.Contains("init Cfg, ok", ui.Log);
            }
        }

        [Fact]
        public void RefreshConfig_ShowsTheFileAgain()
        {
            using (Ui ui = new Ui().Open())
            {
                ui.Config.NameChip = "NEW";
                // The file is changed behind the form's back, so only a re-read can show "NEW".
                File.WriteAllText(ui.Cfg, Newtonsoft.Json.JsonConvert.SerializeObject(ui.Config));
                ui.Click("btnRefreshCfg");
                Assert.Equal("NEW", ui.Text("tbNameChip"));
            }
        }

        [Fact]
        public void OpenConfigFile_BecomesCurrentAndIsKept()
        {
            using (Ui ui = new Ui().Open())
            {
                string other = Path.Combine(ui.Dir, "other.cfg");
                ui.Config.NameChip = "OTHER";
                File.WriteAllText(other, Newtonsoft.Json.JsonConvert.SerializeObject(ui.Config));
                ui.Click("btnOpenFileCfg", Ui.Choose(other));
                Assert.Equal("OTHER", ui.Text("tbNameChip"));
                Assert.Equal(other, ui.Text("tbFileCfg"));
                // Reload drops the in-memory settings, so the assertion checks what was actually
                // persisted.
                Properties.Settings.Default.Reload();
                Assert.Equal(other, Properties.Settings.Default.FileConfig);
            }
        }

        [Fact]
        public void Edit_AsksForEditorOnceThenStartsIt()
        {
            using (Ui ui = new Ui().Open())
            {
                string editor = Path.Combine(ui.Dir, "editor.sh");
                string record = Path.Combine(ui.Dir, "edited.txt");
                // The script writes its first argument to record, so the file's content shows
                // which path the editor was started with.
                File.WriteAllText(editor, "#!/bin/sh\necho \"$1\" > \"" + record + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + editor).WaitForExit();
                // 首次启动后（Mono 下）保存的 ExeText 为空
                Properties.Settings.Default.ExeText = string.Empty;
                // Mono 的文件对话框在上次的文件夹已删除时转到桌面，桌面不存在时“打开”另弹提示框
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                string text = File.ReadAllText(ui.Cfg);

                // With no saved editor the form asks first: "Yes", then the editor is picked in
                // the file dialog.
                ui.Click("bntEditCfg", Ui.Press("Yes"), Ui.Choose(editor));
                Assert.True(Ui.WaitFile(record));
                Assert.Equal(ui.Cfg, File.ReadAllText(record).Trim());
                Assert.Equal(editor, Properties.Settings.Default.ExeText);
                // After editing starts the name box is empty, while the config file itself is left
                // byte for byte as it was.
                Assert.Equal(string.Empty, ui.Text("tbNameChip"));
                Assert.Equal(text, File.ReadAllText(ui.Cfg));

                File.Delete(record);
                // No answers are given: any dialog here would fail Click, so the editor chosen
                // before must be reused.
                ui.Click("bntEditCfg");
                Assert.True(Ui.WaitFile(record));
            }
        }

        [Fact]
        public void OpenFolders_CheckTheFolderAndHandItOn()
        {
            using (Ui ui = new Ui())
            {
                // The out folder is pointed at a missing path before the form opens.
                ui.Config.PathOut = Path.Combine(ui.Dir, "missing");
                ui.Open();
                foreach (string btn in new[] { "btnOpenCfgPath", "btnOpenIapPath", "btnOpenAppPath" }) { ui.Click(btn); }
                // Either message is accepted for the config folder, since opening a folder can
                // fail depending on the host.
                Assert.Matches("(打开目录异常|已打开目录)：\r\n\t<", ui.Log);
                Assert.Contains($"已打开目录：\r\n\t path iap<{ui.Config.PathIap}>", ui.Log);
                Assert.Contains($"已打开目录：\r\n\t path app<{ui.Config.PathApp}>", ui.Log);
                ui.Click("btnOpenOutPath");
                Assert.Contains($"！路径不存在！\r\n\t path out<{ui.Config.PathOut}>", ui.Log);
            }
        }

        [Fact]
        public void SetPaths_FolderDialogSavesAndShows()
        {
            using (Ui ui = new Ui().Open())
            {
                foreach (string kind in new[] { "Iap", "App", "Out" })
                {
                    // The folder dialog starts at the shown path, and Folder picks its child
                    // "new".
                    string dir = ui.Text("tbPath" + kind);
                    Directory.CreateDirectory(Path.Combine(dir, "new"));
                    ui.Click("btnSetPath" + kind, Ui.Folder("new"));
                    Assert.Equal(Path.Combine(dir, "new"), ui.Text("tbPath" + kind));
                }
                Config saved = ui.Saved;
                Assert.Equal(new[] { "iap", "app", "out" }.Select(d => Path.Combine(ui.Dir, d, "new")), new[] { saved.PathIap, saved.PathApp, saved.PathOut });
            }
        }

        [Fact]
        public void SetChipName_SavesAndShows()
        {
            using (Ui ui = new Ui().Open())
            {
                // The check runs before typing and proves the dialog starts with the current name.
                ui.Click("btnSetNameChip", Ui.Enter("tbNameChip", "GD32F307", f => Assert.Equal("CHIP", f.Controls.Find("tbNameChip", true)[0].Text)));
                Assert.Equal("GD32F307", ui.Text("tbNameChip"));
                Assert.Equal("GD32F307", ui.Saved.NameChip);
                Assert.Contains("\n  \"NameChip\": \"GD32F307\",", File.ReadAllText(ui.Cfg));
            }
        }

        [Fact]
        public void SetChipSize_SavesAndShows()
        {
            using (Ui ui = new Ui().Open())
            {
                // Surrounding spaces are trimmed before the value is shown and saved.
                ui.Click("btnSetSizeChip", Ui.Enter("tbSizeChip", " 512 "));
                Assert.Equal("512", ui.Text("tbChipSize"));
                Assert.Equal(512, ui.Saved.SizeChipKbytes);
            }
        }

        [Fact]
        public void SetAddresses_EachDialogHasItsTitleAndReplacesTheAddress()
        {
            using (Ui ui = new Ui().Open())
            {
                string[] titles = { "设置IAP地址：", "设置APP地址：", "设置普通参数：", "设置重要参数：", "设置升级标志：" };
                string[] names = { "Iap", "App", "Other0", "Other1", "Other2" };
                string[] news = { "0x08000000", "0x08003000", "0x0803C800", "0x0803D800", "0x0803F000" };
                for (int i = 0; i < 5; i++)
                {
                    string title = titles[i];
                    // title is copied per loop pass so the lambda, which runs later in Click,
                    // checks this dialog's title.
                    ui.Click("btnSetAddr" + names[i], Ui.Enter("tbAddr", news[i], f => Assert.Equal(title, f.Text)));
                    Assert.Equal(news[i], ui.Text("tbAddr" + names[i]));
                }
                // The five new addresses keep each slot's kind, so no mismatch is logged.
                Assert.DoesNotContain("前后类型不一致", ui.Log);
                Config saved = ui.Saved;
                Assert.Equal(news, new[] { saved.Iap, saved.App }.Concat(saved.Other).Select(a => a.Addr0xStr));
            }
        }

        [Fact]
        public void RefreshFiles_FillsBothLists()
        {
            using (Ui ui = new Ui().Open())
            {
                Ui.WriteBinHex(Path.Combine(ui.Dir, "iap", "a.bin"), 0x08000000, 16, 1);
                Ui.WriteBinHex(Path.Combine(ui.Dir, "iap", "b.bin"), 0x08000000, 16, 2);
                Ui.WriteBinHex(Path.Combine(ui.Dir, "app", "c.bin"), 0x08002800, 16, 3);
                ui.Click("btnRefreshFileShow");
                // Only the two .bin files are listed, not their .hex twins.
                Assert.Equal(2, ui.Get<ComboBox>("cboFilesIap").Items.Count);
                // "1/2" reads as first entry of two.
                Assert.Equal("1/2", ui.Text("tbCntFilesIap"));
                Assert.Equal("1/1", ui.Text("tbCntFilesApp"));
                Assert.Equal(File.GetLastWriteTime(Path.Combine(ui.Dir, "app", "c.bin")).ToString(), ui.Text("tbTimeFileApp"));
            }
        }

        [Fact]
        public void ChooseFile_SavesTheChoice()
        {
            using (Ui ui = new Ui().Open())
            {
                foreach (string n in new[] { "iap/a.bin", "iap/b.bin", "app/c.bin", "app/d.bin" }) { File.WriteAllBytes(Path.Combine(ui.Dir, n), new byte[16]); }
                ui.Click("btnRefreshFileShow");
                // Changing the selection saves straight away, with no button press.
                ui.Get<ComboBox>("cboFilesIap").SelectedIndex = 1;
                ui.Get<ComboBox>("cboFilesApp").SelectedIndex = 1;
                Assert.Equal("2/2", ui.Text("tbCntFilesIap"));
                Assert.Equal(1, ui.Saved.SelIndexIapFile);
                Assert.Equal(1, ui.Saved.SelIndexAppFile);
            }
        }

        [Fact]
        public void CompareHexBox_IsSaved()
        {
            using (Ui ui = new Ui().Open())
            {
                // Unchecking the box saves at once.
                ui.Get<CheckBox>("chkCompareHexFile").Checked = false;
                Assert.False(ui.Saved.FlgCompareHex);
            }
        }

        [Fact]
        public void Merge_WritesIapFillAndAppAtTheAppAddress()
        {
            using (Ui ui = new Ui().Open())
            {
                byte[] iap = Ui.WriteBinHex(Path.Combine(ui.Dir, "iap", "boot.bin"), 0x08000000, 0x123, 1);
                byte[] app = Ui.WriteBinHex(Path.Combine(ui.Dir, "app", "main.bin"), 0x08002800, 0x456, 2);
                ui.Click("btnRefreshFileShow");
                // Choose(null) accepts the suggested name, which the next line expects to be
                // "boot_main.bin".
                ui.Click("btnMerge", Ui.Choose(null));

                byte[] merged = File.ReadAllBytes(Path.Combine(ui.Dir, "out", "boot_main.bin"));
                // The APP starts at offset 0x2800 (0x08002800 − 0x08000000), so the length is
                // 0x2800 + 0x456.
                Assert.Equal(0x2800 + app.Length, merged.Length);
                Assert.Equal(iap, merged.Take(iap.Length));
                // The gap between the end of the IAP and the APP offset is filled with 0xFF.
                Assert.All(merged.Skip(iap.Length).Take(0x2800 - iap.Length), b => Assert.Equal(0xFF, b));
                Assert.Equal(app, merged.Skip(0x2800));
                Assert.Contains("相同", ui.Log);
                // 0x2800 is 10 KBytes, and 10 of 256 KBytes is 3.91%.
                Assert.Contains("10KBytes, 【08000000，08002800）, 占比3.91% //iap", ui.Log);
                // 3A800 equals 0x0803D000 − 0x08002800.
                Assert.Contains("app prj options IROM1 是否为：08002800, 3A800", ui.Log);
                Assert.Contains(">>>合并完成！", ui.Log);
            }
        }

        [Fact]
        public void ClearLog_EmptiesTheBox()
        {
            using (Ui ui = new Ui().Open())
            {
                Assert.NotEqual(string.Empty, ui.Log);
                ui.Click("btnClrLog");
                Assert.Equal(string.Empty, ui.Log);
            }
        }

        [Fact]
        public void Resize_LogFollowsTheWindowHeight()
        {
            using (Ui ui = new Ui().Open())
            {
                ui.Form.Height = 1200;
                // With a height of 1200, the log is expected to be 1200 − 380 = 820.
                Assert.Equal(1200 - 380, ui.Get<RichTextBox>("rtbLog").Height);
            }
        }
    }
}
