/*
 * Holds a flash address with a comment and records an error message instead of the address when
 * the address fails Util.IsMultipleOf2KBytes. After a failed check the address fields keep their
 * -1 and "-1" defaults, so a non-empty ErrStr marks a rejected entry.
 */
namespace IAP_APP_9C {
    /// <summary>
    /// 地址和注释
    /// </summary>
    public class AddrComment {

        /// <summary>
        /// 地址
        /// </summary>
        public long Addr0x { get; set; } = -1;

        /// <summary>
        /// 地址字符
        /// </summary>
        public string Addr0xStr { get; set; } = "-1";

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrStr { get; set; } = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        public AddrComment() {

        }


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="addr0xStr">地址</param>
        /// <param name="comment">备注</param>
        public AddrComment(string addr0xStr, string comment) {
            // The text is converted first so the string and long constructors apply the same
            // check.
            long addr0x = Util.GetAddr0x(addr0xStr);
            if (Util.IsMultipleOf2KBytes(addr0x) == false)
            {
                ErrStr = string.Format("地址异常：(Util.NotMultipleOf2KBytes(addr0x) == false)， is {0}", addr0xStr);
                // Returning early also drops the comment, leaving Comment empty.
                return;
            }
            // The caller's text is kept exactly as given, not reformatted.
            Addr0xStr = addr0xStr;
            Addr0x = addr0x;
            Comment = comment;
        }


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="addr0x">地址</param>
        /// <param name="comment">备注</param>
        public AddrComment(long addr0x, string comment) {
            if (Util.IsMultipleOf2KBytes(addr0x) == false)
            {
                ErrStr = string.Format("地址异常：(Util.NotMultipleOf2KBytes(addr0x) == false)， is {0}", Util.ConvertTo0x8(addr0x));
                return;
            }
            Addr0x = addr0x;
            // Unlike the string constructor, the text form is rebuilt here as "0x" followed by
            // Util.ConvertTo0x8 of the value.
            Addr0xStr = string.Format("0x{0}", Util.ConvertTo0x8(Addr0x));
            Comment = comment;
        }

    }
}
