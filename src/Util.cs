/*
 * Static helpers shared by the form: they parse and check flash addresses, format sizes, hex
 * values and percentages for the log, re-indent JSON, and wrap the file and folder dialogs. Each
 * dialog helper returns null, or leaves the caller's value unchanged, when the user cancels.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    /// <summary>
    /// 工具：地址文本、日志数值、JSON 格式化与对话框
    /// </summary>
    static class Util
    {
        /// <summary> 地址文本 0xDDDDDDDD 转为数值；格式不对时为-1 </summary>
        public static long GetAddr0x(string str)
        {
            // Only a lowercase "0x" followed by one to eight hex digits passes, so "0X08002800",
            // "abc" and nine digits all give -1. The largest value, 0xFFFFFFFF, still fits in a
            // long.
            if (str == null || !Regex.IsMatch(str, @"^0x[0-9A-Fa-f]{1,8}$")) { return -1; }
            // For example, "0x08002800" gives 134227968, and "0x0800280" parses as 0x800280.
            return Convert.ToInt64(str.Substring(2), 16);
        }

        /// <summary> 地址是2KBytes的倍数时为true </summary>
        public static bool IsMultipleOf2KBytes(long addr) => addr % (2 * 1024) == 0;

        /// <summary> 8位大写十六进制，不带0x </summary>
        public static string ConvertTo0x8(long value) => Convert.ToString(value, 16).ToUpper().PadLeft(8, '0');

        /// <summary> 5位大写十六进制，不带0x </summary>
        public static string ConvertTo0x5(long value) => Convert.ToString(value, 16).ToUpper().PadLeft(5, '0');

        /// <summary> 字节数转为KBytes文本 </summary>
        public static string ConvertToKBytes(long size) => $"{size / 1024.0:0.###}KBytes";

        /// <summary> 占比的百分数文本 </summary>
        public static string Ppercent(long part, long whole) => $"{100.0 * part / whole:0.00}%";

        /// <summary> 缩进格式化JSON；不是JSON时为null </summary>
        public static string FormatJson(string str)
        {
            try
            {
                return JToken.Parse(str).ToString(Formatting.Indented);
            }
            catch
            {
                // Any parse failure gives null, which callers can use as a not-JSON signal.
                return null;
            }
        }

        /// <summary> 另存为对话框；取消时为null </summary>
        public static string SaveFileDialog(string initialDirectory, string fileName, string filter)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.InitialDirectory = initialDirectory;
                sfd.FileName = fileName;
                sfd.Filter = filter;
                return sfd.ShowDialog() == DialogResult.OK ? sfd.FileName : null;
            }
        }

        /// <summary> 打开文件对话框，从 path 所在的文件夹开始（path 为空时从默认位置开始）；取消时为null </summary>
        public static string OpenFileDialog(string path, string filter)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // The dialog starts in the folder of the previous file, not at the file itself.
                ofd.InitialDirectory = string.IsNullOrWhiteSpace(path) ? string.Empty : Path.GetDirectoryName(path);
                ofd.Filter = filter;
                return ofd.ShowDialog() == DialogResult.OK ? ofd.FileName : null;
            }
        }

        /// <summary> 选择文件夹对话框；确定时 pathNew 为所选文件夹 </summary>
        public static DialogResult GetFolderPath(string pathRaw, string description, ref string pathNew)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = pathRaw;
                fbd.Description = description;
                DialogResult dr = fbd.ShowDialog();
                // pathNew is only written on OK, so on cancel it keeps the caller's previous
                // value.
                if (dr == DialogResult.OK) { pathNew = fbd.SelectedPath; }
                return dr;
            }
        }
    }
}
