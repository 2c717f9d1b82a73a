namespace IAP_APP_9C {
    /// <summary>
    /// 工程配置
    /// </summary>
    public class Config {

        /// <summary> 协议版本 </summary>
        public string VersionProtocol { get; set; }

        /// <summary> 工程名 </summary>
        public string NameProject { get; set; }

        /// <summary> 标记是否比较hex文件 </summary>
        public bool FlgCompareHex { get; set; }

        /// <summary> IAP PATH </summary>
        public string PathIap { get; set; }

        /// <summary> APP PATH </summary>
        public string PathApp { get; set; }

        /// <summary> OUT PATH </summary>
        public string PathOut { get; set; }

        /// <summary> 单片内存大小</summary>
        public int SizeChipKbytes { get; set; }

        /// <summary> 芯片名称</summary>
        public string NameChip { get; set; }

        /// <summary> C2 单片机 Info</summary>
        public AddrComment Iap { get; set; }

        /// <summary> C2 单片机 Info</summary>
        public AddrComment App { get; set; }

        /// <summary> 其他 </summary>
        public AddrComment[] Other { get; set; }

        /// <summary> SelIndexIapFile </summary>
        public int SelIndexIapFile { get; set; }

        /// <summary> SelIndexAppFile </summary>
        public int SelIndexAppFile { get; set; }

    }
}
