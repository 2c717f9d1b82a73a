/*
 * Runs a window that loads a JSON flash-layout config, lists the .bin files in the IAP and APP
 * folders, and writes one merged image. In that image the IAP bytes come first, the APP bytes
 * start at the IAP region size, and the gap is padded with 0xFF. initCfg reads and version-checks
 * the config file named in the application settings, writing defaults when that file is missing or
 * cannot be parsed. getCfg checks the paths and address layout through chkCfgOk; only if every
 * check passes does enDo store the regions and file lists and enable merging. Each edit button
 * changes one field of cfg, saves it and redraws through showCfg, which clears the file lists, so
 * the files must be refreshed before the next merge.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Size forced on the form at load; it equals the designer's MinimumSize, so the window
        /// starts at its smallest allowed height.
        /// </summary>
        private readonly static Size sizeFormDefault = new Size(1300, 913);
        private readonly static Size sizeRtbLogDefault = new Size(1260, 533);
        /// <summary>
        /// Fixed vertical space the form keeps outside the log box: 913 - 533 = 380 pixels.
        /// Form1_Resize subtracts this from the form height to size the log.
        /// </summary>
        private readonly static int heightDeltaTbLogAndForm = sizeFormDefault.Height - sizeRtbLogDefault.Height;

        /// <summary>
        /// A loaded config must carry exactly this string in VersionProtocol, or initCfg refuses it
        /// without falling back to defaults.
        /// </summary>
        private readonly static string versionProtocol = "2022-08-28";
        /// <summary>
        /// Appended after the project name in the window title by showCfg.
        /// </summary>
        private readonly static string authorInfo = ", 2022-08-28, 王小明 000 0000 0000";

        // 初始化配置
        private readonly static string nameProjectDefault = "合并TR-9C程序IAP APP";
        /// <summary>
        /// Default values written by defaultCfg when no usable config file exists.
        /// </summary>
        private readonly static bool flgCompareHexDefault = true;
        private readonly static string pathIapDefault = @"F:\user\work\prj\BDZ007X\program\GD305_RK3568\BOOT\project\TR_Project\STM32F10x_StdPeriph_Template\MDK-ARM\tr9_hex_bin";
        private readonly static string pathAppDefault = @"F:\user\work\prj\BDZ007X\program\GD305_RK3568\APP\tr9_project\Project\STM32F10x_StdPeriph_Template\MDK-ARM\tr9_hex_bin";
        private readonly static string pathOutDefault = @"F:\user\work\prj\BDZ007X\program\GD305_RK3568\APP\tr9_project\Project\STM32F10x_StdPeriph_Template\MDK-ARM\tr9_iap_app";
        private readonly static string nameChipDefault = "GD32F305VC  /  STM32F105VC";
        private readonly static int sizeChipDefault = 256;
        /// <summary>
        /// Besides being the default IAP address, this address is the fixed chip base: chkCfgOk
        /// builds the chip range from it, and chkBinEquHex requires the IAP image to begin here.
        /// </summary>
        private readonly static AddrComment iapDefault = new AddrComment(@"0x08000000", "IAP");
        private readonly static AddrComment appDefault = new AddrComment(@"0x08002800", "APP");


        /// <summary>
        /// Number of extra storage regions after the APP; initCfg and chkCfgOk reject any config
        /// whose Other array has a different length.
        /// </summary>
        private const int otherLength = 3;
        /// <summary>
        /// Titles of the three extra regions, in the same order as cfg.Other and sizeAddr.Other;
        /// they label both the defaults and the merge report.
        /// </summary>
        private readonly static string[] otherTitle = new string[]
        {
                "普通参数",
                "重要参数",
                "升级标志",
        };
        /// <summary>
        /// Default layout after the APP: three regions of 0x800, 0x800 and 0x2000 bytes up to
        /// 0x08040000, the end of a 256 KB chip based at 0x08000000.
        /// </summary>
        private readonly static AddrComment[] otherDefault = new AddrComment[] {
                new AddrComment(@"0x0803D000", otherTitle[0] + "保存"),
                new AddrComment(@"0x0803D800", otherTitle[1] + "保存"),
                new AddrComment(@"0x0803E000", otherTitle[2] + "，就4个字节？？？太恐怖了！"),
        };


        /// <summary>
        /// Log labels for address edits, indexed by the numeric TypeTextEnum value, so this order
        /// must follow that enum: IAP, APP, then the three Other regions.
        /// </summary>
        private readonly static string[] chgAddrType = new string[]
        {
                "IAP地址",
                "APP地址",
                otherTitle[0],
                otherTitle[1],
                otherTitle[2],
        };


        /// <summary>
        /// Logger that writes coloured lines into rtbLog once the constructor assigns it.
        /// </summary>
        private Logger log = new Logger();
        /// <summary>
        /// Set only by enDo and cleared by unDo; btnMerge_Click reads it right after getCfg to
        /// decide whether a merge may proceed.
        /// </summary>
        private bool flgValidDo = false;        // 数据验证合法

        /// <summary>
        /// The loaded config, replaced by initCfg only after a successful parse and checks; the
        /// edit handlers change it in place and write it back through saveCfg.
        /// </summary>
        private Config cfg = null;
        /// <summary>
        /// File lists for the two folders, filled by enDo or refreshFile and cleared by unDo; the
        /// stored selection indices point into these arrays.
        /// </summary>
        private FileInfo[] fisIap = null;
        private FileInfo[] fisApp = null;
        /// <summary>
        /// Region layout computed by chkCfgOk and kept by enDo; null until the last getCfg passed
        /// every check.
        /// </summary>
        private SizeAddr sizeAddr = null;


        /// <summary>
        /// The designer controls must exist before the logger can be pointed at the log box.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            this.log.RtbLog = this.rtbLog;
        }

        /// <summary>
        /// The form and log sizes are reset before initCfg runs, so any log output from loading
        /// appears in a log box of the default height.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Size = sizeFormDefault;
            this.rtbLog.Size = sizeRtbLogDefault;
            
            test();
            
            initCfg();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Keeps the log box filling the space below the settings group; at the default 913
            // pixel height it stays 533 tall, and at the 1913 maximum it grows to 1533.
            this.rtbLog.Height = this.Size.Height - heightDeltaTbLogAndForm;
        }



        private void test()
        {
        }

        /// <summary>
        /// Reloads the config file and redraws the settings; showCfg clears the file lists, so this
        /// alone does not refill the drop-downs.
        /// </summary>
        private void btnRefreshCfg_Click(object sender, EventArgs e)
        {
            initCfg();
        }

        /// <summary>
        /// Full refresh: reload the config, validate it and the folders, then fill both drop-downs.
        /// A failure in initCfg stops here, so no folder is read with an unchecked config.
        /// </summary>
        private void btnRefreshFileShow_Click(object sender, EventArgs e)
        {
            // getCfg checks the config and the folders again, so a mended cause enables merging.
            if (initCfg()) { getCfg(); refreshFile(); }
        }

        /// <summary>
        /// Binds one drop-down to a file list and shows the chosen file's last write time and its
        /// 1-based position; a null or empty list leaves all three controls empty.
        /// </summary>
        private void updateCbo(ComboBox cbo, TextBox tbTime, TextBox tbCnt, FileInfo[] fis, int selectedIndex)
        {
            // Unbinding first means that an early return below leaves no stale file names behind
            // from the previous folder contents.
            cbo.DataSource = null;
            tbCnt.Text = string.Empty;
            tbTime.Text = string.Empty;

            if (fis == null) { return; }
            if (fis.Length == 0) { return; }

            cbo.DataSource = fis;
            cbo.DisplayMember = nameof(FileInfo.Name);
            // The index comes from the caller and is expected to lie within fis; getCfg and
            // refreshFile clamp the stored indices to 0 before this call.
            cbo.SelectedIndex = selectedIndex;
            tbTime.Text = fis[cbo.SelectedIndex].LastWriteTime.ToString();
            // Example: index 2 of five files shows "3/5".
            tbCnt.Text = $@"{cbo.SelectedIndex + 1}/{fis.Length}";
        }

        /// <summary>
        /// All config files live in a MergeCfg folder beside the executable.
        /// </summary>
        private string cfgPath() => $"{Path.GetDirectoryName(Application.ExecutablePath)}\\MergeCfg";

        private string cfgFileDefault() => $"{cfgPath()}\\ConfigDefault.cfg";

        private string cfgPathCreate() => $"{cfgPath()}\\Create";

        /// <summary>
        /// Loads the config file named in the application settings into this.cfg and shows it;
        /// returns true only when a file parses and passes the version and shape checks. A missing
        /// or unparsable file makes the settings point at ConfigDefault.cfg, writes the defaults
        /// there and tries again, up to 8 passes. A version or shape failure returns false at once
        /// and leaves the previous this.cfg in place.
        /// </summary>
        private bool initCfg()
        {
            // Both folders are created up front so that defaultCfg's write to ConfigDefault.cfg
            // has a folder to land in.
            if (!Directory.Exists(cfgPath())) { Directory.CreateDirectory(cfgPath()); }
            if (!Directory.Exists(cfgPathCreate())) { Directory.CreateDirectory(cfgPathCreate()); }

            string fileCfg = Properties.Settings.Default.FileConfig;
            tbFileCfg.Text = Properties.Settings.Default.FileConfig;

            int errCnt = 0;

            // A pass ends either by returning or by a retry; retries happen only after a fallback
            // to the default file, so the bound stops the loop when that file still cannot be
            // written or read.
            while (errCnt < 8)
            {
                if (!File.Exists(fileCfg))
                {
                    log.e("配置文件不存在：重新回到默认配置文件夹，进行默认配置！");
                    // The setting must be changed before defaultCfg runs, because saveCfg writes
                    // to whichever path the setting names at that moment.
                    Properties.Settings.Default.FileConfig = cfgFileDefault();
                    Properties.Settings.Default.Save();

                    fileCfg = Properties.Settings.Default.FileConfig;
                    tbFileCfg.Text = Properties.Settings.Default.FileConfig;

                    // Writes the default config to ConfigDefault.cfg; the next pass then reads it
                    // back through the same parsing and checks as any other file.
                    this.defaultCfg();

                    ++errCnt;
                    continue;
                }

                // Parsed into a local so that this.cfg is never replaced by a config that fails
                // the checks below.
                Config cfg = null;
                string strRet = File.ReadAllText(fileCfg);
                try
                {
                    cfg = JsonConvert.DeserializeObject<Config>(strRet);
                }
                catch (Exception ex)
                {
                    log.e($"转换成Config配置信息异常：\r\n\t {ex.Message}\r\n\t {strRet}\r\n\t 重新回到默认配置文件夹，进行默认配置！");
                    Debug.Print(strRet);

                    Properties.Settings.Default.FileConfig = cfgFileDefault();
                    Properties.Settings.Default.Save();

                    fileCfg = Properties.Settings.Default.FileConfig;
                    tbFileCfg.Text = Properties.Settings.Default.FileConfig;

                    this.defaultCfg();

                    ++errCnt;
                    continue;
                }

                // A version failure does not fall back to defaults: the user's file is left
                // untouched and the log shows the line to add to it.
                if (cfg.VersionProtocol == null)
                {
                    log.e($"协议版本异常1：(cfg.VersionProtocol == null), 即： <{cfg.VersionProtocol}> != <{versionProtocol}>，当前配置如下：\r\n{Util.FormatJson(JsonConvert.SerializeObject(cfg))}");
                    log.i($"请在配置文件中，增加：<\"VersionProtocol\":\"{versionProtocol}\",>");

                    return false;
                }

                if (!cfg.VersionProtocol.Equals(versionProtocol))
                {
                    log.e($"协议版本异常2：(cfg.VersionProtocol.Equals(versionProtocol) == false), 即： <{cfg.VersionProtocol}> != <{versionProtocol}>，当前配置如下：\r\n{Util.FormatJson(JsonConvert.SerializeObject(cfg))}");
                    log.i($"请在配置文件中，增加：<\"VersionProtocol\":\"{versionProtocol}\",>");

                    return false;
                }

                // showCfg shows Iap, App and the otherLength entries of Other, so a config without
                // them is refused like one of another version.
                if (cfg.Iap == null || cfg.App == null || cfg.Other == null || cfg.Other.Length != otherLength)
                {
                    log.e($"(cfg.Iap == null || cfg.App == null || cfg.Other == null || cfg.Other.Length != {otherLength})");
                    return false;
                }

                // The form's config is replaced only after parsing and the checks above succeed.
                this.cfg = cfg;
                this.showCfg(this.cfg);
                log.d(Color.Red, "FLASH_ErasePage，大小2KBytes, >>>init Cfg, ok");
                return true;
            }

            // Reached only after 8 fallbacks in a row failed to produce a readable file, for
            // example when writing ConfigDefault.cfg keeps failing.
            log.e($"配置信息异常：\r\n\t (errCnt >= 8), is {errCnt}");
            return false;
        }

        /// <summary>
        /// Builds a config from the static defaults and writes it to the file the settings
        /// currently name; this.cfg is not changed, so initCfg must read the file back.
        /// </summary>
        private void defaultCfg()
        {
            log.d(">>>");
            Config cfg = new Config();
            cfg.VersionProtocol = versionProtocol;

            cfg.NameProject = nameProjectDefault;
            cfg.FlgCompareHex = flgCompareHexDefault;
            cfg.PathIap = pathIapDefault;
            cfg.PathApp = pathAppDefault;
            cfg.PathOut = pathOutDefault;
            cfg.SizeChipKbytes = sizeChipDefault;
            cfg.NameChip = nameChipDefault;
            cfg.Iap = iapDefault;
            cfg.App = appDefault;
            // The default AddrComment objects and the otherDefault array are placed in the new
            // config as they are, so later edits to cfg.Other replace elements of that same static
            // array.
            cfg.Other = otherDefault;

            this.saveCfg(cfg);
        }

        /// <summary>
        /// Every call first disables merging. Merging is re-enabled only through enDo once the
        /// config and both BIN folders pass validation, so any early return leaves the merge button
        /// disabled until 刷新文件显示 calls this again.
        /// </summary>
        private void getCfg()
        {
            this.unDo();

            log.d(">>>");
            if (this.cfg == null)
            {
                log.e($"(this.cfg == null)");
                return;
            }

            // 配置参数校验
            SizeAddr sizeAddr = null;
            // chkCfgOk fills sizeAddr only on success, so the null check after it guards the same
            // case a second time.
            if (!this.chkCfgOk(this.cfg, ref sizeAddr)) { return; }
            if (sizeAddr == null) { return; }


            // 获取并校验 bin文件夹中 文件数量
            FileInfo[] fisIap = this.getBinFileSrc(cfg.PathIap);
            FileInfo[] fisApp = this.getBinFileSrc(cfg.PathApp);
            // getBinFileSrc returns null for a missing folder; chkCfgOk has just checked both
            // folders, so null here means one vanished in between.
            if (fisIap == null || fisApp == null)
            {
                log.e($"！BIN文件获取异常1！<(fisIap{fisIap} == null || fisApp{fisApp} == null)>");
                return;
            }
            if (fisIap.Length == 0 || fisApp.Length == 0)
            {
                log.e($"！BIN文件获取异常2！<(fisIap.Length{fisIap.Length} <= 0 || fisApp.Length{fisApp.Length} <= 0)>");
                return;
            }

            // Set when a stored selection no longer fits the current file count, so the clamped
            // indices are saved and shown.
            bool flgSelIndexReset = false;
            
            // 判断存储的选择序号是否在文件个数范围内
            if (this.cfg.SelIndexIapFile < 0 || !(this.cfg.SelIndexIapFile < fisIap.Length))
            {
                this.cfg.SelIndexIapFile = 0;
                flgSelIndexReset = true;
            }

            // 判断存储的选择序号是否在文件个数范围内
            if (this.cfg.SelIndexAppFile < 0 || !(this.cfg.SelIndexAppFile < fisApp.Length))
            {
                this.cfg.SelIndexAppFile = 0;
                flgSelIndexReset = true;
            }

            // showCfg clears the file drop-downs, so after a reset the lists stay empty until
            // refreshFile runs again.
            if(flgSelIndexReset)
            {
                this.saveCfg(this.cfg);
                this.showCfg(this.cfg);
                // Lets the form repaint before enabling merging.
                Application.DoEvents();
            }
            
            // 可以合并
            this.enDo(sizeAddr, fisIap, fisApp);
        }

        /// <summary>
        /// Converts a chip size in KB to bytes after checking that it is even and within [32, 4096]
        /// KB. Example: 256 gives 262144, 33 fails the even check, and 5000 fails the range check.
        /// On failure chipSize is left unchanged.
        /// </summary>
        private bool getChipSize(int sizeKBytes, ref int chipSize)
        {
            if (sizeKBytes % 2 != 0)
            {
                log.e($"芯片大小<{sizeKBytes}>KBytes异常，不是2KBytes的倍数。");
                return false;
            }

            if (sizeKBytes < 32 || sizeKBytes > 4096)
            {
                log.e($"芯片大小<{sizeKBytes}>KBytes异常，不在[32KBytes, 4096KBytes]范围内。");
                return false;
            }

            chipSize = 1024 * sizeKBytes;
            return true;
        }

        /// <summary>
        /// Text form of getChipSize: trims, requires a plain decimal number of at least two digits
        /// with no leading zero, then applies the numeric checks. Example: " 256 " passes, while
        /// "8", "0256" and "2.5" fail the pattern.
        /// </summary>
        private bool getChipSize(string s, ref int chipSize)
        {
            // 去掉字符首尾空格
            string strSize = s.Trim();

            string pattern = @"^[1-9]{1}[0-9]{1,}$";

            if (!Regex.IsMatch(strSize, pattern))
            {
                log.e($"芯片大小设置异常：\r\n\t<{strSize}>");
                return false;
            }

            // 转换
            int sizeKBytes = 0;
            // Even a string that matches the pattern can be too large for an int, for example
            // eleven nines, and int.Parse then throws; the catch turns that into a logged false.
            try
            {
                sizeKBytes = int.Parse(strSize);
            }
            catch
            {
                log.e($"芯片大小<{strSize}>异常，int.Parse({strSize})。");
                return false;
            }

            return this.getChipSize(sizeKBytes, ref chipSize);
        }

        /// <summary>
        /// Returns null when the folder is missing and an empty array when it has no .bin files;
        /// callers treat both as a failure.
        /// </summary>
        private FileInfo[] getBinFileSrc(string path)
        {
            if (!Directory.Exists(path)) { return null; }
            DirectoryInfo di = new DirectoryInfo(path);
            return di.GetFiles(@"*.bin");
        }

        /// <summary>
        /// Re-reads both folders, clamps the stored selections and binds the drop-downs. It does
        /// not call chkCfgOk and does not enable merging; btnRefreshFileShow_Click runs getCfg
        /// before it for that.
        /// </summary>
        private void refreshFile()
        {
            log.d($"PathIap<{cfg.PathIap}>");
            log.d($"PathApp<{cfg.PathApp}>");
            log.d($"PathOut<{cfg.PathOut}>");


            // 获取并校验 bin文件夹中 文件数量
            FileInfo[] fisIap = this.getBinFileSrc(cfg.PathIap);
            FileInfo[] fisApp = this.getBinFileSrc(cfg.PathApp);
            if (fisIap == null || fisApp == null)
            {
                log.e($"！BIN文件获取异常1！<(fisIap{fisIap} == null || fisApp{fisApp} == null)>");
                return;
            }
            if (fisIap.Length == 0 || fisApp.Length == 0)
            {
                log.e($"！BIN文件获取异常2！<(fisIap.Length{fisIap.Length} <= 0 || fisApp.Length{fisApp.Length} <= 0)>");
                return;
            }

            bool flgSelIndexReset = false;

            // 判断存储的选择序号是否在文件个数范围内
            if (this.cfg.SelIndexIapFile < 0 || !(this.cfg.SelIndexIapFile < fisIap.Length))
            {
                this.cfg.SelIndexIapFile = 0;
                flgSelIndexReset = true;
            }

            // 判断存储的选择序号是否在文件个数范围内
            if (this.cfg.SelIndexAppFile < 0 || !(this.cfg.SelIndexAppFile < fisApp.Length))
            {
                this.cfg.SelIndexAppFile = 0;
                flgSelIndexReset = true;
            }

            // The clamped indices are written to the config file before binding, so the drop-downs
            // and the file agree.
            if (flgSelIndexReset) { this.saveCfg(this.cfg); }

            // The arrays are stored before binding so that the SelectedIndexChanged handlers,
            // which read this.fisIap and this.fisApp, see the new lists.
            this.fisIap = fisIap;
            this.fisApp = fisApp;
            this.updateCbo(this.cboFilesIap, this.tbTimeFileIap, this.tbCntFilesIap, this.fisIap, cfg.SelIndexIapFile);
            this.updateCbo(this.cboFilesApp, this.tbTimeFileApp, this.tbCntFilesApp, this.fisApp, cfg.SelIndexAppFile);
        }

        /// <summary>
        /// Serializes cfg, formats it as indented JSON, and writes it to the path named by the
        /// FileConfig setting. Each failure is logged and the file is left as it was; nothing
        /// reports failure to the caller.
        /// </summary>
        private void saveCfg(Config cfg)
        {
            string strJson = null;
            try
            {
                strJson = JsonConvert.SerializeObject(cfg);
            }
            catch (Exception ex)
            {
                log.e($"由对象cfg转换成配置信息字符串异常：\r\n\t {ex.Message}");
                return;
            }

            // A null result from FormatJson is treated as a failure and nothing is written.
            string strJsonFormat = Util.FormatJson(strJson);
            if (strJsonFormat == null)
            {
                log.e($"格式化JSON字符串，异常：{strJson} => {strJsonFormat}");
                return;
            }

            try
            {
                File.WriteAllText(Properties.Settings.Default.FileConfig, strJsonFormat);
            }
            catch (Exception ex)
            {
                log.e($"异常：{ex.Message}");
                return;
            }
        }

        /// <summary>
        /// Checks the three folders, the chip size and the address layout, and on success fills
        /// sizeAddr with the chip, IAP, APP and three Other regions. The regions are consecutive:
        /// each one ends where the next address begins, and the last ends at the chip limit. The
        /// first failing rule is logged and false is returned.
        /// </summary>
        private bool chkCfgOk(Config cfg, ref SizeAddr sizeAddr)
        {
            // 配置参数校验
            if (cfg == null)
            {
                log.e($"(cfg == null)");
                return false;
            }

            // 文件夹路径
            if (Directory.Exists(cfg.PathIap)) { log.d($"路径存在<{cfg.PathIap}>"); }
            else
            {
                log.e($"！PathIap 路径不存在！<{cfg.PathIap}>");
                return false;
            }
            if (Directory.Exists(cfg.PathApp)) { log.d($"路径存在<{cfg.PathApp}>"); }
            else
            {
                log.e($"！PathApp 路径不存在！<{cfg.PathApp}>");
                return false;
            }
            if (Directory.Exists(cfg.PathOut)) { log.d($"路径存在<{cfg.PathOut}>"); }
            else
            {
                log.e($"！PathOut 路径不存在！<{cfg.PathOut}>");
                return false;
            }


            // 芯片大小
            int sizeChip = 0;
            if (!this.getChipSize(cfg.SizeChipKbytes.ToString(), ref sizeChip)) { return false; }

            // Option IROM1 基础数据
            BgLim chip = new BgLim(iapDefault.Addr0x, iapDefault.Addr0x + sizeChip);
            // With the IAP base 0x08000000 and 256 KB, the chip range is 0x08000000 to 0x08040000,
            // and both ends must be multiples of 2 KB.
            if (!Util.IsMultipleOf2KBytes(chip.Begin)) { log.e($"(Util.NotMultipleOf2KBytes(chip.Begin) == false), is {chip.BeginStr}"); return false; }
            if (!Util.IsMultipleOf2KBytes(chip.Limit)) { log.e($"(Util.NotMultipleOf2KBytes(chip.Limit) == false), is {chip.LimitStr}"); return false; }

            // 配置基础参数检查
            if (cfg.NameChip == null)                                   { log.e($"(NameChip == null)"); return false; }
            if (cfg.Iap == null || cfg.App == null || cfg.Other == null){ log.e($"(cfg.Iap == null || cfg.App == null || cfg.Other == null)"); return false; }
            if (cfg.Other.Length != otherLength) { log.e($"(Other.Length != {otherLength}), is {cfg.Other.Length}"); return false; }

            // The IAP address in the config must equal the fixed base 0x08000000 used for the chip
            // range.
            if (cfg.Iap.Addr0x != chip.Begin) { log.e($"IAP地址设置异常！<{cfg.Iap.Addr0xStr}>！=<{chip.Begin}>，<{cfg.Iap.ErrStr}>"); return false; }
            // Minimum gaps: 4096 bytes for IAP, 10240 for APP and 256 for each Other region. The
            // defaults give 0x2800 = 10240 bytes for IAP and 0x3A800 = 239616 for APP.
            if (cfg.Iap.Addr0x + 4 * 1024 > cfg.App.Addr0x) { log.e($"IAP连4K大小都没有，Iap.Addr = {cfg.Iap.Addr0xStr}，App.Addr = {cfg.App.Addr0xStr}"); return false; }
            if (cfg.App.Addr0x + 10 * 1024 > cfg.Other[0].Addr0x) { log.e($"APP连10K大小都没有，App.Addr = {cfg.App.Addr0xStr}，Other[0].Addr = {cfg.Other[0].Addr0xStr}"); return false; }
            if (cfg.Other[0].Addr0x + 256 > cfg.Other[1].Addr0x) { log.e($"Other[0]连【256字节】大小都没有，Other[0].Addr = {cfg.Other[0].Addr0xStr}，Other[1].Addr = {cfg.Other[1].Addr0xStr}"); return false; }
            if (cfg.Other[1].Addr0x + 256 > cfg.Other[2].Addr0x) { log.e($"Other[1]连【256字节】大小都没有，Other[1].Addr = {cfg.Other[1].Addr0xStr}，Other[2].Addr = {cfg.Other[2].Addr0xStr}"); return false; }
            // The last region must leave room before the chip end; with the defaults, 0x0803E000 +
            // 256 is well below 0x08040000.
            if (cfg.Other[2].Addr0x + 256 > chip.Limit) { log.e($"Other[2]连【256字节】大小都没有，Other[2].Addr = {cfg.Other[2].Addr0xStr}，chip.Limit = {chip.LimitStr}"); return false; }


            // 地址检查
            if (!Util.IsMultipleOf2KBytes(cfg.App.Addr0x)) { log.e($"(Util.NotMultipleOf2KBytes(cfg.App.Addr0x) == false), is {cfg.App.Addr0xStr}"); return false; }
            // The start of every region after the IAP must be a multiple of 2 KB; the IAP start is
            // already checked as the chip base.
            if (!Util.IsMultipleOf2KBytes(cfg.Other[0].Addr0x)) { log.e($"(Util.NotMultipleOf2KBytes(cfg.Other[0].Addr0x) == false), is {cfg.Other[0].Addr0xStr}"); return false; }
            if (!Util.IsMultipleOf2KBytes(cfg.Other[1].Addr0x)) { log.e($"(Util.NotMultipleOf2KBytes(cfg.Other[1].Addr0x) == false), is {cfg.Other[1].Addr0xStr}"); return false; }
            if (!Util.IsMultipleOf2KBytes(cfg.Other[2].Addr0x)) { log.e($"(Util.NotMultipleOf2KBytes(cfg.Other[2].Addr0x) == false), is {cfg.Other[2].Addr0xStr}"); return false; }

            // Each region runs from its own address to the next region's address, so the five
            // regions tile the chip with no gaps or overlaps. With the defaults they are 10, 234,
            // 2, 2 and 8 KB, which add up to 256.
            BgLim iap = new BgLim(cfg.Iap.Addr0x, cfg.App.Addr0x);
            BgLim app = new BgLim(cfg.App.Addr0x, cfg.Other[0].Addr0x);
            BgLim[] other = new BgLim[] { new BgLim(cfg.Other[0].Addr0x, cfg.Other[1].Addr0x), new BgLim(cfg.Other[1].Addr0x, cfg.Other[2].Addr0x), new BgLim(cfg.Other[2].Addr0x, chip.Limit) };

            sizeAddr = new SizeAddr();
            sizeAddr.Chip = chip;
            sizeAddr.Iap = iap;
            sizeAddr.App = app;
            sizeAddr.Other = other;

            return true;
        }

        /// <summary>
        /// Empties every config field on screen and unticks the compare box, without touching cfg
        /// or the config file.
        /// </summary>
        private void clrCfgList()
        {
            this.tbPathIap.Clear();
            this.tbPathApp.Clear();
            this.tbPathOut.Clear();
            
            this.tbChipSize.Clear();
            this.tbNameChip.Clear();

            this.tbAddrIap.Clear();
            this.tbAddrApp.Clear();
            this.tbAddrOther0.Clear();
            this.tbAddrOther1.Clear();
            this.tbAddrOther2.Clear();

            this.chkCompareHexFile.Checked = false;
        }

        /// <summary>
        /// Unbinds both drop-downs and blanks the date and count fields; btnMerge_Click then
        /// refuses to run until the lists are refilled.
        /// </summary>
        private void clrFileList()
        {
            this.cboFilesIap.DataSource = null;
            this.cboFilesApp.DataSource = null;

            this.tbTimeFileIap.Clear();
            this.tbTimeFileApp.Clear();

            this.tbCntFilesIap.Clear();
            this.tbCntFilesApp.Clear();
        }

        private void clrAllSet()
        {
            this.clrCfgList();
            this.clrFileList();
        }

        /// <summary>
        /// Copies cfg into the title bar and the read-only fields. It expects Iap, App and three
        /// Other entries, so it is only called with configs that passed initCfg's shape check.
        /// </summary>
        private void showCfg(Config cfg)
        {
            this.Text = $"{cfg.NameProject}{authorInfo}";

            // This fires chkCompareHexFile_CheckedChanged, which writes nothing here because the
            // box now equals cfg.FlgCompareHex.
            this.chkCompareHexFile.Checked = cfg.FlgCompareHex;
            this.tbPathIap.Text = cfg.PathIap;
            this.tbPathApp.Text = cfg.PathApp;
            this.tbPathOut.Text = cfg.PathOut;

            this.tbChipSize.Text = cfg.SizeChipKbytes.ToString();
            this.tbNameChip.Text = cfg.NameChip;

            this.tbAddrIap.Text = cfg.Iap.Addr0xStr;
            this.tbAddrApp.Text = cfg.App.Addr0xStr;
            this.tbAddrOther0.Text = cfg.Other[0].Addr0xStr;
            this.tbAddrOther1.Text = cfg.Other[1].Addr0xStr;
            this.tbAddrOther2.Text = cfg.Other[2].Addr0xStr;

            this.btnIapAppH.Enabled = false;

            // Clearing the file lists after any config display means a change of path or address
            // cannot leave drop-downs showing files from the old folders.
            this.clrFileList();
        }

        /// <summary>
        /// The only place that enables merging; it stores the validated layout and file arrays that
        /// btnMerge_Click reads.
        /// </summary>
        private void enDo(SizeAddr sizeAddr, FileInfo[] fisIap, FileInfo[] fisApp)
        {
            this.flgValidDo = true;

            this.sizeAddr = sizeAddr;
            this.fisIap = fisIap;
            this.fisApp = fisApp;

            this.btnMerge.Enabled = true;
        }

        /// <summary>
        /// Clears everything enDo sets, so a failed validation leaves no stale layout or file list
        /// for the merge to use.
        /// </summary>
        private void unDo()
        {
            this.flgValidDo = false;

            this.sizeAddr = null;
            this.fisIap = null;
            this.fisApp = null;
            this.btnMerge.Enabled = false;
        }

        /// <summary>
        /// Merges the selected IAP and APP images into one file chosen by the user. The config and
        /// folders are validated again, both sizes are checked against their regions, and when
        /// comparison is on both images are checked against their .hex files. The file is written
        /// only after all of that succeeds, followed by a report of the layout and usage.
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            // An empty drop-down has SelectedIndex -1, which is the state after showCfg or
            // clrFileList.
            if (this.cboFilesIap.SelectedIndex < 0 || this.cboFilesApp.SelectedIndex < 0) { log.e("没有选择文件！1"); return; }
            if (this.cboFilesIap.Text == null || this.cboFilesApp.Text == null) { log.e("没有选择文件！2"); return; }
            if (this.cboFilesIap.Text.Equals(string.Empty) || this.cboFilesApp.Text.Equals(string.Empty)) { log.e("没有选择文件！3"); return; }
            
            // Validation runs again at merge time, so folder or config edits made since the last
            // refresh are caught; the selected files are still taken from cfg's stored indices.
            this.getCfg();
            if (this.flgValidDo == false || this.cfg == null || this.fisIap == null || this.fisApp == null || this.sizeAddr == null)
            {
                log.e("异常：(this.flgValidDo == false || this.cfg == null || this.fisIap == null || this.fisApp == null || this.sizeAddr == null)");
                log.e($"\t flgValidDo = {flgValidDo}");
                log.e($"\t cfg = {cfg}");
                log.e($"\t fisIap = {fisIap}");
                log.e($"\t fisApp = {fisApp}");
                log.e($"\t sizeAddr = {sizeAddr}");
                return;
            }


            // 获取选择的文件
            FileInfo fiIap = this.fisIap[cfg.SelIndexIapFile];
            FileInfo fiApp = this.fisApp[cfg.SelIndexAppFile];

            // 读取 IAP 和 APP 文件字节
            byte[] barrIap = File.ReadAllBytes(fiIap.FullName);
            // The whole of each file is read into memory; it must fit within its region.
            byte[] barrApp = File.ReadAllBytes(fiApp.FullName);

            // 文件大小校验
            if (barrIap.Length > sizeAddr.Iap.Size) { log.e($"IAP文件大小，大于期望值！ {barrIap.Length} > {sizeAddr.Iap.Size}， 即 {Util.ConvertToKBytes(barrIap.Length)} > {Util.ConvertToKBytes(sizeAddr.Iap.Size)}"); return; }
            // Example with the default layout: an APP file of 239617 bytes is one byte over its
            // 239616-byte region and is refused.
            if (barrApp.Length > sizeAddr.App.Size) { log.e($"APP文件大小，大于期望值！ {barrApp.Length} > {sizeAddr.App.Size}， 即 {Util.ConvertToKBytes(barrApp.Length)} > {Util.ConvertToKBytes(sizeAddr.App.Size)}"); return; }


            // * 保存合并后的文件
            // 另存为
            string fileName = $"{fiIap.Name.Substring(0, fiIap.Name.LastIndexOf('.'))}_{fiApp.Name}";
            // The suggested name is the IAP name without its extension, an underscore, and the
            // full APP name. Example: "boot_a.bin" and "app_b.bin" give "boot_a_app_b.bin".
            string path = Util.SaveFileDialog(cfg.PathOut, fileName, Properties.Settings.Default.FilterBin);
            if (path == null) { return; }

            string dir = Path.GetDirectoryName(path);
            // When the user saves elsewhere, that folder becomes the new output path and is
            // written to the config.
            if (!dir.Equals(cfg.PathOut))
            {
                cfg.PathOut = dir;
                saveCfg(cfg);
            }

            // The buffer is the IAP region size plus the APP length, with every byte preset to
            // 0xFF. Example: a 10240-byte IAP region, an 8000-byte IAP file and a 100000-byte APP
            // file give 110240 bytes; bytes 8000 to 10239 stay 0xFF and the APP starts at offset
            // 10240.
            byte[] barrSave = Enumerable.Repeat((byte)0xFF, (int)sizeAddr.Iap.Size + barrApp.Length).ToArray();

            Array.Copy(barrIap, barrSave, barrIap.Length);
            Array.Copy(barrApp, 0, barrSave, sizeAddr.Iap.Size, barrApp.Length);

            if (chkCompareHexFile.Checked == true)
            {
                // Each .hex file is expected next to its .bin with the same base name.
                string fiIapHex = $"{fiIap.FullName.Substring(0, fiIap.FullName.LastIndexOf('.'))}.hex";
                string fiAppHex = $"{fiApp.FullName.Substring(0, fiApp.FullName.LastIndexOf('.'))}.hex";

                // The address ranges each image would occupy on the chip; chkBinEquHex requires
                // the .hex files to cover exactly these ranges.
                BgLim blIap = new BgLim(sizeAddr.Iap.Begin, sizeAddr.Iap.Begin + barrIap.Length);
                BgLim blApp = new BgLim(sizeAddr.App.Begin, sizeAddr.App.Begin + barrApp.Length);

                // A mismatch returns before the output file is written, so nothing is saved for an
                // image that disagrees with its .hex file.
                if (!this.chkBinEquHex(barrIap, blIap, fiIapHex,
                    barrApp, blApp, fiAppHex))
                {
                    // 警示
                    log.e(Color.Red, ">>>合并的IAP文件数据，与HEX文件所合并的数据，不一致！<<<");
                    return;
                }
                else
                {
                    log.d(Color.Green, ">>>合并的IAP文件数据，与HEX文件所合并的数据，相同。<<<");
                }
            }
            else
            {
                log.w(Color.Green, ">>>未开启功能：对比HEX<<<");
            }
            
            // Written only after the size checks and, when enabled, the .hex comparison have
            // passed.
            File.WriteAllBytes(path, barrSave);

            log.d("芯片空间计划分配方案：");
            log.d($"\t {Util.ConvertToKBytes(sizeAddr.Chip.Size)} //chip");
            log.d($"\t {Util.ConvertToKBytes(sizeAddr.Iap.Size)}, 【{Util.ConvertTo0x8(sizeAddr.Iap.Begin)}，{Util.ConvertTo0x8(sizeAddr.Iap.Limit)}）, 占比{Util.Ppercent(sizeAddr.Iap.Size, sizeAddr.Chip.Size)} //iap");
            log.d($"\t {Util.ConvertToKBytes(sizeAddr.App.Size)}, 【{Util.ConvertTo0x8(sizeAddr.App.Begin)}，{Util.ConvertTo0x8(sizeAddr.App.Limit)}）, 占比{Util.Ppercent(sizeAddr.App.Size, sizeAddr.Chip.Size)} //app");
            for (int i = 0; i < otherLength; ++i) { log.d($"\t {Util.ConvertToKBytes(sizeAddr.Other[i].Size)}, 【{Util.ConvertTo0x8(sizeAddr.Other[i].Begin)}，{Util.ConvertTo0x8(sizeAddr.Other[i].Limit)}）, 占比{Util.Ppercent(sizeAddr.Other[i].Size, sizeAddr.Chip.Size)} //{otherTitle[i]}"); }
            log.d($">>>");

            // Prints the start and size that each project's IROM1 setting should use so that its
            // image matches this layout.
            log.i(Color.Red, $"\t 请确认设置 iap prj options IROM1 是否为：{Util.ConvertTo0x8(sizeAddr.Iap.Begin)}, {Util.ConvertTo0x5(sizeAddr.Iap.Size)}");
            log.i(Color.Red, $"\t 请确认设置 app prj options IROM1 是否为：{Util.ConvertTo0x8(sizeAddr.App.Begin)}, {Util.ConvertTo0x5(sizeAddr.App.Size)}");
            log.d($">>>");
            
            log.i($"IAP文件：<{fiIap.Name}>");
            log.i($"APP文件：<{fiApp.Name}>");
            log.i($" 已保存：<{Path.GetFileName(path)}>");
            log.i(Color.Green, $" <{path}>");

            log.d($">>>");
            log.d($"芯片空间使用情况：");
            log.d($"\t 芯片大小{Util.ConvertToKBytes(sizeAddr.Chip.Size)} //chip");
            log.d($"\t 允许大小{Util.ConvertToKBytes(sizeAddr.Iap.Size)}，实际大小{Util.ConvertToKBytes(barrIap.Length)}，（IAP空间内部）剩余{Util.Ppercent(sizeAddr.Iap.Size - barrIap.Length, sizeAddr.Iap.Size)} = {Util.ConvertToKBytes(sizeAddr.Iap.Size - barrIap.Length)} //iap");
            log.d($"\t 允许大小{Util.ConvertToKBytes(sizeAddr.App.Size)}，实际大小{Util.ConvertToKBytes(barrApp.Length)}，（APP空间内部）剩余{Util.Ppercent(sizeAddr.App.Size - barrApp.Length, sizeAddr.App.Size)} = {Util.ConvertToKBytes(sizeAddr.App.Size - barrApp.Length)} //app");
            for (int i = 0; i < otherLength; ++i) { log.d($"\t 允许大小{Util.ConvertToKBytes(sizeAddr.Other[i].Size)} //{otherTitle[i]}"); }


            log.i($">>>合并完成！");
        }

        /// <summary>
        /// Returns true only if both .hex files load as valid, each covers exactly the expected
        /// range, and its data equals the matching .bin bytes. The IAP image must start at the
        /// fixed chip base and end no later than the APP start, and each image must begin inside
        /// its region. Any failure returns false without logging.
        /// </summary>
        private bool chkBinEquHex(byte[] barrIap, BgLim blIap, string fiIapHex,
            byte[] barrApp, BgLim blApp, string fiAppHex)
        {
            HexData hdIap = new HexData(fiIapHex);
            HexData hdApp = new HexData(fiAppHex);

            if (!hdIap.FlgValid || hdIap.BeginLimit == null) { return false; }
            if (!hdApp.FlgValid || hdApp.BeginLimit == null) { return false; }

            if (   barrIap == null || barrApp == null
                || blIap == null || blApp == null) { return false; }

            // Example: an 8000-byte IAP image spans 0x08000000 to 0x08001F40, which is below the
            // APP start 0x08002800, so it passes.
            if (   barrIap.Length == 0 || barrApp.Length == 0
                || blIap.Begin != iapDefault.Addr0x || !(blIap.Begin < this.sizeAddr.Iap.Limit) || !(blIap.Limit <= blApp.Begin)
                || !(blApp.Begin < this.sizeAddr.App.Limit)
                ) { return false; }


            if (   hdIap.BeginLimit.Begin == blIap.Begin && hdIap.BeginLimit.Limit == blIap.Limit
                && hdApp.BeginLimit.Begin == blApp.Begin && hdApp.BeginLimit.Limit == blApp.Limit) { }
            else { return false; }

            // Comparing the Base64 text of both arrays amounts to a byte-for-byte comparison that
            // includes the length.
            if (!Convert.ToBase64String(hdIap.Data).Equals(Convert.ToBase64String(barrIap))) { return false; }

            if (!Convert.ToBase64String(hdApp.Data).Equals(Convert.ToBase64String(barrApp))) { return false; }

            return true;
        }

        private void btnClrLog_Click(object sender, EventArgs e) { log.clr(); }

        /// <summary>
        /// Saves the compare setting only when the box differs from cfg, so programmatic ticks that
        /// match cfg cause no write. The cfg null check covers events raised before any config has
        /// loaded.
        /// </summary>
        private void chkCompareHexFile_CheckedChanged(object sender, EventArgs e)
        {
            if (cfg == null) { return; }

            if (this.chkCompareHexFile.Checked != cfg.FlgCompareHex)
            {
                cfg.FlgCompareHex = this.chkCompareHexFile.Checked;
                this.saveCfg(cfg);
            }
        }

        /// <summary>
        /// Opens the current config file in the text editor named by the ExeText setting, asking
        /// for an editor first if that path does not exist. Afterwards the displayed settings are
        /// cleared, so edited values must be reloaded.
        /// </summary>
        private void bntEditCfg_Click(object sender, EventArgs e)
        {
            log.d(">>>");
            // 配置文件
            string pathCfg = Properties.Settings.Default.FileConfig;

            // * 编辑当前工具配置文件
            if (!File.Exists(pathCfg))
            {
                log.d($"配置文件不存在：<{pathCfg}>");
                return;
            }

            // 文档编辑器
            string pathExeText = Properties.Settings.Default.ExeText.Trim();
            if (!File.Exists(pathExeText))
            {
                log.e($"文件文档编辑器不存在：<{pathExeText}>");

                if (MessageBox.Show($"文件文档编辑器不存在：<{pathExeText}>，是否设置？", "是否设置文本编辑器：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }

                // The chosen editor path is saved in the settings, so the question is asked only
                // while the stored path is missing.
                pathExeText = Util.OpenFileDialog(pathExeText, Properties.Settings.Default.FilterExe);
                if (pathExeText == null) { return; }

                Properties.Settings.Default.ExeText = pathExeText;
                Properties.Settings.Default.Save();
            }

            try
            {
                log.d($"编辑配置文件：{pathCfg}");
                // The path is quoted so that a config path containing spaces reaches the editor as
                // one argument.
                Process.Start(pathExeText, $"\"{pathCfg}\"");
            }
            catch (Exception ex)
            {
                log.e($"尝试编辑配置文件失败：{ex.Message}");
                MessageBox.Show(ex.Message);
            }

            // The display is cleared after launching the editor, so values that may be edited are
            // not shown as current. A refresh reloads them. Clearing the check box is no change by
            // the user, so its handler is detached meanwhile and the config file stays as it is.
            this.chkCompareHexFile.CheckedChanged -= this.chkCompareHexFile_CheckedChanged;
            this.clrAllSet();
            this.chkCompareHexFile.CheckedChanged += this.chkCompareHexFile_CheckedChanged;
        }

        /// <summary>
        /// Switches to another config file. The file is parsed once only to reject text that is not
        /// JSON before the setting is changed; initCfg then loads it again and applies the version
        /// and shape checks.
        /// </summary>
        private void btnOpenFileCfg_Click(object sender, EventArgs e)
        {
            log.d(">>>");
            // 配置文件
            string pathCfg = Properties.Settings.Default.FileConfig;

            // 更换新的配置文档
            string pathFileCfgNew = Util.OpenFileDialog(pathCfg, Properties.Settings.Default.FilterCfg);
            if (pathFileCfgNew == null) { return; }

            if (!File.Exists(pathFileCfgNew))
            {
                log.e($"异常：<{pathFileCfgNew}>");
                return;
            }

            Config cfg = null;
            string strRet = File.ReadAllText(pathFileCfgNew);
            try
            {
                cfg = JsonConvert.DeserializeObject<Config>(strRet);
            }
            catch (Exception ex)
            {
                log.e($"转换成Config配置信息异常：\r\n\t {ex.Message}\r\n\t {strRet}");
                return;
            }

            // The setting is saved before initCfg runs, so a file that later fails the version
            // check stays selected and is reported on every reload.
            Properties.Settings.Default.FileConfig = pathFileCfgNew;
            Properties.Settings.Default.Save();

            this.initCfg();
        }

        /// <summary>
        /// Opens in the system file browser the folder that holds the current config file, which
        /// may lie outside MergeCfg after btnOpenFileCfg_Click.
        /// </summary>
        private void btnOpenCfgPath_Click(object sender, EventArgs e)
        {
            log.d(">>>");
            string pathCfg = Properties.Settings.Default.FileConfig;
            if (!File.Exists(pathCfg)) { log.d($"配置文件不存在：<{pathCfg}>"); return; }

            try
            {
                Process.Start(Path.GetDirectoryName(pathCfg));
            }
            catch
            {
                log.e($"打开目录异常：\r\n\t<{cfgPath()}>");
                return;
            }

            log.d($"已打开目录：\r\n\t<{cfgPath()}>");
        }

        /// <summary>
        /// Opens the configured IAP folder; the APP and output handlers below follow the same
        /// pattern with their own paths.
        /// </summary>
        private void btnOpenIapPath_Click(object sender, EventArgs e)
        {
            log.d(">>>");
            if (this.cfg == null) { log.e($"异常：(this.cfg == null)"); return; }
            if (!Directory.Exists(this.cfg.PathIap)) { log.e($"！路径不存在！\r\n\t path iap<{this.cfg.PathIap}>"); return; }

            try
            {
                Process.Start(this.cfg.PathIap);
            }
            catch
            {
                log.e($"打开目录异常：\r\n\t path iap<{this.cfg.PathIap}>"); 
            }

            log.d($"已打开目录：\r\n\t path iap<{this.cfg.PathIap}>");
        }

        private void btnOpenAppPath_Click(object sender, EventArgs e)
        {
            log.d(">>>");
            if (this.cfg == null) { log.e($"异常：(this.cfg == null)"); return; }
            if (!Directory.Exists(this.cfg.PathApp)) { log.e($"！路径不存在！\r\n\t path app<{this.cfg.PathApp}>"); return; }

            try
            {
                Process.Start(this.cfg.PathApp);
            }
            catch
            {
                log.e($"打开目录异常：\r\n\t path app<{this.cfg.PathApp}>");
            }

            log.d($"已打开目录：\r\n\t path app<{this.cfg.PathApp}>");
        }

        private void btnOpenOutPath_Click(object sender, EventArgs e)
        {
            log.d(">>>");
            if (this.cfg == null) { log.e($"异常：(this.cfg == null)"); return; }
            if (!Directory.Exists(this.cfg.PathOut)) { log.e($"！路径不存在！\r\n\t path out<{this.cfg.PathOut}>"); return; }

            try
            {
                Process.Start(this.cfg.PathOut);
            }
            catch
            {
                log.e($"打开目录异常：\r\n\t path out<{this.cfg.PathOut}>");
            }

            log.d($"已打开目录：\r\n\t path out<{this.cfg.PathOut}>");
        }

        /// <summary>
        /// Stores the user's IAP file choice in cfg and the config file, and updates the date and
        /// count fields. The handler also fires while drop-downs are bound or cleared, so it
        /// returns early when there is no config or list, or when the index already matches the
        /// stored one.
        /// </summary>
        private void cboFilesIap_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cfg == null || this.fisIap == null) { this.tbTimeFileIap.Text = string.Empty; this.tbCntFilesIap.Text = string.Empty; return; }
            if (this.fisIap.Length == 0) { this.tbTimeFileIap.Text = string.Empty; this.tbCntFilesIap.Text = string.Empty; return; }

            // 判断存储的选择序号是否在文件个数范围内
            if (this.cfg.SelIndexIapFile < 0 || !(this.cfg.SelIndexIapFile < this.fisIap.Length))
            {
                this.cfg.SelIndexIapFile = 0;
            }

            // 刷新选择的 IAP 文件信息
            int index = cboFilesIap.SelectedIndex;
            // An index of -1 occurs when the list is unbound or has no selection.
            if (index <= -1 || !(index < this.fisIap.Length)) { this.tbTimeFileIap.Text = string.Empty; this.tbCntFilesIap.Text = string.Empty; return; }

            // 序号相等，无需处理，退出即可
            if (index == this.cfg.SelIndexIapFile) { return; }

            this.cfg.SelIndexIapFile = index;
            this.saveCfg(this.cfg);

            this.tbTimeFileIap.Text = this.fisIap[this.cfg.SelIndexIapFile].LastWriteTime.ToString();

            this.tbCntFilesIap.Text = $@"{this.cfg.SelIndexIapFile + 1}/{this.fisIap.Length}";
        }
        

        /// <summary>
        /// APP counterpart of cboFilesIap_SelectedIndexChanged, with the same early returns and
        /// saving.
        /// </summary>
        private void cboFilesApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cfg == null || this.fisApp == null) { this.tbTimeFileApp.Text = string.Empty; this.tbCntFilesApp.Text = string.Empty; return; }
            if (this.fisApp.Length == 0) { this.tbTimeFileApp.Text = string.Empty; this.tbCntFilesApp.Text = string.Empty; return; }

            // 判断存储的选择序号是否在文件个数范围内
            if (this.cfg.SelIndexAppFile < 0 || !(this.cfg.SelIndexAppFile < this.fisApp.Length))
            {
                this.cfg.SelIndexAppFile = 0;
            }

            // 刷新选择的 APP 文件信息
            int index = cboFilesApp.SelectedIndex;
            if (index <= -1 || !(index < this.fisApp.Length)) { this.tbTimeFileApp.Text = string.Empty; this.tbCntFilesApp.Text = string.Empty; return; }

            // 序号相等，无需处理，退出即可
            if (index == this.cfg.SelIndexAppFile) { return; }

            this.cfg.SelIndexAppFile = index;
            this.saveCfg(this.cfg);

            this.tbTimeFileApp.Text = this.fisApp[this.cfg.SelIndexAppFile].LastWriteTime.ToString();

            this.tbCntFilesApp.Text = $@"{this.cfg.SelIndexAppFile + 1}/{this.fisApp.Length}";
        }

        private void btnIapAppH_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Which of the three folder paths chgPathCfg edits.
        /// </summary>
        private enum PathType
        {
            Iap = 0,
            App,
            Out,
        }
        
        /// <summary>
        /// Lets the user pick a new folder for one path and, if it exists and differs from the
        /// current value, saves and redisplays the config. The redisplay clears the file lists, so
        /// the new folder is read on the next refresh.
        /// </summary>
        private void chgPathCfg(PathType pathType)
        {
            // 配置参数校验
            if (this.cfg == null) { log.e($"(this.cfg == null)"); return; }
            string strRaw = string.Empty;
            string desc = string.Empty;

            switch (pathType)
            {
                case PathType.Iap:
                    strRaw = this.cfg.PathIap;
                    desc = @"选择 IAP 工程中的 hex & bin 文件夹：";
                    break;
                case PathType.App:
                    strRaw = this.cfg.PathApp;
                    desc = @"选择 APP 工程中的 hex & bin 文件夹：";
                    break;
                case PathType.Out:
                    strRaw = this.cfg.PathOut;
                    desc = @"选择您将要存放的文件夹位置（放置生成的bin文件）：";
                    break;
                default:
                    log.e($"(pathType err, is <{PathType.Iap}>)");
                    return;
            }


            // 选择新的路径
            string strNew = string.Empty;
            // Cancelling the folder dialog leaves the config untouched.
            if (Util.GetFolderPath(strRaw, desc, ref strNew) != DialogResult.OK) { return; }

            // 校验新的路径
            if (!Directory.Exists(strNew)) { log.e($"(Directory.Exists(path) == false),<{strNew}>"); return; }

            // 判断新路径与原路径是否相等
            switch (pathType)
            {
                case PathType.Iap:
                    if (strNew == this.cfg.PathIap) return;

                    this.cfg.PathIap = strNew;
                    this.saveCfg(this.cfg);
                    this.showCfg(this.cfg);
                    log.i($"更改路径 PathIap 为<{this.cfg.PathIap}>");
                    return;
                case PathType.App:
                    if (strNew == this.cfg.PathApp) return;

                    this.cfg.PathApp = strNew;
                    this.saveCfg(this.cfg);
                    this.showCfg(this.cfg);
                    log.i($"更改路径 PathApp 为<{this.cfg.PathApp}>");
                    return;
                case PathType.Out:
                    if (strNew == this.cfg.PathOut) return;

                    this.cfg.PathOut = strNew;
                    this.saveCfg(this.cfg);
                    this.showCfg(this.cfg);
                    log.i($"更改路径 PathOut 为<{this.cfg.PathOut}>");
                    return;
                default:
                    log.e($"(pathType err, is <{PathType.Iap}>)");
                    return;
            }
        }

        /// <summary>
        /// Edits the chip name in a dialog. The current name is passed in through the Communication
        /// setting, and the dialog's result is read back from the same setting; an empty string on
        /// return means no change.
        /// </summary>
        private void chgNameChipCfg()
        {
            if (this.cfg == null) { log.e($"(this.cfg == null)"); return; }


            Properties.Settings.Default.Communication = this.cfg.NameChip;
            new FormNewNameChip().ShowDialog();
            // Any non-empty name is accepted, and the config is saved only when the name differs.
            if (Properties.Settings.Default.Communication.Equals(string.Empty)) { return; }


            if (!Properties.Settings.Default.Communication.Equals(this.cfg.NameChip))
            {
                log.i($"芯片名称由<{this.cfg.NameChip}>更新为<{Properties.Settings.Default.Communication}>");
                this.cfg.NameChip = Properties.Settings.Default.Communication;
                this.saveCfg(this.cfg);
                this.showCfg(this.cfg);
            }
        }

        /// <summary>
        /// Edits the chip size in KB through FormNewSizeChip, using the Communication setting in
        /// both directions. The value is saved only if it passes the same checks as chkCfgOk.
        /// </summary>
        private void chgSizeChipCfg()
        {
            if (this.cfg == null) { log.e($"(this.cfg == null)"); return; }
            
            Properties.Settings.Default.Communication = this.cfg.SizeChipKbytes.ToString();
            new FormNewSizeChip().ShowDialog();
            if (Properties.Settings.Default.Communication.Equals(string.Empty)) { return; }

            string s = Properties.Settings.Default.Communication.Trim();

            int newSize = 0;
            if (!this.getChipSize(s, ref newSize)) { log.e($"请确认您设置的芯片大小是否正确！<{s}>"); }
            else
            {
                // The comparison is on the trimmed text; because the pattern forbids leading
                // zeros, equal text means an equal number.
                if (!s.Equals(this.cfg.SizeChipKbytes.ToString()))
                {
                    log.i($"芯片大小由<{this.cfg.SizeChipKbytes}>Kbytes更新为<{s}>Kbytes");
                    this.cfg.SizeChipKbytes = int.Parse(s);
                    this.saveCfg(this.cfg);
                    this.showCfg(this.cfg);
                }
            }
        }


        /// <summary>
        /// Edits the address and comment of one region through FormNewAddr. The current values go
        /// in as JSON in the Communication setting, and the edited JSON comes back the same way.
        /// The new address must parse and be a multiple of 2 KB, and the returned type must match
        /// the one sent. The layout is checked against the other regions later, when chkCfgOk runs.
        /// </summary>
        private void chgAddrCfg(TypeTextEnum type)
        {
            if (this.cfg == null) { log.e($"(this.cfg == null)"); return; }

            string strNewAddr = string.Empty;
            long rawAddr = 0;

            string strRaw = string.Empty;


            // 初始化
            TypeText tt = new TypeText();
            // The type travels with the JSON so the returned data can be checked against the
            // region that was opened.
            tt.Type = type;
            switch (tt.Type)
            {
                case TypeTextEnum.Iap:
                    tt.Addr0x = strRaw = this.cfg.Iap.Addr0xStr;
                    tt.Comment = this.cfg.Iap.Comment;
                    rawAddr = this.cfg.Iap.Addr0x;
                    break;
                case TypeTextEnum.App:
                    tt.Addr0x = strRaw = this.cfg.App.Addr0xStr;
                    tt.Comment = this.cfg.App.Comment;
                    rawAddr = this.cfg.App.Addr0x;
                    break;
                case TypeTextEnum.ParNormal:
                    tt.Addr0x = strRaw = this.cfg.Other[0].Addr0xStr;
                    tt.Comment = this.cfg.Other[0].Comment;
                    rawAddr = this.cfg.Other[0].Addr0x;
                    break;
                case TypeTextEnum.ParImportant:
                    tt.Addr0x = strRaw = this.cfg.Other[1].Addr0xStr;
                    tt.Comment = this.cfg.Other[1].Comment;
                    rawAddr = this.cfg.Other[1].Addr0x;
                    break;
                case TypeTextEnum.OtaFlg:
                    tt.Addr0x = strRaw = this.cfg.Other[2].Addr0xStr;
                    tt.Comment = this.cfg.Other[2].Comment;
                    rawAddr = this.cfg.Other[2].Addr0x;
                    break;
                default: return;
            }


            // 打包
            string strJson = null;
            try
            {
                strJson = JsonConvert.SerializeObject(tt);
            }
            catch (Exception ex)
            {
                log.e($"由对象cfg转换成配置信息字符串异常：\r\n\t {ex.Message}");
                return;
            }

            // The Communication setting carries the data both ways; the dialog leaves it empty
            // when no change is to be applied.
            Properties.Settings.Default.Communication = strJson;
            new FormNewAddr().ShowDialog();
            if (Properties.Settings.Default.Communication.Equals(string.Empty)) { return; }

            // 转换分析
            // 获取
            string s = Properties.Settings.Default.Communication.Trim();
            TypeText tnew = null;
            try
            {
                tnew = JsonConvert.DeserializeObject<TypeText>(s);
            }
            catch (Exception ex)
            {
                log.e($"转换josn异常：\r\n\t {ex.Message}\r\n\t {s}");
                return;
            }


            // 判断类型是否与传入类型一致
            if (tnew.Type != tt.Type) { log.e($"前后类型不一致。{tnew.Type} != {tt.Type}"); return; }

            
            // 校验新的地址
            strNewAddr = tnew.Addr0x;
            // GetAddr0x returns -1 for text it cannot read as an address.
            long newAddr = Util.GetAddr0x(strNewAddr);
            if (newAddr == -1) { log.e($"请确认您输入的地址格式为0xDDDDDDDD,<{strNewAddr}>"); return; }
            // Example: 0x08002800 passes, because 0x2800 is five 2 KB pages, while 0x08002900 is
            // refused.
            if (!Util.IsMultipleOf2KBytes(newAddr)) { log.e($"请确认您输入的地址是2KBytes的倍数,<{strNewAddr}>"); return; }

            // If neither the address nor the comment changed, nothing is saved.
            if (newAddr == rawAddr && tt.Comment.Equals(tnew.Comment)) { return; }

            // Parsing again through AddrComment checks the same text the config will store.
            AddrComment ac = new AddrComment(tnew.Addr0x, tnew.Comment);
            if (ac.Addr0x == -1) { log.e($"请确认您输入的地址格式为0xDDDDDDDD,<{strNewAddr}>"); return; }

            // 替换
            log.i($"{chgAddrType[(int)tnew.Type]}由<{strRaw}>Kbytes更新为<{ac.Addr0xStr}>Kbytes");
            // The new address is saved to the config file. The layout rules are checked later by
            // chkCfgOk, during merging.
            switch (tnew.Type)
            {
                // Each region gets a new AddrComment, so the old object, which may be one of the
                // static defaults, is not changed.
                case TypeTextEnum.Iap:
                    this.cfg.Iap = new AddrComment(tnew.Addr0x, tnew.Comment);
                    break;
                case TypeTextEnum.App:
                    this.cfg.App = new AddrComment(tnew.Addr0x, tnew.Comment);
                    break;
                case TypeTextEnum.ParNormal:
                    this.cfg.Other[0] = new AddrComment(tnew.Addr0x, tnew.Comment);
                    break;
                case TypeTextEnum.ParImportant:
                    this.cfg.Other[1] = new AddrComment(tnew.Addr0x, tnew.Comment);
                    break;
                case TypeTextEnum.OtaFlg:
                    this.cfg.Other[2] = new AddrComment(tnew.Addr0x, tnew.Comment);
                    break;
                default:
                    return;
            }

            // The address is saved even if it now breaks the layout rules; chkCfgOk reports such a
            // layout at the next refresh or merge.
            this.saveCfg(this.cfg);
            // 显示
            this.showCfg(this.cfg);
        }
        

        /// <summary>
        /// Each button forwards to the shared edit routine for its field.
        /// </summary>
        private void btnSetNameChip_Click(object sender, EventArgs e) => this.chgNameChipCfg();

        private void btnSetSizeChip_Click(object sender, EventArgs e) => this.chgSizeChipCfg();

        private void btnSetPathIap_Click(object sender, EventArgs e) => this.chgPathCfg(PathType.Iap);

        private void btnSetPathApp_Click(object sender, EventArgs e) => this.chgPathCfg(PathType.App);

        private void btnSetPathOut_Click(object sender, EventArgs e) => this.chgPathCfg(PathType.Out);

        private void btnSetAddrIap_Click(object sender, EventArgs e) => this.chgAddrCfg(TypeTextEnum.Iap);

        private void btnSetAddrApp_Click(object sender, EventArgs e) => this.chgAddrCfg(TypeTextEnum.App);

        private void btnSetAddrOther0_Click(object sender, EventArgs e) => this.chgAddrCfg(TypeTextEnum.ParNormal);

        private void btnSetAddrOther1_Click(object sender, EventArgs e) => this.chgAddrCfg(TypeTextEnum.ParImportant);

        private void btnSetAddrOther2_Click(object sender, EventArgs e) => this.chgAddrCfg(TypeTextEnum.OtaFlg);
    }
}
