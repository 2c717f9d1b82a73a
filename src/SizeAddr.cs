/// <summary>
/// IAP合并APP工具
/// </summary>
namespace IAP_APP_9C {
    /// <summary>
    /// 空间划分
    /// </summary>
    public class SizeAddr {

        /// <summary>
        /// 地址范围
        /// </summary>
        public BgLim Chip { get; set; }

        /// <summary>
        /// 地址范围
        /// </summary>
        public BgLim Iap { get; set; }

        /// <summary>
        /// 地址范围
        /// </summary>
        public BgLim App { get; set; }

        /// <summary>
        /// 地址范围
        /// </summary>
        public BgLim[] Other { get; set; }

    }
}
