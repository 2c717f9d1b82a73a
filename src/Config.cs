namespace IAP_APP_9C {
    /// <summary>
    /// 工程配置
    /// </summary>
    public class Config {

        /// <?An> 协议版本 </?An>
        public string VersionProtocol { get; set; }

        /// <?An> 工程名 </?An>
        public string NameProject { get; set; }

        /// <?An> 标记是否比较hex文件 </?An>
        public bool FlgCompareHex { get; set; }

        /// <?An> IAP PATH </?An>
        public string PathIap { get; set; }

        /// <?An> APP PATH </?An>
        public string PathApp { get; set; }

        /// <?An> OUT PATH </?An>
        public string PathOut { get; set; }

        /// <?An> 单片内存大小</?An>
        public int SizeChipKbytes { get; set; }

        /// <?An> 芯片名称</?An>
        public string NameChip { get; set; }

        /// <?An> C2 单片机 Info</?An>
        public AddrComment Iap { get; set; }

        /// <?An> C2 单片机 Info</?An>
        public AddrComment App { get; set; }

        /// <?An> 其他 </?An>
        public AddrComment[] Other { get; set; }

        /// <?An> SelIndexIapFile </?An>
        public int SelIndexIapFile { get; set; }

        /// <?An> SelIndexAppFile </?An>
        public int SelIndexAppFile { get; set; }

    }
}
