/*
 * Test harness around Form1. It builds a unique folder under the user's home with iap, app and out
 * subfolders and a config object, then writes the config and opens the window. Clicks run under a
 * timer that answers each dialog with a queued action. It also writes matching bin and Intel HEX
 * files. Dispose closes the window and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

// 窗体共用一个X连接，测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IAP_APP_9C.Tests
{
    /// <summary>
    /// 测试辅助：HOME 下的临时文件夹与配置文件，主窗口，对话框应答
    /// </summary>
    sealed class Ui : IDisposable
    {
        /// <summary>
        /// Holds every file a test makes; Dispose deletes it recursively.
        /// </summary>
        public readonly string Dir;
        public readonly string Cfg;
        /// <summary>
        /// Tests may change it before Open, which serialises it.
        /// </summary>
        public Config Config;
        public Form1 Form;

        /// <summary> 建立 iap、app、out 文件夹与默认布局的配置 </summary>
        public Ui()
        {
            this.Dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "t" + Guid.NewGuid().ToString("N"));
            this.Cfg = Path.Combine(this.Dir, "test.cfg");
            foreach (string d in new[] { "iap", "app", "out" }) { Directory.CreateDirectory(Path.Combine(this.Dir, d)); }

            this.Config = new Config
            {
                VersionProtocol = "2022-08-28",
                NameProject = "TEST",
                FlgCompareHex = true,
                PathIap = Path.Combine(this.Dir, "iap"),
                PathApp = Path.Combine(this.Dir, "app"),
                PathOut = Path.Combine(this.Dir, "out"),
                SizeChipKbytes = 256,
                NameChip = "CHIP",
                Iap = new AddrComment("0x08000000", "IAP"),
                App = new AddrComment("0x08002800", "APP"),
                Other = new[] { new AddrComment("0x0803D000", "P0"), new AddrComment("0x0803D800", "P1"), new AddrComment("0x0803E000", "P2") },
            };
        }

        /// <summary> 写配置文件，设为当前配置，打开主窗口 </summary>
        public Ui Open(bool writeCfg = true)
        {
            if (writeCfg) { File.WriteAllText(this.Cfg, JsonConvert.SerializeObject(this.Config)); }
            // Assigned before the form is built, so the form starts on this file.
            Properties.Settings.Default.FileConfig = this.Cfg;
            this.Form = new Form1();
            this.Form.Show();
            Application.DoEvents();
            return this;
        }

        /// <summary>
        /// Read from disk on each access, so it shows what the form last saved.
        /// </summary>
        public Config Saved => JsonConvert.DeserializeObject<Config>(File.ReadAllText(this.Cfg));

        public string Log => this.Get<RichTextBox>("rtbLog").Text;

        public string Text(string name) => this.Get<Control>(name).Text;

        /// <summary>
        /// Single throws when the name is missing or found twice.
        /// </summary>
        public T Get<T>(string name) where T : Control => (T)this.Form.Controls.Find(name, true).Single();

        /// <summary> 按下按钮，依次应答其打开的对话框；多出的对话框被关闭并算作失败 </summary>
        public void Click(string name, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<string> unexpected = new List<string>();
            Form last = null;
            int ticks = 0;
            // A Forms timer ticks on the UI thread, including inside a modal dialog's loop, so it
            // can act while PerformClick is still blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The main window is excluded, so the last visible other form is the newest
                // dialog.
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != this.Form && f.Visible);
                if (dlg == null) { return; }
                // 应答后仍未关闭的对话框，过一会儿关掉
                if (dlg == last) { if (++ticks > 10) { unexpected.Add("still open: " + dlg.Text); dlg.Close(); } return; }
                last = dlg;
                ticks = 0;
                // Dialogs beyond the queued answers are closed and make the test fail.
                if (queue.Count == 0) { unexpected.Add(dlg.Text); dlg.Close(); return; }
                // 应答在计时器事件之外进行，应答中弹出的对话框仍由计时器处理
                Action<Form> answer = queue.Dequeue();
                this.Form.BeginInvoke((Action)(() => answer(dlg)));
            };
            timer.Start();
            this.Get<Button>(name).PerformClick();
            timer.Stop();
            timer.Dispose();
            Application.DoEvents();
            Assert.Empty(unexpected);
            // Answers left unused also fail: an expected dialog never showed.
            Assert.Empty(queue);
        }

        /// <summary> 文件对话框：填入路径（null 保留默认文件名），按“保存/打开” </summary>
        public static Action<Form> Choose(string path) => f =>
        {
            // The exact ComboBox type in DropDown style picks the file-name box, not a subclass or
            // a list.
            if (path != null) { All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path; }
            All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        };

        /// <summary> 文件夹对话框：选中当前文件夹下的子文件夹，按OK </summary>
        public static Action<Form> Folder(string child) => f =>
        {
            TreeView tv = All(f).OfType<TreeView>().First();
            TreeNode node = tv.SelectedNode;
            node.Expand();
            // Expanding first fills the child nodes, so the child can be found by its text.
            tv.SelectedNode = node.Nodes.Cast<TreeNode>().First(n => n.Text == child);
            All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        };

        /// <summary> 按对话框中的某个按钮 </summary>
        public static Action<Form> Press(string text) => f => All(f).OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary> 本程序的小对话框：填入文本框，按“更改”，再关闭 </summary>
        public static Action<Form> Enter(string textBox, string value, Action<Form> check = null) => f =>
        {
            check?.Invoke(f);
            // Single throws if the box is missing or found twice.
            f.Controls.Find(textBox, true).Single().Text = value;
            ((Button)f.Controls.Find("btnNew", true).Single()).PerformClick();
            f.Close();
        };

        /// <summary>
        /// Depth-first: each control, then all its descendants.
        /// </summary>
        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        /// <summary> 等待外部程序写出文件 </summary>
        public static bool WaitFile(string path)
        {
            // Polls up to 100 × 100 ms, about 10 s. The extra 200 ms gives the writer time to
            // finish.
            for (int i = 0; i < 100 && !File.Exists(path); i++) { Thread.Sleep(100); Application.DoEvents(); }
            Thread.Sleep(200);
            return File.Exists(path);
        }

        /// <summary> 写 bin 及同名 hex（Keil 风格：04、数据、05、01） </summary>
        public static byte[] WriteBinHex(string bin, long addr, int length, int seed)
        {
            // Bytes wrap at 256, and a different seed makes IAP and APP data differ.
            byte[] data = Enumerable.Range(0, length).Select(i => (byte)(i * 7 + seed)).ToArray();
            File.WriteAllBytes(bin, data);
            File.WriteAllText(Path.ChangeExtension(bin, ".hex"), Hex(addr, data));
            return data;
        }

        public static string Hex(long addr, byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            // The 04 record carries the top 16 bits: 0x08002800 gives 08 00.
            sb.AppendLine(Record(0, 0x04, new[] { (byte)(addr >> 24), (byte)(addr >> 16) }));
            for (int i = 0; i < data.Length; i += 16)
            {
                // Records hold at most 16 bytes, at the low 16 address bits plus the index. For
                // example, 40 bytes go to offsets 2800, 2810 and 2820.
                sb.AppendLine(Record((int)(addr & 0xFFFF) + i, 0x00, data.Skip(i).Take(16).ToArray()));
            }
            // Reverse puts BitConverter's bytes, little-endian on the usual hosts, into big-endian
            // order.
            sb.AppendLine(Record(0, 0x05, BitConverter.GetBytes((uint)addr + 0x101).Reverse().ToArray()));
            sb.AppendLine(":00000001FF");
            return sb.ToString();
        }

        public static string Record(int offset, byte type, byte[] data)
        {
            byte[] head = { (byte)data.Length, (byte)(offset >> 8), (byte)offset, type };
            // The checksum is the two's complement of the byte sum. ":00000001FF" sums to 1,
            // giving FF. A sum of 0 gives 256, which wraps to 00.
            byte sum = (byte)(256 - head.Concat(data).Sum(b => b) % 256);
            return ":" + string.Concat(head.Concat(data).Concat(new[] { sum }).Select(b => b.ToString("X2")));
        }

        public void Dispose()
        {
            this.Form?.Close();
            this.Form?.Dispose();
            Application.DoEvents();
            // Runs after the form is closed, so the form holds no file under the folder when it is
            // deleted.
            Directory.Delete(this.Dir, true);
        }
    }
}
