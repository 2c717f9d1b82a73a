using System;

/// <summary>
/// IAP合并APP工具
/// </summary>
namespace IAP_APP_9C {


    /// <summary>
    /// 地址范围
    /// </summary>
    public class BgLim {

        /// <summary>
        /// 起始地址
        /// </summary>
        public long Begin { get { return begin; } }

        /// <summary>
        /// 起始地址
        /// </summary>
        public string BeginStr { get { return beginStr; } }

        /// <summary>
        /// 结束地址
        /// </summary>
        public long Limit { get { return limit; } }

        /// <summary>
        /// 结束地址
        /// </summary>
        public string LimitStr { get { return limitStr; } }

        /// <summary>
        /// 大小
        /// </summary>
        public long Size { get { return size; } }

        /// <summary>
        /// 大小
        /// </summary>
        public string SizeStr { get { return sizeStr; } }

        /// <summary>
        /// 起始地址
        /// </summary>
        private long begin = -1;

        /// <summary>
        /// 起始地址
        /// </summary>
        private string beginStr = "-1";

        /// <summary>
        /// 结束地址
        /// </summary>
        private long limit = -1;

        /// <summary>
        /// 结束地址
        /// </summary>
        private string limitStr = "-1";

        /// <summary>
        /// 大小
        /// </summary>
        private long size = -1;

        /// <summary>
        /// 大小
        /// </summary>
        private string sizeStr = "-1";

        /// <summary>
        /// 地址范围
        /// </summary>
        /// <param name="begin">起始地址</param>
        /// <param name="limit">结束地址</param>
        public BgLim(long begin, long limit) {
            this.begin = begin;
            this.limit = limit;
            // Size is the plain difference, so Limit is counted as one past the last byte. For
            // example, begin 0x08000000 and limit 0x08004000 give size 0x4000. If limit is below
            // begin, the size is negative.
            size = limit - begin;
            // Hex text is upper case and padded to eight digits, so 0x800 reads "0x00000800".
            // PadLeft never truncates, so a negative value prints all sixteen two's-complement
            // digits.
            beginStr = string.Format("0x{0}", Convert.ToString(begin, 16).ToUpper().PadLeft(8, '0'));
            limitStr = string.Format("0x{0}", Convert.ToString(limit, 16).ToUpper().PadLeft(8, '0'));
            sizeStr = string.Format("0x{0}", Convert.ToString(size, 16).ToUpper().PadLeft(8, '0'));
        }
    }
}
